/*
 * Pays nothing when called, only on destruction: OnDestroy adds reward to the saved coins and
 * Experience to the saved experience. RunPayReward also lets PrizeLevel, when above zero, replace
 * the saved LevelUp value; RunPayRewardLevels does not.
 */
using UnityEngine;

public class GetReward : MonoBehaviour
{
    public int reward;
    public float Experience;
    public int PrizeLevel;
    private bool Pay;
    private bool PayPrize;

    public void RunPayReward()
    {
        Pay = true;
        PayPrize = true;
    }

    public void RunPayRewardLevels()
    {
        Pay = true;
    }

    // the level scene unloads after the caller has set reward, Experience and PrizeLevel
    private void OnDestroy()
    {
        if (Pay)
        {
            PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin", 0) + reward);
            PlayerPrefs.SetFloat("Experience", PlayerPrefs.GetFloat("Experience", 0f) + Experience);
            if (PayPrize && PrizeLevel > 0)
            {
                PlayerPrefs.SetFloat("LevelUp", PrizeLevel);
            }
            PlayerPrefs.Save();
        }
    }
}
