/*
 * Keeps a per-scene list of prefab names in an XML file under the persistent data path and
 * rebuilds the scene from it. Awake fixes the file path from the active scene's name and sizes the
 * name array. Start then either loads the file, spawning each named prefab from Resources along
 * the x axis, or calls prefab.StartCreating when no file exists. CreateAndSave writes the names
 * held by prefab into the file, and Delete removes it so the next Start takes the creating branch
 * again.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;


public class SaveXML : MonoBehaviour
{

    /// <summary>
    /// Full file path, set in Awake; every file call here relies on Awake having run first.
    /// </summary>
    string path;
    public string fileName;
    /// <summary>
    /// Names read back by Load, where slot i holds the text of tag Element i.
    /// </summary>
    public string[] nameofprefab;
    public AIPrefab prefab;
    void Awake()
    {
        // The scene name becomes the file name, so each scene keeps its own save file.
        fileName = SceneManager.GetActiveScene().name;
        path = getPath();
        // Resize keeps existing entries and pads or trims to nine slots, indexes 0 to 8, the same
        // count CreateAndSave writes.
        Array.Resize(ref nameofprefab, 9 );
    }
    void Start()
    {
        if (File.Exists(path))
        {
            Load();
        }

        // Checked again after Load instead of using else; Load only reads the file, so exactly one
        // of the two branches runs.
        if (!File.Exists(path))
        {
            prefab.StartCreating();
        }

    }
    /// <summary>
    /// Builds a fresh document with root Information and children Element0 through Element8, each
    /// holding the entry of prefab.NameOfPrefab at the same index, then writes it to path.
    /// </summary>
    public void CreateAndSave()
    {
        XmlDocument doc = new XmlDocument();
        XmlNode Information = doc.CreateElement("Information");
        doc.AppendChild(Information);

        XmlNode element0 = doc.CreateElement("Element0");
        element0.InnerText = prefab.NameOfPrefab[0];
        Information.AppendChild(element0);

       XmlNode element1 = doc.CreateElement("Element1");
        element1.InnerText = prefab.NameOfPrefab[1];
        Information.AppendChild(element1);

        XmlNode element2 = doc.CreateElement("Element2");
        element2.InnerText = prefab.NameOfPrefab[2];
        Information.AppendChild(element2);

        XmlNode element3 = doc.CreateElement("Element3");
        element3.InnerText = prefab.NameOfPrefab[3];
        Information.AppendChild(element3);

        XmlNode element4 = doc.CreateElement("Element4");
        element4.InnerText = prefab.NameOfPrefab[4];
        Information.AppendChild(element4);

       XmlNode element5 = doc.CreateElement("Element5");
        element5.InnerText = prefab.NameOfPrefab[5];
        Information.AppendChild(element5);

        XmlNode element6 = doc.CreateElement("Element6");
        element6.InnerText = prefab.NameOfPrefab[6];
        Information.AppendChild(element6);

        XmlNode element7 = doc.CreateElement("Element7");
        element7.InnerText = prefab.NameOfPrefab[7];
        Information.AppendChild(element7);

        XmlNode element8 = doc.CreateElement("Element8");
        element8.InnerText = prefab.NameOfPrefab[8];
        Information.AppendChild(element8);

        // Save replaces any existing file at path, so names saved earlier are lost.
        doc.Save(path);
    }
    /// <summary>
    /// Streams the file and, for each non-empty ElementN tag, stores its text in nameofprefab and
    /// instantiates the Resources prefab of that name at x = 20 * (N + 1), y = 0, z = 0; Element3,
    /// for example, spawns at (80, 0, 0). Each matching tag spawns one object.
    /// </summary>
    public void Load()
    {
        XmlTextReader reader = new XmlTextReader(path);
        // A null resolver stops the reader from resolving external references such as DTDs.
        reader.XmlResolver = null;
        while (reader.Read())
        {
            if(reader.IsStartElement("Element0"))
            {
                // An empty tag such as <Element0/> has no text; continue goes straight to the next
                // Read, so nothing is stored or spawned for that slot.
                if(reader.IsEmptyElement)
                {
                    continue;
                }
                else
                {
                    // ReadString consumes the element's text, moving the reader past it before the
                    // following checks run.
                    nameofprefab[0] = reader.ReadString();
                    // Resources.Load looks the name up inside Resources folders, and
                    // typeof(GameObject) restricts the match to GameObjects.
                    Instantiate(Resources.Load(nameofprefab[0], typeof(GameObject)), new Vector3(20, 0, 0), Quaternion.identity);
                }
            }
            if(reader.IsStartElement("Element1"))
            {
                if(reader.IsEmptyElement)
                {
                    continue;
                }
                else
                {
                    nameofprefab[1] = reader.ReadString();
                    Instantiate(Resources.Load(nameofprefab[1], typeof(GameObject)), new Vector3(40, 0, 0), Quaternion.identity);
                }
            }
            if(reader.IsStartElement("Element2"))
            {
                if(reader.IsEmptyElement)
                {
                    continue;
                }
                else
                {
                    nameofprefab[2] = reader.ReadString();
                    Instantiate(Resources.Load(nameofprefab[2], typeof(GameObject)), new Vector3(60, 0, 0), Quaternion.identity);
                }
            }
            if(reader.IsStartElement("Element3"))
            {
                if(reader.IsEmptyElement)
                {
                    continue;
                }
                else
                {
                    nameofprefab[3] = reader.ReadString();
                    Instantiate(Resources.Load(nameofprefab[3], typeof(GameObject)), new Vector3(80, 0, 0), Quaternion.identity);
                }
            }
            if(reader.IsStartElement("Element4"))
            {
                if(reader.IsEmptyElement)
                {
                    continue;
                }
                else
                {
                    nameofprefab[4] = reader.ReadString();
                    Instantiate(Resources.Load(nameofprefab[4], typeof(GameObject)), new Vector3(100, 0, 0), Quaternion.identity);
                }
            }
            if(reader.IsStartElement("Element5"))
            {
                if(reader.IsEmptyElement)
                {
                    continue;
                }
                else
                {
                    nameofprefab[5] = reader.ReadString();
                    Instantiate(Resources.Load(nameofprefab[5], typeof(GameObject)), new Vector3(120, 0, 0), Quaternion.identity);
                }
            }
            if(reader.IsStartElement("Element6"))
            {
                if(reader.IsEmptyElement)
                {
                    continue;
                }
                else
                {
                    nameofprefab[6] = reader.ReadString();
                    Instantiate(Resources.Load(nameofprefab[6], typeof(GameObject)), new Vector3(140, 0, 0), Quaternion.identity);
                }
            }
            if(reader.IsStartElement("Element7"))
            {
                if(reader.IsEmptyElement)
                {
                    continue;
                }
                else
                {
                    nameofprefab[7] = reader.ReadString();
                    Instantiate(Resources.Load(nameofprefab[7], typeof(GameObject)), new Vector3(160, 0, 0), Quaternion.identity);
                }
            }
            if(reader.IsStartElement("Element8"))
            {
                if(reader.IsEmptyElement)
                {
                     continue;
                }
                else
                {
                    nameofprefab[8] = reader.ReadString();
                    Instantiate(Resources.Load(nameofprefab[8], typeof(GameObject)), new Vector3(180, 0, 0), Quaternion.identity);
                }
            }
            if(reader.IsStartElement("Element9"))
            {
                if(reader.IsEmptyElement)
                {
                    continue;
                }
                else
                {
                    nameofprefab[9] = reader.ReadString();
                    Instantiate(Resources.Load(nameofprefab[9], typeof(GameObject)), new Vector3(200, 0, 0), Quaternion.identity);
                }
            }
        }
        // Close releases the file handle so CreateAndSave or Delete can use the file afterwards.
        reader.Close();  
    }
    public void Delete()
    {
        // File.Delete does nothing if the file is already missing; after deletion the next Start
        // calls prefab.StartCreating.
        File.Delete(path);
    }

    string getPath()
    {
        // Combine puts the platform's path separator between the persistent data folder and the
        // scene name.
        return Path.Combine(Application.persistentDataPath, fileName);
    }
}
