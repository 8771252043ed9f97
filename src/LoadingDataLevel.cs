/*
 * Reads a saved position and scale string from PlayerPrefs and spawns a copy of Ground with them,
 * at Start and again each time U is pressed. The key is "Count" plus the number stored under
 * GroundNumberString, matching the string SavingData writes.
 */
using System.Globalization;
using UnityEngine;

public class LoadingDataLevel : MonoBehaviour
{
    public int GroundNumber;
    public string[] values;
    public Vector3 pos;
    public Vector3 scale;
    public GameObject Ground;
    public string fileName = "Count";
    private string GroundNumberString = "GroundNumberString";
    private void Awake()
    {
        GroundNumber = PlayerPrefs.GetInt(GroundNumberString, 0);

        // Awake runs once per instance, so the number is appended once: a stored 2 gives key
        // Count2, and no stored number gives Count0.
        fileName += GroundNumber.ToString();
    }
    void Start()
    {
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
        string data = PlayerPrefs.GetString(fileName, "notfound");
        if (data != "notfound")
        {
            // Splitting on brackets, commas and spaces with empty entries removed turns "(1.5, 0,
            // 2)(3, 1, 3)" into six tokens, three of position then three of scale.
            values = data.Split(new string[] { ",", "(", ")", " " }, System.StringSplitOptions.RemoveEmptyEntries);
            pos.x = float.Parse(values[0], CultureInfo.InvariantCulture);
            pos.y = float.Parse(values[1], CultureInfo.InvariantCulture);
            pos.z = float.Parse(values[2], CultureInfo.InvariantCulture);
            scale.x = float.Parse(values[3], CultureInfo.InvariantCulture);
            scale.y = float.Parse(values[4], CultureInfo.InvariantCulture);
            scale.z = float.Parse(values[5], CultureInfo.InvariantCulture);
            // Each call adds a new object and earlier copies stay, so every U press spawns another
            // one.
            GameObject ground = Instantiate(Ground, pos, Quaternion.identity);
            ground.transform.localScale = new Vector3(scale.x, scale.y, scale.z);
        }
    }
}
