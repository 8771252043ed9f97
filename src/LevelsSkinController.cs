/*
 * Animates the player's visible model each frame from LevelsPlayerControl's SideDirection and
 * IsDied. Moving left or right can spin the model, turn it to ±90° yaw, or play the move clip.
 * When idle, a downward raycast picks the ground behaviour (8 units or less) or the fly clip
 * (above 8). The Animate flag together with UseAnimator or UseAnimation chooses between the
 * Animator and the legacy Animation component. Only Animations[0] is used. AnimationName indexes
 * are 0 move, 1 idle, 2 death.
 */
using UnityEngine;

public class LevelsSkinController : MonoBehaviour
{

    public LevelsPlayerControl PC;
    public bool Rotate;
    public float RotateSpeed;

    public bool Animate;
    public bool UseAnimation;
    public bool UseAnimator;

    public bool Idle;
    public bool Stop;
    public bool MenuAnimation;

    /// <summary>
    /// Only element 0 is read. AnimationName needs index 1 for Idle and index 2 for MenuAnimation
    /// wherever those branches can run.
    /// </summary>
    public GameObject[] Animations;
    public string[] AnimationName;


    public string FlyAnimationName;
    public float FlyAnimationSpeed;
    public bool SpecialRotate;
    public bool SwitchAngle;

    
    public float X;
    public float Y;
    public float Z;

    


    void Start()
    {   

        
    }


    void Update()
    {
        // On a miss the distance is forced to infinity, so the idle case falls into the fly branch
        // (> 8).
        if(!Physics.Raycast(transform.position, -Vector3.up, out RaycastHit hit))
        {
            hit.distance = float.PositiveInfinity;
        }

        if (!PC.IsDied)
        {
            if(SpecialRotate)
            {
                // Adds X, Y, Z degrees every frame without scaling by time, so the spin speed
                // follows the frame rate.
                gameObject.transform.Rotate(X, Y, Z);
            }
            if (PC.SideDirection == 1)
            {
                if (Rotate)
                {
                    // Spins around local Z; moving right uses the negated speed, so the spin
                    // reverses.
                    gameObject.transform.Rotate(0, 0, RotateSpeed);
                }
                if(SwitchAngle)
                {
                    transform.eulerAngles = new Vector3(0, -90, 0);
                }
                if (Animate && UseAnimator)
                {
                  
                    // Re-enabled because the Stop branch below can disable the Animator.
                    Animations[0].GetComponent<Animator>().enabled = true;
                    Animations[0].GetComponent<Animator>().Play(AnimationName[0]);
                    transform.eulerAngles = new Vector3(0, -90, 0);
                }
                if (Animate && UseAnimation)
                {
                    Animations[0].GetComponent<Animation>().Play(AnimationName[0]);
                    transform.eulerAngles = new Vector3(0, -90, 0);
                }

            }

            if (PC.SideDirection == 2)
            {
                if (Rotate)
                {
                    gameObject.transform.Rotate(0, 0, -RotateSpeed);
                }
                if (SwitchAngle)
                {
                    transform.eulerAngles = new Vector3(0, 90, 0);
                }
                if (Animate && UseAnimator)
                {
                 
                    Animations[0].GetComponent<Animator>().enabled = true;
                    Animations[0].GetComponent<Animator>().Play(AnimationName[0]);
                    transform.eulerAngles = new Vector3(0, 90, 0);
                }
                if (Animate && UseAnimation)
                {
                    Animations[0].GetComponent<Animation>().Play(AnimationName[0]);
                    transform.eulerAngles = new Vector3(0, 90, 0);
                }
            }

            // Both the released code 3 and the initial 0 count as idle.
            if (PC.SideDirection == 3 || PC.SideDirection == 0)
            {
                if(hit.distance <=8)
                {
                    if (Animate && UseAnimator && Idle)
                    {
                        Animations[0].GetComponent<Animator>().Play(AnimationName[1]);
                    }
                    if (Animate && UseAnimation && Idle)
                    {
                        Animations[0].GetComponent<Animation>().Play(AnimationName[1]);
                    }
                    if (Animate && UseAnimator && Stop)
                    {
                       
                        // Disabling the Animator freezes the current pose rather than playing an
                        // idle clip.
                        Animations[0].GetComponent<Animator>().enabled = false;
                    }
                    if (Animate && UseAnimation && Stop)
                    {
                        Animations[0].GetComponent<Animation>().Stop(AnimationName[0]);
                    }
                }
                if(hit.distance >8)
                {
                    if(Animate && UseAnimator)
                    {
                        Animations[0].GetComponent<Animator>().enabled = true;
                        Animations[0].GetComponent<Animator>().Play(FlyAnimationName);
                    }
                    if(Animate && UseAnimation)
                    {
                        // The clip speed is set before CrossFade, so the fly clip blends in at
                        // FlyAnimationSpeed.
                        Animations[0].GetComponent<Animation>()[FlyAnimationName].speed = FlyAnimationSpeed;
                        Animations[0].GetComponent<Animation>().CrossFade(FlyAnimationName);
                    }
                }
            }

         
        }

        // Runs on every frame while dead, so the death clip is requested again each time.
        if(PC.IsDied &&  MenuAnimation)
        {
            if (Animate && UseAnimator)
            {
                
                Animations[0].GetComponent<Animator>().enabled = true;
                Animations[0].GetComponent<Animator>().Play(AnimationName[2]);
            }
            if (Animate && UseAnimation)
            {
                Animations[0].GetComponent<Animation>().Play(AnimationName[2]);

            }
        }
    }
}
