/*
 * Moves the player sideways from keys or on-screen buttons and bounces it on ground contact. It
 * also reports death and checkpoints to the menu controller and ends the level. Progress is the
 * highest unlocked level, kept in PlayerPrefs under "AulString". Finishing the level that equals
 * that value raises it by one, pays a reward and returns to "MainMenu".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelsPlayerControl : MonoBehaviour
{
    public Rigidbody Player;
    public float SpeedSideMove = 6f;
    public Vector3 JumpVelocity = new Vector3(0, 10, 0);
    /// <summary>
    /// Codes: 1 left, 2 right, 3 released, 0 before any input; FixedUpdate and LevelsSkinController
    /// both read it.
    /// </summary>
    public int SideDirection;
    public AudioSource jumpkick;
    public CameraFollow CF;
    public LevelsMenuController MC;
    public bool IsDied;
    private string AULString = "AulString";
    private int LevelNumb;
    private int AUL;
    private GameObject CPNS;
    public AICreator AIC;
    public GetReward GetReward;
    
    private void Awake()
    {
        CPNS = GameObject.Find("ChallengePanelNumberString");
        LevelNumb = CPNS.GetComponent<ChallengePanelNumberString>().LevelsNumber;
        AIC.LastCircle = CPNS.GetComponent<ChallengePanelNumberString>().LastCircle;
    }
    private void Start()
    {
        AUL = PlayerPrefs.GetInt(AULString, 0);
    }
    void Update()
    {
        if (Input.GetKeyDown("a"))
        {
            SideDirection = 1;
        }
        if (Input.GetKeyUp("a"))
        {
            // Releasing either key sets 3, even if the other key is still held.
            SideDirection = 3;
        }
        if (Input.GetKeyDown("d"))
        {
            SideDirection = 2;
        }
        if (Input.GetKeyUp("d"))
        {
            SideDirection = 3;
        }

        // Key shortcut to finish; unlike the trigger, it also pays the reward on a replay
        // (LevelNumb < AUL).
        if (Input.GetKeyDown("f"))
        {
            // Example: AUL 4 while playing level 4 makes AUL 5, which unlocks level 5. A level
            // above AUL does nothing.
            if(LevelNumb == AUL)
            {
                AUL++;
                PlayerPrefs.SetInt(AULString, AUL);
                PlayerPrefs.Save();
                GetReward.RunPayRewardLevels();
                GetReward.Experience = 50f;
                SceneManager.LoadScene("MainMenu");
            }
            
            else if(LevelNumb < AUL)
            {
                GetReward.RunPayRewardLevels();
                SceneManager.LoadScene("MainMenu");
            }
        }
    }

    void FixedUpdate()
    {
        if (SideDirection == 1)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so at the default 0.02 s
            // each step moves 6 × 0.02 = 0.12 units.
            Player.MovePosition(transform.position + (-transform.right) * SpeedSideMove * Time.deltaTime);
        }

        if (SideDirection == 2)
        {
            Player.MovePosition(transform.position + (transform.right) * SpeedSideMove * Time.deltaTime);
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "GroundPlane")
        {
            // Each ground contact pushes the body up again, which makes the bounce repeat.
            Player.AddForce(JumpVelocity);
            jumpkick.Play();
            IsDied = false;
        }
        if (collision.gameObject.tag == "UltraJump")
        {
            Player.AddForce(Vector3.up * 20);
            jumpkick.Play();
            CF.Ultrajump = true;
            IsDied = false;
        }
    }
    private void OnTriggerEnter(Collider other)
    {


        if (other.gameObject.tag == "Death")
        {
            MC.OpenDeathPanel();
            IsDied = true;
        }
        if (other.gameObject.tag == "Checkpoint")
        {
            MC.CheckointIsActive = true;
        }
        if (other.gameObject.tag == "Finish")
        {
            
            // Reward and unlock only on the highest unlocked level; a replay returns to the menu
            // without a reward.
            if (LevelNumb == AUL)
            {
                AUL++;
                GetReward.RunPayRewardLevels();
                GetReward.Experience = 50f;
                PlayerPrefs.SetInt(AULString, AUL);
                PlayerPrefs.Save();
                SceneManager.LoadScene("MainMenu");
            }
            if (LevelNumb < AUL)
            {
                SceneManager.LoadScene("MainMenu");
            }
        }
    }


    /// <summary>
    /// On-screen buttons pass the same 1/2/3 codes as the keys.
    /// </summary>
    public void CheckInputDirection(int Buttoninputdirection)
    {
        SideDirection = Buttoninputdirection;

    }
    /// <summary>
    /// Same outcome as touching the Finish trigger.
    /// </summary>
    public void FinishHuck()
    {
        if (LevelNumb == AUL)
        {
            AUL++;
            GetReward.RunPayRewardLevels();
            GetReward.Experience = 50f;
            PlayerPrefs.SetInt(AULString, AUL);
            PlayerPrefs.Save();
            SceneManager.LoadScene("MainMenu");
        }
        if (LevelNumb < AUL)
        {
            SceneManager.LoadScene("MainMenu");
        }
    }
}
