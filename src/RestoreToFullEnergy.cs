/*
 * Spends gems or a watched reward video on energy. The gem paths run only when CC.Gem covers
 * Price, and they deduct and save the gems before changing EC.
 */
using UnityEngine;

public class RestoreToFullEnergy : MonoBehaviour
{
    public CoinController CC;
    public EnergyController EC;
    public int Price;
    public int HowMuchToIncrease;

    public void CheckAndRestoreForGem()
    {
        if (CC.Gem >= Price)
        {
            CC.Gem -= Price;
            CC.SaveCoin();
            EC.RestoreToFullEnergy();
        }
    }
    public void CheckAndRestoreForRewardVideo()
    {
        EC.RestoreToFullEnergy();
    }
    public void IncreaseEnergy()
    {
        if (CC.Gem >= Price)
        {
            CC.Gem -= Price;
            CC.SaveCoin();
            // Raises the energy cap, then hands the same amount to EC before calling its increase.
            EC.FullEnergy += HowMuchToIncrease;
            EC.HowMuchToIncrease = HowMuchToIncrease;
            EC.IncreaseEnergy();
        }
    }
}
