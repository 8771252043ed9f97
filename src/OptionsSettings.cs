/*
 * Keeps a global sound on/off setting, saved in PlayerPrefs under "TurnOffAudioFx" as 0 for on and
 * 1 for off, and applies it through AudioListener.volume. Start loads the setting and shows the
 * matching on/off button. TurnOff and TurnOn change the volume, the indicator lights and the saved
 * value. OpenOptionsPanel re-syncs the lights and volume from the field.
 */
using UnityEngine;

public class OptionsSettings : MonoBehaviour
{
    public int TurnOffAudio;
    public Animator anim;
    public GameObject GreenLights, BlueLights, TurnOnButton, TurnOFFButton;

    private void Start()
    {
        // Defaults to 0, sound on, when nothing is saved. Any value other than 0 or 1 leaves the
        // volume and buttons untouched.
        TurnOffAudio = PlayerPrefs.GetInt("TurnOffAudioFx", 0);

        if (TurnOffAudio == 0)
        {
            AudioListener.volume = 1;
            TurnOnButton.SetActive(true);
            TurnOFFButton.SetActive(false);
        }
        if (TurnOffAudio == 1)
        {
            AudioListener.volume = 0;
            TurnOFFButton.SetActive(true);
            TurnOnButton.SetActive(false);
        }
    }

    /// <summary>
    /// Switches the lights only; TurnOnButton and TurnOFFButton are set only in Start.
    /// </summary>
    public void TurnOff()
    {
        AudioListener.volume = 0;
        TurnOffAudio = 1;
        GreenLights.SetActive(false);
        BlueLights.SetActive(true);
        PlayerPrefs.SetInt("TurnOffAudioFx", TurnOffAudio);
        // Writes the preference out at once rather than waiting for the application to quit.
        PlayerPrefs.Save();
    }

    public void TurnOn()
    {
        AudioListener.volume = 1;
        TurnOffAudio = 0;
        GreenLights.SetActive(true);
        BlueLights.SetActive(false);
        PlayerPrefs.SetInt("TurnOffAudioFx", TurnOffAudio);
        PlayerPrefs.Save();
    }

    public void OpenOptionsPanel()
    {
        if (TurnOffAudio == 0)
        {
            GreenLights.SetActive(true);
            BlueLights.SetActive(false);
            AudioListener.volume = 1;
        }
        if (TurnOffAudio == 1)
        {
            GreenLights.SetActive(false);
            BlueLights.SetActive(true);
            AudioListener.volume = 0;
        }
    }

    #region RateUs
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
    }
    #endregion
}
