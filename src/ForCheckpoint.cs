/*
 * An empty component; adding it gives its object no behaviour.
 */
using UnityEngine;

public class ForCheckpoint : MonoBehaviour
{
}
