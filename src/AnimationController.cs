using UnityEngine;

public class AnimationController : MonoBehaviour {
  public Animation anim;
  public float AnimSpeed;
  public string AnimName;
  // Start is called before the first frame update
  void Start() {
    // AnimName must match a clip on anim. AnimSpeed multiplies playback, so 2 plays twice as fast.
    anim[AnimName].speed = AnimSpeed;
  }

  // Update is called once per frame
  void Update() {

  }
}
