/*
 * Activates one randomly chosen audio object, index 0 through 6, at start.
 */
using UnityEngine;

public class MainMenuAudio : MonoBehaviour
{
    public GameObject[] audio;
    void Start()
    {
        int MusicNumber = Random.Range(0, 7);

        audio[MusicNumber].SetActive(true);
    }
}
