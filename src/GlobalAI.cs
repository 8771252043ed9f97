/*
 * Holds a minimum and a maximum plane speed; it has no behaviour.
 */
using UnityEngine;

public class GlobalAI : MonoBehaviour
{
    public float MinSpeedPlanes;
    public float MaxSpeedPlanes;
}
