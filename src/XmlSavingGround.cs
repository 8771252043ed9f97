using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Globalization;

//this is to save the ground position in xml
public class XmlSavingGround : MonoBehaviour
{
    private string path;
    public string fileName;
    public string LoadString;
    public string GetTranform;

    public float GroundID;
    public float TrapNumber;

    private void Awake()
    {
        //this line is for getting the scene name
        fileName = SceneManager.GetActiveScene().name;
        path = getPath();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Takes the next Ground number, e.g. a stored count of 0 makes this Ground1.
        LoadGroundId();
        GroundID++;

        double Tx = transform.position.x;
        double Ty = transform.position.y;
        double Tz = transform.position.z;
        double Sx = transform.localScale.x;
        double Sy = transform.localScale.y;
        double Sz = transform.localScale.z;
        // The object must carry RandomTrap, or GetComponent returns null here.
        TrapNumber = gameObject.GetComponent<RandomTrap>().random;

        // Seven values, e.g. "1,0,2,1,1,1,0". The seventh is the trap number, which the loader
        // only acts on when it is nonzero.
        GetTranform = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6}", Tx, Ty, Tz, Sx, Sy, Sz, TrapNumber);

        if (File.Exists(path))
        {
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
        XDocument document = XDocument.Load(path);
        XElement root = document.Element("Information");
        root.Add(new XElement("Ground" + GroundID, GetTranform));
        // Saved before SavingGroundID reloads the file, so the append is kept.
        document.Save(path);

        SavingGroundID();
    }

    //Function to call the save xml ID for the scene
    public void SavingGroundID()
    {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.Load(path);

        // Information/GroundID must exist, or SelectSingleNode returns null here.
        doc.SelectSingleNode("Information/ GroundID").InnerText = GroundID.ToString();

        doc.Save(path);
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
