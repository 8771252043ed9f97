/*
 * Keeps one character object active, using the index saved in PlayerPrefs under "CharacterNumber".
 * Each frame it compares CoinController gems with the store cost. Buying spends gems, saves them
 * and the index, and marks the store entry purchased. UseThis switches to the store's index
 * without spending.
 */
using UnityEngine;
using UnityEngine.UI;

public class WhichPlayerIsActive : MonoBehaviour
{
    public GameObject[] Players;
    public StoreController SC;
    public CoinController CC;
    private int CharacterNumber;
    private bool CanBuy;

    // Start is called before the first frame update
    private void Start()
    {
        // Default 0 covers a fresh install; Start then calls UseThis, which selects SC.CN rather
        // than index 0.
        CharacterNumber = PlayerPrefs.GetInt("CharacterNumber", 0);

        foreach (GameObject Player in Players)
        {
            Player.SetActive(false);
        }
        Players[CharacterNumber].SetActive(true);

        if (CharacterNumber == 0)
        {
            UseThis();
        }
    }

    // Update is called once per frame
    private void Update()
    {
        // Equal gems and cost counts as affordable, for example 50 gems against cost 50.
        if (CC.Gem >= SC.Cost)
        {
            CanBuy = true;
        }
        if (CC.Gem < SC.Cost)
        {
            CanBuy = false;
        }
    }

    public void WillUsedThisPlayer()
    {
        // Uses the CanBuy value from the latest Update, not a fresh comparison.
        if (CanBuy == true)
        {
            foreach (GameObject Player in Players)
            {
                Player.SetActive(false);
            }
            CC.Gem -= SC.Cost;
            CC.SaveCoin();
            // Players and SC.Players share this index, so both arrays must line up.
            CharacterNumber = SC.CN;
            Players[CharacterNumber].SetActive(true);
            SC.Players[CharacterNumber].GetComponent<RarityController>().PlayerWasPurchased();
            SC.GreenLights.SetActive(true);           
            PlayerPrefs.SetInt("CharacterNumber", CharacterNumber);
            PlayerPrefs.Save();
            print("willuse");
        }
        if (CanBuy == false)
        {
            print("YouCan't buy now");
        }
    }

    public void UseThis()
    {
        foreach (GameObject Player in Players)
        {
            Player.SetActive(false);
        }
        CharacterNumber = SC.CN;
        Players[CharacterNumber].SetActive(true);
        SC.Players[CharacterNumber].GetComponent<RarityController>().PlayerWasPurchased();
        PlayerPrefs.SetInt("CharacterNumber", CharacterNumber);
        PlayerPrefs.Save();
        SC.UseButton.SetActive(false);
        SC.UsedNowButton.SetActive(true);
        SC.BlueLights.SetActive(false);
        SC.GreenLights.SetActive(true);
    }

    public void BackToMainMenuFromStore()
    {
        // Reloads the saved index, so any character activated since is replaced by the saved
        // choice.
        CharacterNumber = PlayerPrefs.GetInt("CharacterNumber", 0);

        foreach (GameObject Player in Players)
        {
            Player.SetActive(false);
        }
        Players[CharacterNumber].SetActive(true);
    }
}
