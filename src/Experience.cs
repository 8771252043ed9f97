/*
 * On Awake, loads experience, level and level-up prize, then turns each full ExperienceForLevel
 * into a level, saving after each. For example, 250 points at 100 give two levels with 50 left,
 * and PrizeForLevelUp ends as the new level.
 */
using UnityEngine;

public class Experience : MonoBehaviour
{
    public float ExperiencePoints;
    public int Level;
    public float ExperienceForLevel = 100f;
    public float PrizeForLevelUp;

    private void Awake()
    {
        ExperiencePoints = PlayerPrefs.GetFloat("Experience", 0f);
        Level = PlayerPrefs.GetInt("Level", 1);
        PrizeForLevelUp = PlayerPrefs.GetFloat("LevelUp", 0f);

        while (ExperiencePoints >= ExperienceForLevel)
        {
            ExperiencePoints -= ExperienceForLevel;
            Level++;
            PrizeForLevelUp = Level;
            PlayerPrefs.SetFloat("Experience", ExperiencePoints);
            PlayerPrefs.SetInt("Level", Level);
            PlayerPrefs.SetFloat("LevelUp", PrizeForLevelUp);
            PlayerPrefs.Save();
        }
    }
}
