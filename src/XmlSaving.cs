using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Globalization;

//this script is for saving the position that has been made

public class XmlSaving : MonoBehaviour
{
    private string path;
    public string fileName;
    public string LoadString;
    public string GetTranform;
    public string[] values;
    public Vector3 pos;

    public float GroundID;

    private void Awake()
    {
        //this line is for getting the scene name
        fileName = SceneManager.GetActiveScene().name;
        path = getPath();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Claims the next number. Start loads the count, appends and writes it back in one pass,
        // so the next saver's Start sees the raised count. E.g. GroundID 4 in the file makes this
        // object Ground5 and writes 5.
        LoadGroundId();
        GroundID++;

        //this line is to get the GameObject position and scale
        GetTranform = string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})({3}, {4}, {5})", transform.position.x, transform.position.y, transform.position.z, transform.localScale.x, transform.localScale.y, transform.localScale.z);

        //this is the condition to add the string

        if (File.Exists(path))
        {
            // Nothing is written and the count is not raised unless the file already exists.
            AddString();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    //Writing the data into XML

    public void AddString()
    {        
        // The file needs an Information root, and SavingGroundID needs an Information/GroundID
        // element.
        XDocument document = XDocument.Load(path);
        XElement root = document.Element("Information");
        root.Add(new XElement("Ground" + GroundID, GetTranform));
        // This must be saved before SavingGroundID reloads the file, or the new element would be
        // lost.
        document.Save(path);

        SavingGroundID();
    }

    //Function to call the save xml ID for the scene
    public void SavingGroundID()
    {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.Load(path);

        doc.SelectSingleNode("Information/ GroundID").InnerText = GroundID.ToString();

        doc.Save(path);
    }

    //Just for a short experience in testing mode
    public void Load()
    {
        // Reads only the three position values from Pos elements. If there are several, the last
        // one wins.
        XmlTextReader reader = new XmlTextReader(path);
        reader.XmlResolver = null;
        while (reader.Read())
        {
            if (reader.IsStartElement("Pos") && !reader.IsEmptyElement)
            {
                LoadString = reader.ReadString();

                switch (LoadString)
                {
                    case "notfound":
                        break;

                    default:
                        values = LoadString.Split(new string[] { ",", "(", ")", " " }, StringSplitOptions.RemoveEmptyEntries);

                        pos.x = float.Parse(values[0], CultureInfo.InvariantCulture);
                        pos.y = float.Parse(values[1], CultureInfo.InvariantCulture);
                        pos.z = float.Parse(values[2], CultureInfo.InvariantCulture);
                        break;
                }
            }
        }
        reader.Close();
    }

    //for loading the ground xml
    public void LoadGroundId()
    {
        if (!File.Exists(path))
        {
            return;
        }
        XmlTextReader reader = new XmlTextReader(path);
        reader.XmlResolver = null;
        while (reader.Read())
        {
            if (reader.IsStartElement("GroundID") && !reader.IsEmptyElement)
            {
                var data = reader.ReadString();
                GroundID = float.Parse(data);
            }
        }
        reader.Close();
    }

    //Get the path and file name
    string getPath()
    {
        return Path.Combine(Application.persistentDataPath, fileName);
    }
}
