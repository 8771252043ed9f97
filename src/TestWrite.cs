/*
 * Reads only the position part of the string stored under the key "Count" into pos when U is
 * pressed. Awake is empty, so unlike the other readers no ground number is appended to the key.
 */
using System.Globalization;
using UnityEngine;

public class TestWrite : MonoBehaviour
{
    public int GroundNumber;
    public string[] values;
    public Vector3 pos;
    public string fileName = "Count";
    private string GroundNumberString = "GroundNumberString";
    void Awake()
    {
    }
    void Start()
    {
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
        string data = PlayerPrefs.GetString(fileName, "notfound");
        if (data != "notfound")
        {
            // Of the six tokens only the first three, the position, are parsed; the scale tokens
            // are ignored.
            values = data.Split(new string[] { ",", "(", ")", " " }, System.StringSplitOptions.RemoveEmptyEntries);
            pos.x = float.Parse(values[0], CultureInfo.InvariantCulture);
            pos.y = float.Parse(values[1], CultureInfo.InvariantCulture);
            pos.z = float.Parse(values[2], CultureInfo.InvariantCulture);
        }
    }
}
