/*
 * Level-select button: reads the unlocked-level count and unlocks this button if it has been
 * reached. It works out a LastCircle value from LevelNumber. LoadLevel then hands LastCircle and
 * LevelNumber to the ChallengePanelNumberString object and loads the scene named LevelName plus
 * the number.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadLevels : MonoBehaviour
{
    public int LevelNumber;
    public int AUL;
    private bool CanLoad;
    private string AULString = "AulString";
    public string LevelName = "Level";
    public ChallengePanelNumberString CPNS;
    public GameObject Lock;
    public GameObject Text;
    private int LastCircle;
    void Start()
    {
        AUL = PlayerPrefs.GetInt(AULString, 0);
        // On first run the missing key gives 0, which is stored as 1 so level 1 is open.
        if(AUL == 0)
        {
            AUL = 1;
            PlayerPrefs.SetInt(AULString, AUL);
            PlayerPrefs.Save();
        }
        if (AUL >= LevelNumber)
        {
            Lock.SetActive(false);
            CanLoad = true;
            Text.SetActive(true);
        }
  
        // Examples: 5 → 6, 15 → 10, 25 → 15, 35 → 20, 45 → 25; above 50, LastCircle stays 0.
        if (LevelNumber < 10)
        {
            LastCircle = LevelNumber + 1;
        }
  
        if (LevelNumber >= 10 && LevelNumber < 20)
        {
            LastCircle = 10;
        }
     
        if (LevelNumber >= 20 && LevelNumber < 30)
        {
            LastCircle = LevelNumber - 10;
        }

        if (LevelNumber >= 30  && LevelNumber < 40)
        {
            LastCircle = 20;
        }

        if (LevelNumber >= 40 && LevelNumber <= 50)
        {
            LastCircle = LevelNumber - 20;
        }


    }

    public void LoadLevel()
    {
        if (CanLoad)
        {
            CPNS.LastCircle = LastCircle;
            CPNS.LevelsNumber = LevelNumber;
            // For example, level 7 loads the scene "Level7".
            SceneManager.LoadScene(LevelName + LevelNumber);
        }
        
    }
}
