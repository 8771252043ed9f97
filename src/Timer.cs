/*
 * Runs a level countdown preceded by a start count. For the first three seconds the player's
 * Rigidbody is kinematic and the pause button hidden, and two coroutines restore both. Once
 * StartCounting reaches zero, the main timer counts down while MC.IsPause is false, shows mm:ss,
 * and calls MC.OpenDeathPanel at zero or below. StartCounting is independent of the two fixed
 * 3-second waits, so changing one does not change the others.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public float timer;

    private float StartTimer;

    public GameObject countText;
    public GameObject TimerPanel;

    public MenuController MC;

    private float miliseconds;

    public Text StartCountingText; 
    public GameObject StartCountingObj;
    public GameObject ButtonPause;
    public Rigidbody Player;

    public float StartCounting = 3;

    private void Start()
    {
        StartCountingObj.SetActive(true);
        Player.isKinematic = true;
        StartCoroutine(EnablePlayerPhysics());
        countText.SetActive(true);
        TimerPanel.SetActive(true);
        StartTimer = this.timer;
        ButtonPause.SetActive(false);
        StartCoroutine(ActivateButtonPause());
    }

    private IEnumerator ActivateButtonPause()
    {
        yield return new WaitForSeconds(3);
        ButtonPause.SetActive(true);
    }

    private void Update()
    {
        // minute and second are computed before this frame's decrement, so the display lags by one
        // frame; for example, timer 125.7 shows 02:05.
        var minute = Mathf.Floor(timer / 60);
        var second = Mathf.Floor(timer % 60);

        StartCounting -= Time.deltaTime;

        // N0 rounds to a whole number, so 2.6 shows as 3 and 0.4 as 0.
        string floatToString = string.Format("{0:N0}", StartCounting);
        StartCountingText.text = floatToString;

        if(MC.IsPause == false && StartCounting <= 0)
        {
            timer -= Time.deltaTime;
            StartCountingObj.SetActive(false);
        }
        string countDown = string.Format("{0:00}:{1:00}", minute, second);
        countText.GetComponent<Text>().text = countDown;



        // This check runs every frame regardless of pause, so once timer is at or below zero,
        // OpenDeathPanel is called again on every frame.
        if (timer <= 0)
        {
            MC.OpenDeathPanel();
        }
    }

    private IEnumerator EnablePlayerPhysics()
    {
        yield return new WaitForSeconds(3);
        Player.isKinematic = false;
     }

    /// <summary>
    /// Counts timer upward and shows mm:ss followed by a hundredths field, with miliseconds reset
    /// to 0 whenever it reaches 100.
    /// </summary>
    private void TimerInSecond()
    {
        var minute = Mathf.Floor(timer / 60);
        var second = Mathf.Floor(timer % 60);

        timer += Time.deltaTime;
        miliseconds += Time.deltaTime * 100;
        if (miliseconds >= 100)
        {
            miliseconds = 0;
        }
        string countDown = string.Format("{0:00}:{1:00}:{2:00}", minute, second, miliseconds);

        countText.GetComponent<Text>().text = countDown;
    }

    public void RestartTimer()
    {
        // Restores the value timer had at Start; StartCounting is not reset, so no new start count
        // is shown.
        timer = StartTimer;
    }
}
