/*
 * Shows one of the Players objects at a time, cycled with Left and Right. Indices wrap between 0
 * and 38, so the array needs at least 39 entries.
 */
using UnityEngine;

public class ScreenshotController : MonoBehaviour
{
    public GameObject[] Players;
    public int num;
    // Start is called before the first frame update
    void Start()
    {
        // Only activates this entry; the others keep their scene state.
        Players[num].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // Wraps num if it was set out of range elsewhere, for example in the Inspector.
        if(num > 38)
        {
            num = 0;
        }
        if(num < 0)
        {
            num = 38;
        }
    }
    public void Left()
    {
        num -= 1;
        if (num < 0)
        {
            num = 38;
        }
        foreach(GameObject a in Players)
        {
            a.SetActive(false);
        }
        Players[num].SetActive(true);
    }
    public void Right()
    {
        num += 1; 
        if (num > 38)
        {
            num = 0;
        }
        foreach (GameObject a in Players)
        {
            a.SetActive(false);
        }
        Players[num].SetActive(true);
    }
}
