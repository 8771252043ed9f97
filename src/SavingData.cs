using UnityEngine;

public class SavingData : MonoBehaviour
{
    public int GroundNumber;
    public string[] values;
    public Vector3 pos;
    public Vector3 scale;
    public string fileName = "Count";
    private string GroundNumberString = "GroundNumberString";
    private void Awake()
    {
        GroundNumber = PlayerPrefs.GetInt(GroundNumberString, 0);
        fileName += GroundNumber.ToString();
    }
    void Start()
    {
        string info = gameObject.transform.position.ToString() + gameObject.transform.localScale.ToString();
        PlayerPrefs.SetString(fileName, info);
        Loading();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("u"))
        {
            Loading();
        }
    }
    public void Loading()
    {
        string a = PlayerPrefs.GetString(fileName, "notfound");
        if(a != "notfound")
        {
            string[] parts = a.Split(new string[] { ",", "(", ")", " " }, System.StringSplitOptions.RemoveEmptyEntries);
            values = parts;
            pos.x = float.Parse(values[0]);
            pos.y = float.Parse(values[1]);
            pos.z = float.Parse(values[2]);
            scale.x = float.Parse(values[3]);
            scale.y = float.Parse(values[4]);
            scale.z = float.Parse(values[5]);
        }
    }
}
