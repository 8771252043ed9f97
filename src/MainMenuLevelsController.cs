/*
 * Pages through five level panels, showing one at a time with a "n/5" counter. Right only hides
 * every panel and increments the index. Update wraps the index and re-activates the current panel
 * each frame, so the newly chosen panel appears on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuLevelsController : MonoBehaviour
{
    public GameObject[] LevelsPanel;
    public GameObject ChoosePanel, LevelPanel;
    public Text PanelNumber;

    public int numberpanel;

    private void Start()
    {
        numberpanel = 0;
        LevelsPanel[numberpanel].SetActive(true);
    }


    private void Update()
    {
        // Wraps past the last page, e.g. Right on index 4 gives 5, which becomes 0 here before
        // display, so the counter reads 1/5.
        if (numberpanel > 4)
        {
            numberpanel = 0;
        }

        int num = numberpanel + 1;
        PanelNumber.text = num.ToString() + "/5";

        LevelsPanel[numberpanel].SetActive(true);
    }

    public void Left()
    {
        // On the first page Left does not page; it plays the PlayPanelRight and LevelsRight
        // animations instead.
        if (numberpanel == 0)
        {
            ChoosePanel.GetComponent<Animator>().Play("PlayPanelRight");
            LevelPanel.GetComponent<Animator>().Play("LevelsRight");
        }
        if (numberpanel > 0)
        {
            numberpanel--;

            foreach (GameObject item in LevelsPanel)
            {
                item.SetActive(false);
            }
            LevelsPanel[numberpanel].SetActive(true);
        }
    }

    public void Right()
    {
        foreach (GameObject item in LevelsPanel)
        {
            item.SetActive(false);
        }
        numberpanel++;
    }
}
