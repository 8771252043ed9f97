/*
 * Loads coins and gems from PlayerPrefs on Awake, defaulting to 0, and SaveCoin writes both back.
 */
using UnityEngine;

public class CoinController : MonoBehaviour
{
    public int Coin;
    public int Gem;

    private void Awake()
    {
        Coin = PlayerPrefs.GetInt("Coin", 0);
        Gem = PlayerPrefs.GetInt("Gem", 0);
    }

    public void SaveCoin()
    {
        PlayerPrefs.SetInt("Coin", Coin);
        PlayerPrefs.SetInt("Gem", Gem);
        PlayerPrefs.Save();
    }
}
