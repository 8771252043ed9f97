/*
 * Trades Price gems for AmountToGet coins when enough gems are held, then saves the coins.
 */
using UnityEngine;

public class BuyCoins : MonoBehaviour {
  public CoinController CC;
  public int Price;
  public int AmountToGet;
  public void CheckAndPay() {
    if (CC.Gem >= Price) {
      CC.Gem -= Price;
      CC.Coin += AmountToGet;
      CC.SaveCoin();
    }
  }
}
