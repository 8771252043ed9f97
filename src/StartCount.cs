/*
 * Holds the player still while an on-screen countdown runs. After three seconds it restores
 * physics, hides the countdown and shows the pause button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StartCount : MonoBehaviour
{
    public Text StartCountingText;
    public GameObject StartCountingObj;
    public GameObject ButtonPause;
    public Rigidbody Player;

    public float StartCounting = 3;

    // Start is called before the first frame update
    private void Start()
    {
        StartCountingObj.SetActive(true);
        Player.isKinematic = true;
        StartCoroutine(EnablePlayerPhysics());
    }

    // Update is called once per frame
    private void Update()
    {
        StartCounting -= Time.deltaTime;

        // N0 rounds to a whole number, so 2.6 shows as "3" and 0.4 as "0".
        string floatToString = string.Format("{0:N0}", StartCounting);
        StartCountingText.text = floatToString;
    }

    private IEnumerator EnablePlayerPhysics()
    {
        // The wait is a fixed three seconds, independent of the StartCounting field.
        yield return new WaitForSeconds(3);
        Player.isKinematic = false;
        StartCountingObj.SetActive(false);
        // Destroy takes effect at the end of the frame, so the next line still runs; removing the
        // component also stops Update.
        Destroy(this);
        ButtonPause.SetActive(true);
    }
}
