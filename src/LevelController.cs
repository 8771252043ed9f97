/*
 * Sets up a challenge level from values left by a scene object named "ChallengePanelNumberString".
 * Awake copies that object's level key, reward, experience, prize level, checkpoint and LastCircle
 * (the last goes into AiCreator), reads the challenge number stored in PlayerPrefs under the level
 * key, then calls the object's DestroyYourself. Start maps the challenge number 1–18 to one
 * configuration: AiCreator or AiCreatorUp enabled, and the timer either off or running from a set
 * value. Start then stores 0 under the key, so Awake's read has to come first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelController : MonoBehaviour
{
    public AICreator AiCreator;
    public AICreatorUp AiCreatorUp;
    public GameObject TimerImage;
    public Timer timer;
    public int NumberOfChallenge;
    public string NumberOfChallengeString = string.Empty;
    /// <summary>
    /// Kept as a field, but only read during Awake.
    /// </summary>
    private GameObject CPNS;
    public int Reward;
    public float Experience;
    public int PrizeLevel;
    public int Checkpoint;
    /// <summary>
    /// Set true by the no-timer configurations (1–8, 17, 18); nothing here sets it back to false,
    /// and the timed configurations leave it unchanged.
    /// </summary>
    public bool NoTimerLevel;

    private void Awake()
    {
        CPNS = GameObject.Find("ChallengePanelNumberString");
        AiCreator.LastCircle = CPNS.GetComponent<ChallengePanelNumberString>().LastCircle;
        NumberOfChallengeString = CPNS.GetComponent<ChallengePanelNumberString>().WhataLevelisLoad;
        // The level key string doubles as the PlayerPrefs key; a missing key gives 0, which
        // LoadingData maps to no configuration.
        NumberOfChallenge = PlayerPrefs.GetInt(CPNS.GetComponent<ChallengePanelNumberString>().WhataLevelisLoad);
        Reward = CPNS.GetComponent<ChallengePanelNumberString>().RewardForLevel;
        Experience = CPNS.GetComponent<ChallengePanelNumberString>().Experience;
        PrizeLevel = CPNS.GetComponent<ChallengePanelNumberString>().PrizeLevel;
        Checkpoint = CPNS.GetComponent<ChallengePanelNumberString>().Checkpoint;
        // Must stay after every read above, because the values are taken from this object's
        // component.
        CPNS.GetComponent<ChallengePanelNumberString>().DestroyYourself();
    }
    private void Start()
    {
        LoadingData();
        // Clearing the stored number after it is applied means reloading with the same key yields
        // 0 unless a new value is written.
        NumberOfChallenge = 0;
        PlayerPrefs.SetInt(NumberOfChallengeString, NumberOfChallenge);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The four JustFinishBasic methods have the same body: AiCreator on, AiCreatorUp off, timer
    /// component disabled.
    /// </summary>
    public void JustFinishBasicEpic()
    {
        AiCreator.enabled = true;
        AiCreatorUp.enabled = false;
        timer.enabled = false;
        NoTimerLevel = true;
    }
    public void JustFinishBasicGreen()
    {
        AiCreator.enabled = true;
        AiCreatorUp.enabled = false;
        timer.enabled = false;
        NoTimerLevel = true;
    }
    public void JustFinishBasicCyan()
    {
        AiCreator.enabled = true;
        AiCreatorUp.enabled = false;
        timer.enabled = false;
        NoTimerLevel = true;
    }
    public void JustFinishBasicPurple()
    {
        AiCreator.enabled = true;
        AiCreatorUp.enabled = false;
        timer.enabled = false;
        NoTimerLevel = true;
    }
    /// <summary>
    /// The four JustFinishJump methods mirror the basic ones with the two creators swapped:
    /// AiCreatorUp on, AiCreator off.
    /// </summary>
    public void JustFinishJumpEpic()
    {
        AiCreator.enabled = false;
        AiCreatorUp.enabled = true;
        timer.enabled = false;
        NoTimerLevel = true;
    }
    public void JustFinishJumpGreen()
    {
        AiCreator.enabled = false;
        AiCreatorUp.enabled = true;
        timer.enabled = false;
        NoTimerLevel = true;
    }
    public void JustFinishJumpCyan()
    {
        AiCreator.enabled = false;
        AiCreatorUp.enabled = true;
        timer.enabled = false;
        NoTimerLevel = true;
    }
    public void JustFinishJumpPurple()
    {
        AiCreator.enabled = false;
        AiCreatorUp.enabled = true;
        timer.enabled = false;
        NoTimerLevel = true;
    }

    /// <summary>
    /// Timed configurations enable the timer, show TimerImage and set its start value; Epic 120,
    /// Purple 105, Cyan 90, Green 75, and the same values are used for the jump variants.
    /// </summary>
    public void TimerBasicEpic()
    {
        AiCreator.enabled = true;
        AiCreatorUp.enabled = false;
        timer.enabled = true;
        TimerImage.SetActive(true);
        timer.timer = 120f;
    }
    public void TimerBasicGreen()
    {
        AiCreator.enabled = true;
        AiCreatorUp.enabled = false;
        timer.enabled = true;
        TimerImage.SetActive(true);
        timer.timer = 75f;
    }
    public void TimerBasicCyan()
    {
        AiCreator.enabled = true;
        AiCreatorUp.enabled = false;
        timer.enabled = true;
        TimerImage.SetActive(true);
        timer.timer = 90f;
    }
    public void TimerBasicPurple()
    {
        AiCreator.enabled = true;
        AiCreatorUp.enabled = false;
        timer.enabled = true;
        TimerImage.SetActive(true);
        timer.timer = 105f;
    }
    public void TimerJumpEpic()
    {
        AiCreator.enabled = false;
        AiCreatorUp.enabled = true;
        timer.enabled = true;
        TimerImage.SetActive(true);
        timer.timer = 120f;
    }
    public void TimerJumpGreen()
    {
        AiCreator.enabled = false;
        AiCreatorUp.enabled = true;
        timer.enabled = true;
        TimerImage.SetActive(true);
        timer.timer = 75f;
    }
    public void TimerJumpCyan()
    {
        AiCreator.enabled = false;
        AiCreatorUp.enabled = true;
        timer.enabled = true;
        TimerImage.SetActive(true);
        timer.timer = 90f;
    }
    public void TimerJumpPurple()
    {
        AiCreator.enabled = false;
        AiCreatorUp.enabled = true;
        timer.enabled = true;
        TimerImage.SetActive(true);
        timer.timer = 105f;
    }

    /// <summary>
    /// Same settings as the JustFinishBasic methods.
    /// </summary>
    public void EpicChallengeBasic()
    {
        AiCreator.enabled = true;
        AiCreatorUp.enabled = false;
        timer.enabled = false;
        NoTimerLevel = true;
    }
    public void EpicChallengeJump()
    {
        AiCreator.enabled = false;
        AiCreatorUp.enabled = true;
        timer.enabled = false;
        NoTimerLevel = true;
    }

    /// <summary>
    /// Each check tests for equality, so at most one branch runs; for example 11 calls
    /// TimerBasicCyan, giving AiCreator on and timer 90. Values outside 1–18, including 0, leave
    /// the components as set in the scene.
    /// </summary>
    public void LoadingData()
    {
        if(NumberOfChallenge == 1)
        {
                JustFinishBasicEpic();
        }
        if (NumberOfChallenge == 2)
        {
                JustFinishBasicGreen();
        }
        if (NumberOfChallenge == 3)
        {
                JustFinishBasicCyan();
        }
        if (NumberOfChallenge == 4)
        {
                JustFinishBasicPurple();
        }
        if (NumberOfChallenge == 5)
        {
                JustFinishJumpEpic();
        }
        if (NumberOfChallenge == 6)
        {
                JustFinishJumpGreen();
        }
        if (NumberOfChallenge == 7)
        {
                JustFinishJumpCyan();
        }
        if (NumberOfChallenge == 8)
        {
                JustFinishJumpPurple();
        }


        if (NumberOfChallenge == 9)
        {
                TimerBasicEpic();              
        }
        if (NumberOfChallenge == 10)
        {
                TimerBasicGreen();
        }
        if (NumberOfChallenge == 11)
        {
                TimerBasicCyan();
        }
        if (NumberOfChallenge == 12)
        {
                TimerBasicPurple();
        }
        if (NumberOfChallenge == 13)
        {
                TimerJumpEpic();
        }
        if (NumberOfChallenge == 14)
        {
                TimerJumpGreen();
        }
        if (NumberOfChallenge == 15)
        {
                TimerJumpCyan();
        }
        if (NumberOfChallenge == 16)
        {
                TimerJumpPurple();
        }

        if(NumberOfChallenge == 17)
        {
                EpicChallengeBasic();
                                   
        }
        if(NumberOfChallenge == 18)
        {
            EpicChallengeJump();
                  
        }
    }
}
