/*
 * Shows one character from Players at a time and sets the use buttons and light objects according
 * to whether that character is the one saved under CharacterNumber in PlayerPrefs, or is unlocked.
 */
using UnityEngine;

public class StoreController : MonoBehaviour
{
    public GameObject[] Players;
    public int CN;
    public int Cost;
    private int CharacterID;

    public GameObject UseButton;
    public GameObject UsedNowButton;
    public GameObject GreenLights;
    public GameObject BlueLights;

    private void Start()
    {
        CharacterID = PlayerPrefs.GetInt("CharacterNumber", 0);
    }

    /// <summary>
    /// Every call hides all Players first, so exactly one stays active, and CharacterNumber must be
    /// a valid index. An unlocked character that is not selected shows UseButton with blue lights,
    /// while the selected character shows UsedNowButton with green lights. A locked character
    /// leaves the buttons and lights as they were.
    /// </summary>
    public void ActivateCharacter(int CharacterNumber)
    {
        CharacterID = PlayerPrefs.GetInt("CharacterNumber", 0);

        foreach (GameObject Player in Players)
        {
            Player.SetActive(false);
        }

        CN = CharacterNumber;
        Players[CharacterNumber].SetActive(true);
        Cost = Players[CharacterNumber].GetComponent<RarityController>().Cost;


        if (Players[CharacterNumber].GetComponent<RarityController>().unlockedamount >= Players[CharacterNumber].GetComponent<RarityController>().totalamount && CharacterID != CharacterNumber && CharacterID !=CharacterNumber)
        {
            UseButton.SetActive(true);
            UsedNowButton.SetActive(false);
            GreenLights.SetActive(false);
            BlueLights.SetActive(true);
            print("22");
        }
        if (CharacterID ==CharacterNumber)
        {
            UseButton.SetActive(false);
            UsedNowButton.SetActive(true);
            GreenLights.SetActive(true);
            BlueLights.SetActive(false);
            print("44");
        }
    }
}
