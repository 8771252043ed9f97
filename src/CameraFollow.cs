/*
 * Keeps the camera 10 units behind the player in z, always tracking x and tracking y only while
 * FollowY is set. FixedUpdate sets FollowY from the player's height above ground: on at 8 or more
 * when the player is not above the camera, off at 5 or less, and forced on while IsMove is set.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public GameObject player;
    public bool FollowY;
    public bool Ultrajump;
    public bool IsMove;
    void FixedUpdate()
    {
        RaycastHit hit;
        if (Physics.Raycast (player.transform.position, -Vector3.up, out hit)) {}
        if (hit.distance>=8f){
          if (player.transform.position.y <= this.transform.position.y && !IsMove) {
            FollowY = true;
          }
        }
        if (hit.distance <= 5f && !IsMove) {
          FollowY = false;
        }
        // Ultrajump is a one-shot request: it turns following on and clears itself.
        if (hit.distance >= 5f && Ultrajump && !IsMove) {
          FollowY = true;
          Ultrajump = false;
        }
        if (IsMove) {
          FollowY = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
      if (!FollowY) {

        this.transform.position = new Vector3(player.transform.position.x, this.transform.position.y, player.transform.position.z-10);
      }
      if (FollowY) {
        this.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z-10);
      }
    }
}
