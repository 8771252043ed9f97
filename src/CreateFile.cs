/*
 * Chooses, when the scene loads, between reading and creating a per-scene XML record in persistent
 * storage. If the record exists, AIC is disabled and loading is enabled; otherwise a fresh record
 * with five numeric child elements is written and AIC is enabled. In both cases a scene object is
 * then removed through its own DestroyYourself method.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreateFile : MonoBehaviour
{
    private string path;
    private string fileName;

    private GameObject CPNS;

    private float GroundID;
    private float DeathID;
    private float MiracleID;
    private float UltraJumpID;
    private float JumpLandingID;

    public AICreator AIC;
    public XmlLoading loading;

    private string getPath()
    {
        // The file has no extension and is named after the active scene, so each scene keeps its
        // own record; for example, a scene named Level3 maps to persistentDataPath/Level3.
        return Path.Combine(Application.persistentDataPath, fileName);
    }

    private void Awake()
    {
        fileName = SceneManager.GetActiveScene().name;
        path = getPath();

        if (File.Exists(path))
        {
            AIC.enabled = false;
            loading.enabled = true;
        }

        if (!File.Exists(path))
        {
            Create();

            AIC.enabled = true;
        }
        // The scene must hold an active object with exactly this name, because GameObject.Find
        // returns null for inactive or missing objects.
        CPNS = GameObject.Find("ChallengePanelNumberString");
        CPNS.GetComponent<ChallengePanelNumberString>().DestroyYourself();
    }

    private void Start()
    {

    }

    public void Create()
    {
        XmlDocument doc = new XmlDocument();
        XmlNode rootNode = doc.CreateElement("Information");
        doc.AppendChild(rootNode);

        XmlNode mapNode = doc.CreateElement("GroundID");
        mapNode.InnerText = GroundID.ToString();
        rootNode.AppendChild(mapNode);

        mapNode = doc.CreateElement("DeathID");
        mapNode.InnerText = DeathID.ToString();
        rootNode.AppendChild(mapNode);

        mapNode = doc.CreateElement("MiracleID");
        mapNode.InnerText = MiracleID.ToString();
        rootNode.AppendChild(mapNode);

        mapNode = doc.CreateElement("UltraJumpID");
        mapNode.InnerText = UltraJumpID.ToString();
        rootNode.AppendChild(mapNode);

        mapNode = doc.CreateElement("JumpLandingID");
        mapNode.InnerText = JumpLandingID.ToString();
        rootNode.AppendChild(mapNode);

        // Save overwrites any file already at path, and path is only set in Awake, so Create must
        // not run before Awake.
        doc.Save(path);

    }

}
