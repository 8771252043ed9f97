/*
 * Reward flips a coin between coins and gems and adds an amount from that range, both ends
 * included since one is added to the maximum. It then saves both.
 */
using UnityEngine;

public class GetRewardFromBox : MonoBehaviour
{
    public CoinController CC;
    public int MinCoins, MaxCoins;
    public int MinGems, MaxGems;

    public void Reward()
    {
        if (Random.Range(0, 2) == 0)
        {
            CC.Coin += Random.Range(MinCoins, MaxCoins + 1);
        }
        else
        {
            CC.Gem += Random.Range(MinGems, MaxGems + 1);
        }
        CC.SaveCoin();
    }
}
