/*
 * Exposes an Inspector-filled array of trap objects for other components.
 */
using UnityEngine;

public class TrapPrefab : MonoBehaviour
{
    public GameObject[] Traps;
}
