/*
 * Runs a level's pause, death, restart and checkpoint flows for the player. The public methods set
 * flags, freeze the player's Rigidbody and toggle the panels. Update then moves the player a
 * little toward a target each frame: the circle centre while paused, the saved position on resume,
 * a fixed restart point, or the checkpoint. When the player arrives, Update clears the flag and
 * restores physics. Resume depends on OpenMenu having run first, because it returns the player to
 * the position OpenMenu stored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelsMenuController : MonoBehaviour
{
    public GameObject Player;
    public GameObject DeathPanel;
    public GameObject PausePanel;
    public GameObject CentreOfCircle;
    public GameObject checkpoint;
    public CameraFollow CF;
    /// <summary>
    /// Captured in Start and again in OpenMenu, then reapplied during every return move so the
    /// pause spin is undone.
    /// </summary>
    private Quaternion DefaultRotation;
    private Vector3 LastPlayerPos;
    public bool IsPause;
    private bool PlayBack;
    private bool IsMove;
    private bool IsRestart;
    public bool IsCheckpoint;
    public bool CheckointIsActive;
    /// <summary>
    /// The fixed point Update moves the player to after Restart.
    /// </summary>
    private Vector3 RestartPos = new Vector3(0, 5, 0);
    public GameObject CheckpointButton;
    private void Start()
    {
        DefaultRotation = Player.transform.rotation;
    }
    private void Update()
    {
        // This only enables the button; nothing in this class disables it again.
        if (CheckointIsActive)
        {
            CheckpointButton.GetComponent<Button>().interactable = true;
        }

        if (IsPause)
        {
            // At 60 fps this steps about 8/60 ≈ 0.13 units per frame, while Rotate adds 3 degrees
            // per frame, so the spin rate depends on frame rate.
            Player.transform.position = Vector3.MoveTowards(Player.transform.position, CentreOfCircle.transform.position, Time.deltaTime * 8);
            Player.transform.Rotate(0, 3, 0);
        }

        if (PlayBack)
        {
            Player.transform.position = Vector3.MoveTowards(Player.transform.position, LastPlayerPos, Time.deltaTime * 8);
            Player.transform.rotation = DefaultRotation;
            // Exact equality holds because MoveTowards returns the target itself once the
            // remaining distance fits in one step.
            if(Player.transform.position == LastPlayerPos)
            {
                PlayBack = false;
                Player.GetComponent<Rigidbody>().isKinematic = false;
                CF.enabled = true;
            }
        }

        if (IsRestart)
        {
            // At 100 units per second, a player 50 units away reaches the restart point in about
            // half a second.
            Player.transform.position = Vector3.MoveTowards(Player.transform.position, RestartPos, Time.deltaTime * 100);
            Player.transform.rotation = DefaultRotation;
            if (Player.transform.position == RestartPos)
            {
                IsRestart = false;
                Player.GetComponent<Rigidbody>().isKinematic = false;
                Player.GetComponent<SphereCollider>().enabled = true;
                CF.IsMove = false;
                // Clearing IsMove lets OpenMenu work again.
                IsMove = false;
            }
        }

        if(IsCheckpoint)
        {
            Player.transform.position = Vector3.MoveTowards(Player.transform.position, checkpoint.transform.position, Time.deltaTime * 100);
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

    }

    public void OpenMenu()
    {
        // The guard stops a second pause, or a pause during playback or a restart move, from
        // overwriting LastPlayerPos.
        if(!IsPause && !PlayBack && !IsMove)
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
        // LastPlayerPos is set only by OpenMenu, so after the death panel it still holds the last
        // paused position, or Vector3.zero if the game was never paused.
        PlayBack = true;
        IsPause = false;
        PausePanel.SetActive(false);
    }
    public void OpenDeathPanel()
    {
        Player.GetComponent<Rigidbody>().isKinematic = true;
        CF.enabled = false;
        DeathPanel.SetActive(true);
        // Setting IsPause makes Update orbit the player around CentreOfCircle behind the death
        // panel.
        IsPause = true;
        // The collider comes back only when the restart or checkpoint move reaches its target.
        Player.GetComponent<SphereCollider>().enabled = false;
    }
    public void Restart()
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
    }
    public void Checkpoint()
    {
        if (CheckointIsActive)
        {
            // This copies the first object tagged "Checkpoint" into the checkpoint target that
            // Update moves toward.
            GameObject Current = GameObject.FindWithTag("Checkpoint");
            checkpoint.transform.position = Current.GetComponent<Transform>().transform.position;
            Player.GetComponent<Rigidbody>().isKinematic = true;
            Player.GetComponent<SphereCollider>().enabled = false;
            CF.enabled = true;
            CF.IsMove = true;
            PausePanel.SetActive(false);
            DeathPanel.SetActive(false);
            IsPause = false;
            IsCheckpoint = true;
            IsMove = true;
        }
    }
    public void reloadScene()
    {
        // Reloading by build index resets every flag and object in the scene.
        Scene scene = SceneManager.GetActiveScene(); SceneManager.LoadScene(scene.buildIndex);
    }
    public void MainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
