/*
 * Destroys its own object once a downward raycast within 7.5 units hits a collider, or when a
 * Player-tagged collider leaves its trigger.
 */
using UnityEngine;

public class CamStop : MonoBehaviour
{
    private RaycastHit hit;
    // Update is called once per frame
    void Update()
    {
      if (Physics.Raycast (this.transform.position, -Vector3.up, out hit, 7.5f)) {}
      if (hit.collider) {
        Destroy(this.gameObject);
      }
    }
    void OnTriggerExit (Collider other) {
      if (other.gameObject.tag == "Player") {
        Destroy(this.gameObject);
      }
    }
}
