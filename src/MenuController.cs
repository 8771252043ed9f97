/*
 * Drives the in-level pause, death, restart and checkpoint flow for the player object. The button
 * handlers only set flags and counters and freeze the player's physics. Update then, each frame,
 * syncs the panels to the HealthPoint and CheckpoInt counts and moves the player toward the pause
 * centre, its saved position, the restart point or the checkpoint while the matching flag is set.
 * On arrival the flag clears and physics and collision return. Both counters start from
 * LC.Checkpoint and can be topped up by four through the reward methods.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuController : MonoBehaviour
{
    public GameObject Player, DeathPanel, PausePanel, CentreOfCircle, HPpanel;
    public Text ChkCounter;
    public Text[] RestartCounter;

    public Timer timer;
    public GameObject checkpoint;
    public CameraFollow CF;

    /// <summary>
    /// Rotation restored while returning from pause, restart or checkpoint; captured at Start and
    /// again by each OpenMenu, because the pause state spins the player.
    /// </summary>
    private Quaternion DefaultRotation;
    /// <summary>
    /// Fixed point that Restart moves the player to, 5 units above the origin.
    /// </summary>
    private Vector3 RestartPos = new Vector3(0f, 5f, 0f);
    /// <summary>
    /// Position saved by OpenMenu; the playback after Resume returns the player here.
    /// </summary>
    private Vector3 LastPlayerPos;

    public bool IsPause;
    private bool PlayBack;
    /// <summary>
    /// IsMove is true while a restart or checkpoint move is under way and blocks OpenMenu until
    /// Update clears it on arrival.
    /// </summary>
    private bool IsMove, IsRestart;
    public bool IsCheckpoint;
    /// <summary>
    /// Not set true anywhere in this class; until it is, the checkpoint button stays as it was and
    /// Checkpoint does nothing.
    /// </summary>
    public bool CheckointIsActive;

    public LevelController LC;

    public GameObject[] HP;
    public int HealthPoint;
    /// <summary>
    /// Remaining checkpoint uses, counted separately from HealthPoint, which counts restarts.
    /// </summary>
    public int CheckpoInt;

    #region RewardVideoPanels
    public GameObject RestartRewardVideo, RestartRewardVideoPause, CheckpointRewardVideo;
    #endregion

    #region Activate & Deactivate Objects
    public GameObject ButtonPause;
    public GameObject CheckpointButton;
    public GameObject AddHealthText;
    public GameObject AddCheckpointText;
    #endregion



    private void Start()
    {
        DefaultRotation = Player.transform.rotation;

        // Both counters start from the same level value but are spent independently.
        HealthPoint = LC.Checkpoint;
        CheckpoInt = LC.Checkpoint;
        if (LC.NoTimerLevel)
        {
            HPpanel.SetActive(true);
        }
    }


    private void Update()
    {
        HealthPointImg();

        // Only ever enables the button; nothing here disables it again.
        if (CheckointIsActive)
        {
            CheckpointButton.GetComponent<Button>().interactable = true;
        }

        #region MenuActivateDeactivate
        // With no restarts left, hides the hearts and counter texts and shows the reward video
        // panels; the add-health hint shows only while paused.
        if (HealthPoint <= 0)
        {
            foreach (GameObject item in HP)
                item.SetActive(false);

            RestartRewardVideo.SetActive(true);
            RestartRewardVideoPause.SetActive(true);
            if (IsPause)
                AddHealthText.SetActive(true);
            foreach (Text item in RestartCounter)
                item.enabled = false;
        }

        // Reverses the zero case, so after RewardVideoHealthPoints raises 0 to 4 the reward panels
        // hide on the next frame.
        if (HealthPoint >= 1)
        {
            RestartRewardVideo.SetActive(false);
            RestartRewardVideoPause.SetActive(false);
            AddHealthText.SetActive(false);
            foreach (Text item in RestartCounter)
                item.enabled = true;

        }

        // Same pattern for checkpoints: the counter text hides and the reward panel shows once no
        // uses remain.
        if (CheckpoInt <= 0)
        {

            ChkCounter.enabled = false;
            CheckpointRewardVideo.SetActive(true);
            
            if (IsPause)
                AddCheckpointText.SetActive(true);
        }

        if (CheckpoInt >= 1)
        {
            CheckpointRewardVideo.SetActive(false);
            ChkCounter.enabled = true;
            AddCheckpointText.SetActive(false);
        }
        #endregion

        // While paused the player glides toward CentreOfCircle at 8 units per second and turns 3
        // degrees about Y each frame. The counter texts are refreshed only in this branch.
        if (IsPause)
        {
            Player.transform.position = Vector3.MoveTowards(Player.transform.position, CentreOfCircle.transform.position, Time.deltaTime * 8f);
            Player.transform.Rotate(0f, 3f, 0f);
            ChkCounter.text = CheckpoInt.ToString();
            ButtonPause.SetActive(false);
            foreach (Text item in RestartCounter)
                item.text = HealthPoint.ToString();
        }
        // MoveTowards returns the exact target once it is within one step, so the equality check
        // does fire. On arrival, physics and camera follow resume.
        if (PlayBack)
        {
            Player.transform.position = Vector3.MoveTowards(Player.transform.position, LastPlayerPos, Time.deltaTime * 8f);
            Player.transform.rotation = DefaultRotation;
            if (Player.transform.position == LastPlayerPos)
            {
                PlayBack = false;
                Player.GetComponent<Rigidbody>().isKinematic = false;
                CF.enabled = true;
            }
        }
        // Restart and checkpoint moves run at 100 units per second. On arrival they restore
        // physics and the collider and clear both move flags so the pause menu can open again.
        if (IsRestart)
        {
            Player.transform.position = Vector3.MoveTowards(Player.transform.position, RestartPos, Time.deltaTime * 100f);
            Player.transform.rotation = DefaultRotation;
            if (Player.transform.position == RestartPos)
            {
                IsRestart = false;
                Player.GetComponent<Rigidbody>().isKinematic = false;
                Player.GetComponent<SphereCollider>().enabled = true;
                CF.IsMove = false;
                IsMove = false;
            }
        }
        if (IsCheckpoint)
        {
            Player.transform.position = Vector3.MoveTowards(Player.transform.position, checkpoint.transform.position, Time.deltaTime * 100f);
            Player.transform.rotation = DefaultRotation;
            if (Player.transform.position == checkpoint.transform.position)
            {
                IsCheckpoint = false;
                Player.GetComponent<Rigidbody>().isKinematic = false;
                Player.GetComponent<SphereCollider>().enabled = true;
                CF.IsMove = false;
                IsMove = false;
            }
        }


        // The R key reloads the current scene at any time, whatever the pause state.
        if (Input.GetKeyDown("r"))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }


    public void OpenMenu()
    {
        // Ignored while paused, while returning from pause, or during a restart or checkpoint
        // move, so the saved position and rotation are not overwritten mid-transition.
        if (IsPause == false && PlayBack == false && IsMove == false)
        {
            Player.GetComponent<Rigidbody>().isKinematic = true;
            CF.enabled = false;
            PausePanel.SetActive(true);
            LastPlayerPos = Player.transform.position;
            DefaultRotation = Player.transform.rotation;
            IsPause = true;
        }
    }

    public void Resume()
    {
        // The player is not restored immediately; Update's playback branch re-enables physics and
        // the camera once the player is back at LastPlayerPos.
        PlayBack = true;
        IsPause = false;
        PausePanel.SetActive(false);
        ButtonPause.SetActive(true);

        AddCheckpointText.SetActive(false);
        AddHealthText.SetActive(false);
    }

    public void OpenDeathPanel()
    {
        // Sets IsPause, so Update pulls the player to the centre as in the pause menu, and turns
        // the collider off; LastPlayerPos is not saved here.
        Player.GetComponent<Rigidbody>().isKinematic = true;
        CF.enabled = false;
        DeathPanel.SetActive(true);
        IsPause = true;
        Player.GetComponent<SphereCollider>().enabled = false;
    }

    public void Restart()
    {
        // Does nothing with no restarts left. Otherwise it spends one, resets the timer and hands
        // the player to Update's restart move, with camera follow on and its IsMove set; the
        // collider stays off until arrival.
        if (HealthPoint >= 1)
        {
            Player.GetComponent<Rigidbody>().isKinematic = true;
            Player.GetComponent<SphereCollider>().enabled = false;
            CF.enabled = true;
            CF.IsMove = true;
            PausePanel.SetActive(false);
            DeathPanel.SetActive(false);
            IsPause = false;
            IsRestart = true;
            IsMove = true;
            timer.RestartTimer();
            ButtonPause.SetActive(true);
            HealthPoint -= 1;

            AddCheckpointText.SetActive(false);
            AddHealthText.SetActive(false);
        }
    }

    /// <summary>
    /// Only on levels without a timer: shows the first HealthPoint heart objects for values 1 to 4,
    /// e.g. 2 shows HP[0] and HP[1] and hides HP[2] and HP[3]. Values above 4, reachable after a
    /// reward top-up, match no branch and leave the hearts unchanged; zero is handled in Update. HP
    /// needs at least four entries.
    /// </summary>
    public void HealthPointImg()
    {
        if (LC.NoTimerLevel)
        {
            if (HealthPoint == 4)
            {
                foreach (GameObject item in HP)
                {
                    item.SetActive(true);
                }
            }
            if (HealthPoint == 3)
            {
                HP[0].SetActive(true);
                HP[1].SetActive(true);
                HP[2].SetActive(true);
                HP[3].SetActive(false);
            }
            if (HealthPoint == 2)
            {
                HP[0].SetActive(true);
                HP[1].SetActive(true);
                HP[2].SetActive(false);
                HP[3].SetActive(false);
            }
            if (HealthPoint == 1)
            {
                HP[0].SetActive(true);
                HP[1].SetActive(false);
                HP[2].SetActive(false);
                HP[3].SetActive(false);
            }
        }
    }

    public void Checkpoint()
    {
        // Reads the position of the active object named "CheckpointPlaceWithoutSaving(Clone)" into
        // the checkpoint object. It then spends one use, adds 15 seconds to the timer and starts
        // Update's checkpoint move.
        if (CheckointIsActive && CheckpoInt > 0)
        {
            var objcheckpoint = GameObject.Find("CheckpointPlaceWithoutSaving(Clone)");
            checkpoint.transform.position = objcheckpoint.GetComponent<Transform>().transform.position;
            CheckpoInt -= 1;

            Player.GetComponent<Rigidbody>().isKinematic = true;
            Player.GetComponent<SphereCollider>().enabled = false;
            CF.enabled = true;
            CF.IsMove = true;
            PausePanel.SetActive(false);
            DeathPanel.SetActive(false);
            IsPause = false;
            IsCheckpoint = true;
            IsMove = true;
            ButtonPause.SetActive(true);
            timer.timer += 15f;

            AddCheckpointText.SetActive(false);
            AddHealthText.SetActive(false);
        }
    }


    public void RewardVideoCheckpoint()
    {
        // Adds four uses; the count is then at least 1, so Update hides the checkpoint reward
        // panel on the next frame.
        CheckpoInt += 4;
    }

    public void RewardVideoHealthPoints()
    {
        HealthPoint += 4;
    }

    #region BackMethods
    public void reloadScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void MainMenu()
    {
        // Loads the scene one build index before the current one.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }
    #endregion
}
