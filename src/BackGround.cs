/*
 * Shows a random one of the first ten Backgrounds sprites on the panel's Image at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackGround : MonoBehaviour {
  public Sprite[] Backgrounds;
  public GameObject BackgroundPanel;
  int rnd;
  void Start() {
    rnd = Random.Range(0, 10);
    BackgroundPanel.GetComponent<Image>().sprite = Backgrounds[rnd];
  }
}
