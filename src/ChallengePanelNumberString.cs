/*
 * Carries menu values into the next scene: Awake keeps its object through scene loads until
 * DestroyYourself is called. LoadChallenge saves the challenge number under the PlayerPrefs key
 * held in WhataLevelisLoad, then loads the next build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChallengePanelNumberString : MonoBehaviour
{
    public int LastCircle;
    public int LevelsNumber;
    public string WhataLevelisLoad;
    public int RewardForLevel;
    public float Experience;
    public int PrizeLevel;
    public int Checkpoint;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    // a challenge button: the challenge scene follows the main menu in the build list
    public void LoadChallenge(int NumberOfChallenge)
    {
        PlayerPrefs.SetInt(WhataLevelisLoad, NumberOfChallenge);
        PlayerPrefs.Save();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void DestroyYourself()
    {
        Destroy(gameObject);
    }
}
