/*
 * Writes a fixed-name XML file, PlayerRarity, into persistent storage the first time no such file
 * exists, holding one element per entry of the public PlayersID array. Once the file exists, Awake
 * leaves it untouched, so later changes to the array reach the file only through a direct call to
 * Create. That call works only after Awake has set path.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreatePlayersFile : MonoBehaviour
{
    private string path;
    private string fileName;

    /// <summary>
    /// This array must hold at least 39 entries, because Create reads indexes 0 through 38. A
    /// shorter array throws IndexOutOfRangeException partway through, before Save runs, so no file
    /// is written. Entries past index 38 are ignored.
    /// </summary>
    public float[] PlayersID;

    private string getPath()
    {
        // This resolves to persistentDataPath/PlayerRarity, the same name in every scene.
        return Path.Combine(Application.persistentDataPath, fileName);
    }

    private void Awake()
    {

        // fileName must be assigned before getPath runs, because getPath reads it; with the two
        // lines swapped, Path.Combine would receive null and throw.
        fileName = "PlayerRarity";
        path = getPath();

        // Only the file's existence is checked, not its contents, so a file left by an earlier run
        // is kept as is even if its values or element count differ.
        if (!File.Exists(path))
        {
            Create();
        }
    }

    /// <summary>
    /// Builds the whole document in memory and writes it with a single Save at the end. Element
    /// names are 1-based while indexes are 0-based: P1 holds PlayersID[0], P20 holds PlayersID[19]
    /// and P39 holds PlayersID[38]. Values are written with float.ToString, which follows the
    /// current culture, so 1.5 can appear as 1,5 on some systems.
    /// </summary>
    public void Create()
    {
        // The result is an Information root with 39 children in P1 to P39 order; for example, if
        // PlayersID[0] is 3, the first child is <P1>3</P1>.
        XmlDocument doc = new XmlDocument();
        XmlNode rootNode = doc.CreateElement("Information");
        doc.AppendChild(rootNode);

        // categoryNode is reused for every element: each block appends the current node to the
        // root before the variable is pointed at the next new node.
        XmlNode categoryNode = doc.CreateElement("P1");
        categoryNode.InnerText = PlayersID[0].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P2");
        categoryNode.InnerText = PlayersID[1].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P3");
        categoryNode.InnerText = PlayersID[2].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P4");
        categoryNode.InnerText = PlayersID[3].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P5");
        categoryNode.InnerText = PlayersID[4].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P6");
        categoryNode.InnerText = PlayersID[5].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P7");
        categoryNode.InnerText = PlayersID[6].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P8");
        categoryNode.InnerText = PlayersID[7].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P9");
        categoryNode.InnerText = PlayersID[8].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P10");
        categoryNode.InnerText = PlayersID[9].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P11");
        categoryNode.InnerText = PlayersID[10].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P12");
        categoryNode.InnerText = PlayersID[11].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P13");
        categoryNode.InnerText = PlayersID[12].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P14");
        categoryNode.InnerText = PlayersID[13].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P15");
        categoryNode.InnerText = PlayersID[14].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P16");
        categoryNode.InnerText = PlayersID[15].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P17");
        categoryNode.InnerText = PlayersID[16].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P18");
        categoryNode.InnerText = PlayersID[17].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P19");
        categoryNode.InnerText = PlayersID[18].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P20");
        categoryNode.InnerText = PlayersID[19].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P21");
        categoryNode.InnerText = PlayersID[20].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P22");
        categoryNode.InnerText = PlayersID[21].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P23");
        categoryNode.InnerText = PlayersID[22].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P24");
        categoryNode.InnerText = PlayersID[23].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P25");
        categoryNode.InnerText = PlayersID[24].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P26");
        categoryNode.InnerText = PlayersID[25].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P27");
        categoryNode.InnerText = PlayersID[26].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P28");
        categoryNode.InnerText = PlayersID[27].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P29");
        categoryNode.InnerText = PlayersID[28].ToString();
        rootNode.AppendChild(categoryNode);

        // The element count is written out by hand rather than taken from PlayersID.Length, so
        // adding a P40 needs both a new block and a longer array.
        categoryNode = doc.CreateElement("P30");
        categoryNode.InnerText = PlayersID[29].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P31");
        categoryNode.InnerText = PlayersID[30].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P32");
        categoryNode.InnerText = PlayersID[31].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P33");
        categoryNode.InnerText = PlayersID[32].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P34");
        categoryNode.InnerText = PlayersID[33].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P35");
        categoryNode.InnerText = PlayersID[34].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P36");
        categoryNode.InnerText = PlayersID[35].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P37");
        categoryNode.InnerText = PlayersID[36].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P38");
        categoryNode.InnerText = PlayersID[37].ToString();
        rootNode.AppendChild(categoryNode);

        categoryNode = doc.CreateElement("P39");
        categoryNode.InnerText = PlayersID[38].ToString();
        rootNode.AppendChild(categoryNode);
        
        // Save overwrites any existing file at path; if Create runs before Awake, path is still
        // null and the call throws.
        doc.Save(path);

    }

}
