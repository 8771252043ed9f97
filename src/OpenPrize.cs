/*
 * Runs the gift UI: a daily box with a cooldown that persists between sessions, a level-up gift
 * box, and a gift bought with coins. Awake restores the remaining cooldown from PlayerPrefs, minus
 * the real time that has passed since the box was last opened. Update counts it down, unlocks the
 * daily button at zero, and shows the time left. OpenDailyBox starts a 21600-second (6-hour)
 * cooldown and saves "DailyTimer" and "DailyBox". Each frame, Update also opens the box while
 * Exp.PrizeForLevelUp is positive, and enables the buy button at 500 coins or more.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class OpenPrize : MonoBehaviour
{
    public GameObject GiftPanel;
    public Experience Exp;
    public float PrizeForLevelUp;
    
    
    public CoinController CC;
    public GameObject DailyGiftButtom;
    public GameObject DailyButtonLock;
    public GameObject DailyTextFree;
    public GameObject BuyGiftButton, RewardVideoGiftButton;
    public GameObject GiftBoxPanel;
    

    public GameObject GiftBoxButtons;

    public GameObject Player;

    public GameObject DailyTimer;
    private float Timer;
    private float RemainingTime;

    public Text DailyTimerText;

    System.DateTime currentDate;
    System.DateTime oldDate;

    void Awake()
    {
        currentDate = System.DateTime.Now;

        // A missing "DailyBox" key falls back to "0", the earliest DateTime. The elapsed time is
        // then huge and the timer goes negative.
        System.DateTime oldDate = System.DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("DailyBox", "0")));

        System.TimeSpan difference = currentDate.Subtract(oldDate);

        Timer = PlayerPrefs.GetFloat("DailyTimer");
        // Example: 21600 was saved, and 7200 seconds have passed since, so 14400 seconds remain.
        Timer -= (float)difference.TotalSeconds;
    }

    void Start()
    {
        // This also locks the button when Timer is negative. The first Update then sees Timer at
        // or below 0, unlocks the button and clamps Timer to 0.
        if (Timer != 0f)       //LOCKED
        {
            DailyGiftButtom.GetComponent<Button>().interactable = false;
            DailyButtonLock.SetActive(true);
            DailyTextFree.SetActive(false);
            DailyTimer.SetActive(true);
        }
    }

    void Update()
    {
        float min = Mathf.Floor(Timer / 60);
        float sec = Mathf.Floor(Timer % 60);
        // With Timer 3725: min=62, sec=5 gives "62:05", and h=1, m=62%60=2 gives "01h:02m".
        float h = Mathf.Floor(Timer / 3600);
        int m = (int) ((Timer / 60) % 60);

        string time_string_sec = string.Format("{0:00}:{1:00}", min, sec);
        string time_string_min = string.Format("{0:00}h:{1:00}m", h, m);

        if (Timer != 0f) //NOT 0
        {
            Timer -= Time.deltaTime;
        }
        if (Timer <= 0f) //IF TIMER == 0
        {
            DailyGiftButtom.GetComponent<Button>().interactable = true;
            DailyButtonLock.SetActive(false);
            DailyTextFree.SetActive(true);
            DailyTimer.SetActive(false);
            Timer = 0f;
        }

        // At exactly 3600 neither branch runs, so the text keeps its last value.
        if (Timer < 3600f)             //  < 1 ЧАС
        {
            DailyTimerText.text = time_string_sec;
        }
        if (Timer > 3600f)             //  > 1 ЧАС
        {
            DailyTimerText.text = time_string_min;
        }

        PrizeForLevelUp = PlayerPrefs.GetFloat("LevelUp", 0f);

        PrizeForLevelUp = Exp.PrizeForLevelUp;

        // Resetting Exp.PrizeForLevelUp afterwards means each grant opens the box once, not every
        // frame.
        if (PrizeForLevelUp > 0f)
        {
            GiftBoxPanel.SetActive(true);
            Player.SetActive(false);
            GiftBoxButtons.SetActive(false);
            GiftBoxPanel.GetComponent<Animator>().Play("BoxOpen");
            GiftBoxPanel.GetComponent<GetRewardFromBox>().Reward();

            Exp.PrizeForLevelUp = 0f;
        }


        // Coins at or above 500 enable the buy button, and fewer disable it. This is checked every
        // frame.
        if (CC.Coin >= 500)
        {
            BuyGiftButton.GetComponent<Button>().interactable = true;
        }

        if (CC.Coin < 500)
        {
            BuyGiftButton.GetComponent<Button>().interactable = false;
        }

        if ((Input.GetKeyDown(".")))          //CHEAT RESET!!!!
        {
            Timer = 0f;
            PlayerPrefs.SetFloat("DailyTimer", Timer);

            PlayerPrefs.SetString("DailyBox", System.DateTime.Now.ToBinary().ToString());
            PlayerPrefs.Save();
        }
    }

    #region GiftBoxLevelUp
    public void GetLevelUpGift()
    {
        PrizeForLevelUp = 0f;
        PlayerPrefs.SetFloat("LevelUp", PrizeForLevelUp);
        PlayerPrefs.Save();
    }
    #endregion

    #region DailyBox
    /// <summary>
    /// Locks the daily button and stores both the cooldown and the opening time. Awake can then
    /// subtract the time spent away on the next launch.
    /// </summary>
    public void OpenDailyBox()
    {
        Timer = 21600f;
        DailyGiftButtom.GetComponent<Button>().interactable = false;
        DailyButtonLock.SetActive(true);
        DailyTextFree.SetActive(false);
        DailyTimer.SetActive(true);

        PlayerPrefs.SetFloat("DailyTimer", Timer);

        PlayerPrefs.SetString("DailyBox", System.DateTime.Now.ToBinary().ToString());
        PlayerPrefs.Save();

        print("Saving this date to prefs: " + System.DateTime.Now);
    }
    #endregion

    /// <summary>
    /// Runs the same box-opening steps as the level-up path in Update, but when called directly.
    /// </summary>
    public void OpenBox()
    {
        GiftBoxPanel.SetActive(true);
        Player.SetActive(false);
        GiftBoxButtons.SetActive(false);
        GiftBoxPanel.GetComponent<Animator>().Play("BoxOpen");
        GiftBoxPanel.GetComponent<GetRewardFromBox>().Reward();

        Exp.PrizeForLevelUp = 0f;
    }
}
