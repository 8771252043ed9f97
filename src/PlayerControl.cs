/*
 * Drives a Rigidbody player: key or on-screen button input sets SideDirection in Update, and
 * FixedUpdate turns it into sideways motion. Collisions bounce the player off ground pads, and
 * triggers handle death, checkpoints and finishing. Finishing happens by the Finish trigger, the f
 * key or FinishHuck. Each of these calls GR.RunPayReward, copies reward, prize level and
 * experience from LC into GR, and loads the previous scene in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerControl : MonoBehaviour
{
    public Rigidbody Player;
    public float SpeedSideMove = 6f;
    public Vector3 JumpVelocity = new Vector3(0, 10f, 0);
    public int SideDirection;
    public AudioSource jumpkick;
    public CameraFollow CF;
    public MenuController MC;
    public GetReward GR;
    public LevelController LC;
    public bool IsDied;

    private void Update()
    {
        // 1 means move left and 2 means move right. Any other value, such as 3, stops FixedUpdate
        // from moving the player. Releasing either key sets 3 even if the other key is still held.
        if (Input.GetKeyDown("a"))
        {
            SideDirection = 1;
        }
        if (Input.GetKeyUp("a"))
        {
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

        if(Input.GetKeyDown("f"))
        {
            GR.RunPayReward();
            GR.reward = LC.Reward;
            GR.PrizeLevel = LC.PrizeLevel;
            GR.Experience = LC.Experience;
            GR.PrizeLevel = LC.PrizeLevel;
            // Loads the scene one index earlier in build settings, so the active scene must not be
            // at index 0.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
        }

        // Runs every frame, keeping GR's prize level in step with LC.
        GR.PrizeLevel = LC.PrizeLevel;
    }
    private void FixedUpdate()
    {
        if (SideDirection == 1)
        {
            // Moves along the object's own right axis. Time.deltaTime inside FixedUpdate gives the
            // fixed step, so SpeedSideMove is in units per second.
            Player.MovePosition(transform.position + -transform.right * SpeedSideMove * Time.deltaTime);
        }
        if (SideDirection == 2)
        {
            Player.MovePosition(transform.position + transform.right * SpeedSideMove * Time.deltaTime);
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "GroundPlane")
        {
            // AddForce uses the default force mode and is applied once per contact, so each
            // landing on a ground pad pushes the player up again.
            Player.AddForce(JumpVelocity);
            jumpkick.Play();
            IsDied = false;
        }
        if (collision.gameObject.tag == "UltraJump")
        {
            Player.AddForce(Vector3.up * 20f);
            jumpkick.Play();
            CF.Ultrajump = true;
            IsDied = false;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Death")
        {
            MC.OpenDeathPanel();
            if(MC.HealthPoint > 0)
            {

            }
            IsDied = true;
        }
        if (other.gameObject.tag == "Checkpoint")
        {
            MC.CheckointIsActive = true;
        }
        if (other.gameObject.tag == "Finish")
        {
            GR.RunPayReward();
            GR.PrizeLevel = LC.PrizeLevel;
            GR.reward = LC.Reward;
            GR.Experience = LC.Experience;
            GR.PrizeLevel = LC.PrizeLevel;
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
        }
    }
    public void CheckInputDirection(int Buttoninputdirection) //кнопки управления для игрока на экране
    {
        SideDirection = Buttoninputdirection;
    }
    public void FinishHuck()
    {
        GR.RunPayReward();
        GR.reward = LC.Reward;
        GR.PrizeLevel = LC.PrizeLevel;
        GR.Experience = LC.Experience;
        GR.PrizeLevel = LC.PrizeLevel;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }
}
