/*
 * Each frame drives a character model's rotation and animation from PlayerControl state. While the
 * player is alive, SideDirection 1 or 2 spins and turns the model and plays a movement clip, while
 * SideDirection 0 or 3 picks a grounded idle or stop, or a fly clip, by the distance to whatever
 * lies below. After death, a third clip plays if MenuAnimation is set. Every choice is made for
 * both the Animator and the legacy Animation component, selected by UseAnimator and UseAnimation.
 */
using UnityEngine;

public class SkinController : MonoBehaviour
{
    public PlayerControl PC;

    public bool Rotate;
    public float RotateSpeed;

    public bool Animate;
    public bool UseAnimation;
    public bool UseAnimator;
    public bool Idle;
    public bool Stop;
    public bool MenuAnimation;
    /// <summary>
    /// Only Animations[0] is used. AnimationName is read by index: 0 for SideDirection 1 and 2, 1
    /// for the grounded idle, and 2 after death, so any branch reaching a missing index throws.
    /// </summary>
    public GameObject[] Animations;
    public string[] AnimationName;
    public string FlyAnimationName;
    public float FlyAnimationSpeed;

    public bool SpecialRotate;
    public bool SwitchAngle;

    /// <summary>
    /// When SpecialRotate is set, X, Y and Z are degrees added every frame, so the spin speed
    /// depends on frame rate.
    /// </summary>
    public float X;
    public float Y;
    public float Z;

    private void Update()
    {
        // The ray is cast straight down from the object with no length limit. A miss leaves
        // distance at 0, which would count as grounded, so it is forced to infinity to select the
        // fly branch instead.
        if (!Physics.Raycast(this.transform.position, -Vector3.up, out RaycastHit hitinfo))
        {
            hitinfo.distance = float.PositiveInfinity;
        }

        if (PC.IsDied == false)
        {
            if (SpecialRotate == true)
            {
                gameObject.transform.Rotate(X, Y, Z);
            }

            if (PC.SideDirection == 1)
            {
                // Spins around local Z by RotateSpeed degrees per frame: positive for direction 1
                // and negative for direction 2.
                if(Rotate==true)
                {
                    gameObject.transform.Rotate(0, 0, RotateSpeed);
                }
                if (SwitchAngle == true)
                {
                    transform.eulerAngles = new Vector3(0, -90, 0);
                }

                // UseAnimator and UseAnimation are checked independently, so both blocks run if
                // both are set. Each Animator block re-enables the Animator first, because the
                // Stop branch below may have disabled it.
                if (Animate == true && UseAnimator == true)
                {
                    Animations[0].GetComponent<Animator>().enabled= true;
                    Animations[0].GetComponent<Animator>().Play(AnimationName[0]);
                    // Setting eulerAngles replaces any rotation applied earlier in the same frame,
                    // so an animated model always faces -90 degrees around Y for direction 1 and
                    // 90 for direction 2.
                    transform.eulerAngles = new Vector3(0, -90, 0);
                }
                if (Animate == true && UseAnimation ==true)
                {
                    Animations[0].GetComponent<Animation>().Play(AnimationName[0]);
                    transform.eulerAngles = new Vector3(0, -90, 0);
                }

            }

            if (PC.SideDirection == 2)
            {
                if (Rotate == true)
                {
                    gameObject.transform.Rotate(0, 0, -RotateSpeed);
                }

                if (SwitchAngle==true)
                {
                    transform.eulerAngles = new Vector3(0, 90, 0);
                }

                //Animation
                if (Animate == true && UseAnimator == true)
                {
                    Animations[0].GetComponent<Animator>().enabled = true;
                    Animations[0].GetComponent<Animator>().Play(AnimationName[0]);
                    transform.eulerAngles = new Vector3(0, 90, 0);
                }
                if (Animate == true && UseAnimation == true)
                {
                    Animations[0].GetComponent<Animation>().Play(AnimationName[0]);
                    transform.eulerAngles = new Vector3(0, 90, 0);
                }
            }

            if (PC.SideDirection == 3 || PC.SideDirection == 0)
            {
                // Eight units is the grounded threshold: a hit 5 units below counts as grounded,
                // while a hit 10 units below, or no hit at all, selects the fly animation.
                if (hitinfo.distance <= 8)
                {
                    
                    if(Animate==true && UseAnimator == true && Idle==true)
                    {
                        Animations[0].GetComponent<Animator>().Play(AnimationName[1]);
                    }
                    
                    if (Animate == true && UseAnimation == true && Idle == true)
                    {
                        Animations[0].GetComponent<Animation>().Play(AnimationName[1]);
                    }

                    // Stop disables the Animator or stops clip 0 on the Animation component. Idle
                    // and Stop are checked independently, so both can apply in one frame.
                    if (Animate == true && UseAnimator == true && Stop == true)
                    {
                        Animations[0].GetComponent<Animator>().enabled= false;
                    }

                    if (Animate == true && UseAnimation == true && Stop == true)
                    {
                       Animations[0].GetComponent<Animation>().Stop(AnimationName[0]);
                    }
                }

                if (hitinfo.distance > 8)
                {
                    if (Animate == true && UseAnimator == true)
                    {
                        Animations[0].GetComponent<Animator>().enabled = true;
                        Animations[0].GetComponent<Animator>().Play(FlyAnimationName);
                    }
                    if (Animate == true && UseAnimation == true)
                    {
                        // The fly clip's speed is set every frame before CrossFade blends into it.
                        // The indexer returns null if the Animation has no clip with that name,
                        // and this line then throws.
                        Animations[0].GetComponent<Animation>()[FlyAnimationName].speed = FlyAnimationSpeed;
                        Animations[0].GetComponent<Animation>().CrossFade(FlyAnimationName);
                    }
                }
            }
        }

        // A dead player gets no rotation or direction logic; without MenuAnimation, the model
        // keeps whatever pose it was left in.
        if (PC.IsDied == true)
        {
            if (MenuAnimation == true)
            {
                if (Animate == true && UseAnimator == true)
                {
                    Animations[0].GetComponent<Animator>().enabled= true;
                    Animations[0].GetComponent<Animator>().Play(AnimationName[2]);
                }
                if (Animate == true && UseAnimation == true)
                {
                    Animations[0].GetComponent<Animation>().Play(AnimationName[2]);
                }
            }
        }
    }
}
