/*
 * Writes this object's position and scale to PlayerPrefs under "Count" plus the stored ground
 * number, then parses them back into pos and scale, again whenever U is pressed. The string format
 * is the one LoadingDataLevel parses.
 */
using System.Globalization;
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
        // Invariant culture keeps the decimal point a dot so float.Parse with the same culture
        // reads it back; position (1.5, 0, 2) and scale (3, 1, 3) give "(1.5, 0, 2)(3, 1, 3)".
        string info = string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})({3}, {4}, {5})", transform.position.x, transform.position.y, transform.position.z, transform.localScale.x, transform.localScale.y, transform.localScale.z);
        // SetString overwrites any earlier value under this key, so the last object sharing this
        // ground number to run Start decides what is stored.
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
        // The "notfound" default marks a missing key, in which case pos and scale keep their
        // values.
        string data = PlayerPrefs.GetString(fileName, "notfound");
        if(data != "notfound")
        {
            values = data.Split(new string[] { ",", "(", ")", " " }, System.StringSplitOptions.RemoveEmptyEntries);
            pos.x = float.Parse(values[0], CultureInfo.InvariantCulture);
            pos.y = float.Parse(values[1], CultureInfo.InvariantCulture);
            pos.z = float.Parse(values[2], CultureInfo.InvariantCulture);
            scale.x = float.Parse(values[3], CultureInfo.InvariantCulture);
            scale.y = float.Parse(values[4], CultureInfo.InvariantCulture);
            scale.z = float.Parse(values[5], CultureInfo.InvariantCulture);
        }
    }
}
