/*
 * Shows a sell slider by index. ActivetedTheDesirePanel leaves the others active, so call
 * TunrOffAll first to show only one.
 */
using UnityEngine;

public class SellPanelController : MonoBehaviour
{
    public GameObject[] SellSliders;
    public int num;  
    public void ActivetedTheDesirePanel(int number)
    {
        num = number;
        SellSliders[num].SetActive(true);
    }
    public void TunrOffAll()
    {
        foreach(GameObject a in SellSliders)
        {
            a.SetActive(false);
        }
    }
}
