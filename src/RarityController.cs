using UnityEngine;
using System.Xml;
using System.IO;
using UnityEngine.UI;

public class RarityController : MonoBehaviour
{
    public GameObject RarityText; //textобъект на кнопке эпический\легендарный\обычный
    public float unlockedamount;
    public float totalamount;
    string path;
    public string fileName;
    string objname;
    public GameObject PriceButton;
    public GameObject UseButton;
    public GameObject UsedNowButton;

    public GameObject RedLights;
    public GameObject GreenLights;
    public GameObject BlueLights;

    public Text Price;
    public int Cost;
    /// <summary>
    /// The save file lives under persistentDataPath, using the name set in Awake.
    /// </summary>
    string getPath() //получение xml файла
    {
        return Path.Combine(Application.persistentDataPath, fileName); //путь до скина на устройстве
    }
    void Awake()
    {
        // This overrides any file name set in the inspector.
        fileName = "PlayerRarity";
        path = getPath();
        // The object's name is also the name of its element inside Information in the XML file.
        objname = gameObject.name; //имя объекта на кторый вешается скрипт
        Loadunlockedamount();
    }
    // Start is called before the first frame update
    void Start()
    {
        RarityText = GameObject.Find("RarityText");
    }

    // Update is called once per frame
    void Update()
    {
        RarityText.GetComponent<Text>().text = unlockedamount.ToString() + "/" + totalamount.ToString(); //часть счетчика
        if(unlockedamount < totalamount) //если переменная нереализованный скин меньше скина всего 
        {
            PriceButton.SetActive(true); //активация кнопки
            Price.text = Cost.ToString();
            UseButton.SetActive(false);
            UsedNowButton.SetActive(false);
            RedLights.SetActive(true);
            GreenLights.SetActive(false);
            BlueLights.SetActive(false);
        }

        // This is the complement of the check above, so each frame runs exactly one of the two
        // branches.
        if (unlockedamount >= totalamount) //если переменная нереализованные скины >= общее количество скинов
        {
            PriceButton.SetActive(false); //выполняется условие меняется местами кнопки на использоват и использовано сейчас
            RedLights.SetActive(false);
            UseButton.SetActive(true);
        }

    }
    public void Loadunlockedamount() //метод получение данных из хмл
    {
        // Every element named after this object is read, and the last non-empty one wins. Empty
        // elements leave unlockedamount unchanged.
        XmlTextReader reader = new XmlTextReader(path);
        // With no resolver, nothing the file references from outside is fetched.
        reader.XmlResolver = null;
        while (reader.Read())
        {
            if (reader.IsStartElement(objname))
            {
                if (reader.IsEmptyElement)
                {
                    continue;
                }
                else
                {
                    string e = reader.ReadString();
                    unlockedamount = float.Parse(e);
                }

            }
        }
        reader.Close();
    }
    public void PlayerWasPurchased() //метод изменения переменной в хмл файле переменной unlockedamount на totalamount
    {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.Load(path);
        // The element must already exist under Information. Otherwise SelectSingleNode returns
        // null and setting InnerText throws.
        doc.SelectSingleNode("Information/" + objname).InnerText = totalamount.ToString();
        doc.Save(path);
        // Now unlockedamount equals totalamount, so Update takes the unlocked branch from the next
        // frame on.
        unlockedamount = totalamount;
        RarityText.GetComponent<Text>().text = unlockedamount.ToString() + "/" + totalamount.ToString();
        UsedNowButton.SetActive(true);
    }
}
