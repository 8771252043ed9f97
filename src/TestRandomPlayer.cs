using UnityEngine;

public class TestRandomPlayer : MonoBehaviour
{
    public GameObject[] Players;

    // Start is called before the first frame update
    void Start()
    {
        var index = Random.Range(0, 39);
        Players[index].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
