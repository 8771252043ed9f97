/*
 * Rebuilds a level from an XML file in Application.persistentDataPath named after the active
 * scene, whose root holds numbered entries such as Ground3 plus counter elements such as GroundID.
 * Awake reads the five counters, and Start spawns every Checkpoint and Finish entry. Update then
 * spawns at most one object per counted type each frame, counting each ID down to zero and
 * rescanning the whole file on every call. Each entry's text is split into a position and a scale
 * (ground entries also carry a trap number), and a prefab clone is placed under Level with those
 * values.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Globalization;

//This script is for Loading the saved position of each ground

public class XmlLoading : MonoBehaviour
{
    /// <summary>
    /// Set only in Awake, so no loader can run before Awake has completed.
    /// </summary>
    private string path;
    public string fileName;
    /// <summary>
    /// Shared scratch array that every loader overwrites with the numbers split from the entry it
    /// last parsed.
    /// </summary>
    public string[] values;

    /// <summary>
    /// Counts read from the file in Awake, then used as countdowns by Update; each one names the
    /// next entry to spawn, such as Ground5 while GroundID is 5.
    /// </summary>
    public float GroundID;
    public float DeathID;
    public float MiracleID;
    public float JumpLandingID;
    public float UltraJumpID;

    /// <summary>
    /// Parent for every spawned clone, so the whole rebuilt level sits under one transform.
    /// </summary>
    public Transform Level;

    /// <summary>
    /// Each type below pairs a prefab assigned in the Inspector with scratch position and scale
    /// vectors that each parse overwrites.
    /// </summary>
    public GameObject Ground;
    private GameObject ground;
    private Vector3 GroundPos;
    private Vector3 GroundScale;

    public GameObject Death;
    private GameObject death;
    private Vector3 DeathPos;
    private Vector3 DeathScale;

    public GameObject GroundMiracle;
    private GameObject groundMiracle;
    private Vector3 GroundPosMiracle;
    private Vector3 MiracleScale;

    public GameObject UltraJump;
    private GameObject ultrajump;
    private Vector3 UltraJumpPos;
    private Vector3 UltraJumpScale;

    public GameObject Finish;
    private GameObject finish;
    private Vector3 FinishPos;
    private Vector3 FinishScale;

    public GameObject Checkpoint;
    private GameObject checkpoint;
    private Vector3 CheckpointPos;
    private Vector3 CheckpointScale;

    public GameObject JumpLanding;
    private GameObject jumpLanding;
    private Vector3 JumpLandingPos;
    private Vector3 JumpLandingScale;


    /// <summary>
    /// The counters must be in place before Update first runs, which is why they are read here
    /// rather than in Start.
    /// </summary>
    void Awake()
    {
        //this line is for getting the scene name
        fileName = SceneManager.GetActiveScene().name;
        // getPath reads fileName, so this call has to follow the previous line; each scene
        // therefore gets its own file.
        path = getPath();
        LoadGroundId();
        LoadDeathId();
        LoadMiracleId();
        LoadUltraJumpId();
        LoadJumpLandingId();
    }

    /// <summary>
    /// By the time Start runs, Awake has set path, so these two loaders can read the file; they run
    /// once and have no counter.
    /// </summary>
    private void Start()
    {
        LoadCheckpoint();
        LoadFinish();
    }

    // Update is called once per frame
    void Update()
    {
        
        //this if state is for load the number of ground id if it more than 0
        if(GroundID > 0)
        {
            // With GroundID = 3, frame 1 spawns Ground3, frame 2 spawns Ground2, frame 3 spawns
            // Ground1, and the check then fails at 0; the other types count down in parallel on
            // the same frames.
            Load();          
        }

        if (DeathID > 0)
        {
            LoadDeath();
        }

        if (MiracleID > 0)
        {
            LoadMiracle();
        }

        if (UltraJumpID > 0)
        {
            LoadUltraJump();
        }

        if (JumpLandingID > 0)
        {
            LoadJumpLanding();
        }
    }

    /// <summary>
    /// Scans the entire file for the entry named by the current GroundID, spawns a ground clone for
    /// each match, and then lowers GroundID by one.
    /// </summary>
    public void Load()
    {
        // A new reader opens the file on every call, so each frame with a nonzero counter re-reads
        // the whole file from the start; the file must exist at path.
        XmlTextReader reader = new XmlTextReader(path);
        // With no resolver, no external DTD or entity is fetched while reading.
        reader.XmlResolver = null;
        while (reader.Read())
        {
            // The element name must match exactly, so Ground1 does not match Ground10; a
            // whole-number float such as 3 turns into the text "3". Empty elements are skipped,
            // and the scan does not stop at the first match, so two entries with the same name
            // both spawn.
            if (reader.IsStartElement("Ground" + GroundID) && !reader.IsEmptyElement)
            {
                // Returns the element's text content, for example "1.5,0,2,1,1,1,0".
                var data = reader.ReadString();

                switch (data)
                {
                    // An entry whose text is "notfound" spawns nothing, but its ID is still used
                    // up by the decrement below.
                    case "notfound":
                        break;

                    default:
                        // Splitting on commas, parentheses and spaces, with empty pieces dropped,
                        // accepts both "1.5,0,2,1,1,1,0" and "(1.5, 0, 2)(1, 1, 1)", giving 1.5,
                        // 0, 2 as position and 1, 1, 1 as scale.
                        values = data.Split(new string[] { ",", "(", ")", " " }, StringSplitOptions.RemoveEmptyEntries);

                        GroundPos.x = float.Parse(values[0], CultureInfo.InvariantCulture);
                        GroundPos.y = float.Parse(values[1], CultureInfo.InvariantCulture);
                        GroundPos.z = float.Parse(values[2], CultureInfo.InvariantCulture);
                        GroundScale.x = float.Parse(values[3], CultureInfo.InvariantCulture);
                        GroundScale.y = float.Parse(values[4], CultureInfo.InvariantCulture);
                        GroundScale.z = float.Parse(values[5], CultureInfo.InvariantCulture);

                        // Ground entries need a seventh field; an entry with only six numbers
                        // fails at this index.
                        float TrapNumber = float.Parse(values[6], CultureInfo.InvariantCulture);

                        // Rotation is not stored, so every clone is created with identity
                        // rotation.
                        GameObject spawnCloneGround = Instantiate(Ground, GroundPos, Quaternion.identity);
                        spawnCloneGround.transform.localScale = new Vector3(GroundScale.x, GroundScale.y, GroundScale.z);
                        // Assigning parent keeps the world position, rotation and scale just set,
                        // so Level's own transform does not shift or resize the saved values.
                        spawnCloneGround.transform.parent = Level;
                        // A trap number of 0 leaves the ground without any trap set-up.
                        if (TrapNumber != 0)
                        {
                            // The Ground prefab must carry a LoadTrap component; the number is
                            // handed to it before its ActivatedCoroutine is started.
                            spawnCloneGround.GetComponent<LoadTrap>().random = TrapNumber;
                            spawnCloneGround.GetComponent<LoadTrap>().ActivatedCoroutine();
                        }
                        break;
                }
            }
        }
        // The decrement happens whether or not an entry matched, so a missing ID is skipped
        // silently and the countdown always ends.
        GroundID--;
        reader.Close();
    }

    //Load the death zone
    public void LoadDeath()
    {
        // Same scan as Load but for Death entries: six fields only, with no trap step.
        XmlTextReader reader = new XmlTextReader(path);
        reader.XmlResolver = null;
        while (reader.Read())
        {
            if (reader.IsStartElement("Death" + DeathID) && !reader.IsEmptyElement)
            {
                var data = reader.ReadString();

                switch (data)
                {
                    case "notfound":
                        break;

                    default:
                        values = data.Split(new string[] { ",", "(", ")", " " }, StringSplitOptions.RemoveEmptyEntries);

                        DeathPos.x = float.Parse(values[0], CultureInfo.InvariantCulture);
                        DeathPos.y = float.Parse(values[1], CultureInfo.InvariantCulture);
                        DeathPos.z = float.Parse(values[2], CultureInfo.InvariantCulture);
                        DeathScale.x = float.Parse(values[3], CultureInfo.InvariantCulture);
                        DeathScale.y = float.Parse(values[4], CultureInfo.InvariantCulture);
                        DeathScale.z = float.Parse(values[5], CultureInfo.InvariantCulture);

                        death = Instantiate(Death, DeathPos, Quaternion.identity);
                        death.transform.localScale = new Vector3(DeathScale.x, DeathScale.y, DeathScale.z);
                        death.transform.parent = Level;
                        break;
                }
            }
        }
        // Lowered whether or not a DeathN entry was found.
        DeathID--;
        reader.Close();
    }

    //Load the miracle ground
    public void LoadMiracle()
    {
        // Same scan for Miracle entries, placing GroundMiracle clones.
        XmlTextReader reader = new XmlTextReader(path);
        reader.XmlResolver = null;
        while (reader.Read())
        {
            if (reader.IsStartElement("Miracle" + MiracleID) && !reader.IsEmptyElement)
            {
                var data = reader.ReadString();

                switch (data)
                {
                    case "notfound":
                        break;

                    default:
                        values = data.Split(new string[] { ",", "(", ")", " " }, StringSplitOptions.RemoveEmptyEntries);

                        GroundPosMiracle.x = float.Parse(values[0], CultureInfo.InvariantCulture);
                        GroundPosMiracle.y = float.Parse(values[1], CultureInfo.InvariantCulture);
                        GroundPosMiracle.z = float.Parse(values[2], CultureInfo.InvariantCulture);
                        MiracleScale.x = float.Parse(values[3], CultureInfo.InvariantCulture);
                        MiracleScale.y = float.Parse(values[4], CultureInfo.InvariantCulture);
                        MiracleScale.z = float.Parse(values[5], CultureInfo.InvariantCulture);
                        groundMiracle = Instantiate(GroundMiracle, GroundPosMiracle, Quaternion.identity);
                        groundMiracle.transform.localScale = new Vector3(MiracleScale.x, MiracleScale.y, MiracleScale.z);
                        groundMiracle.transform.parent = Level;
                        break;
                }
            }
        }
        MiracleID--;
        reader.Close();
    }

    //Load the ultrajump platform
    public void LoadUltraJump()
    {
        // Same scan for UltraJump entries, placing UltraJump clones.
        XmlTextReader reader = new XmlTextReader(path);
        reader.XmlResolver = null;
        while (reader.Read())
        {
            if (reader.IsStartElement("UltraJump" + UltraJumpID) && !reader.IsEmptyElement)
            {
                var data = reader.ReadString();

                switch (data)
                {
                    case "notfound":
                        break;

                    default:
                        values = data.Split(new string[] { ",", "(", ")", " " }, StringSplitOptions.RemoveEmptyEntries);

                        UltraJumpPos.x = float.Parse(values[0], CultureInfo.InvariantCulture);
                        UltraJumpPos.y = float.Parse(values[1], CultureInfo.InvariantCulture);
                        UltraJumpPos.z = float.Parse(values[2], CultureInfo.InvariantCulture);
                        UltraJumpScale.x = float.Parse(values[3], CultureInfo.InvariantCulture);
                        UltraJumpScale.y = float.Parse(values[4], CultureInfo.InvariantCulture);
                        UltraJumpScale.z = float.Parse(values[5], CultureInfo.InvariantCulture);
                        ultrajump = Instantiate(UltraJump, UltraJumpPos, Quaternion.identity);
                        ultrajump.transform.localScale = new Vector3(UltraJumpScale.x, UltraJumpScale.y, UltraJumpScale.z);
                        ultrajump.transform.parent = Level;
                        break;
                }
            }
        }
        UltraJumpID--;
        reader.Close();
    }

    //Load the finish
    public void LoadFinish()
    {
        // The name has no number, so every Finish element in the file spawns a clone, and the
        // finish field ends up holding the last one.
        XmlTextReader reader = new XmlTextReader(path);
        reader.XmlResolver = null;
        while (reader.Read())
        {
            if (reader.IsStartElement("Finish") && !reader.IsEmptyElement)
            {
                var data = reader.ReadString();

                switch (data)
                {
                    case "notfound":
                        break;

                    default:
                        values = data.Split(new string[] { ",", "(", ")", " " }, StringSplitOptions.RemoveEmptyEntries);

                        FinishPos.x = float.Parse(values[0], CultureInfo.InvariantCulture);
                        FinishPos.y = float.Parse(values[1], CultureInfo.InvariantCulture);
                        FinishPos.z = float.Parse(values[2], CultureInfo.InvariantCulture);
                        FinishScale.x = float.Parse(values[3], CultureInfo.InvariantCulture);
                        FinishScale.y = float.Parse(values[4], CultureInfo.InvariantCulture);
                        FinishScale.z = float.Parse(values[5], CultureInfo.InvariantCulture);
                        finish = Instantiate(Finish, FinishPos, Quaternion.identity);
                        finish.transform.localScale = new Vector3(FinishScale.x, FinishScale.y, FinishScale.z);
                        finish.transform.parent = Level;

                        break;
                }
            }
        }
        reader.Close();
    }

    //Load the checkpoint
    public void LoadCheckpoint()
    {
        // Like LoadFinish: each Checkpoint element spawns a clone, and checkpoint keeps the last
        // one.
        XmlTextReader reader = new XmlTextReader(path);
        reader.XmlResolver = null;
        while (reader.Read())
        {
            if (reader.IsStartElement("Checkpoint") && !reader.IsEmptyElement)
            {
                var data = reader.ReadString();

                switch (data)
                {
                    case "notfound":
                        break;

                    default:
                        values = data.Split(new string[] { ",", "(", ")", " " }, StringSplitOptions.RemoveEmptyEntries);

                        CheckpointPos.x = float.Parse(values[0], CultureInfo.InvariantCulture);
                        CheckpointPos.y = float.Parse(values[1], CultureInfo.InvariantCulture);
                        CheckpointPos.z = float.Parse(values[2], CultureInfo.InvariantCulture);
                        CheckpointScale.x = float.Parse(values[3], CultureInfo.InvariantCulture);
                        CheckpointScale.y = float.Parse(values[4], CultureInfo.InvariantCulture);
                        CheckpointScale.z = float.Parse(values[5], CultureInfo.InvariantCulture);
                        checkpoint = Instantiate(Checkpoint, CheckpointPos, Quaternion.identity);
                        checkpoint.transform.localScale = new Vector3(CheckpointScale.x, CheckpointScale.y, CheckpointScale.z);
                        checkpoint.transform.parent = Level;
                        break;
                }
            }
        }
        reader.Close();
    }

    //Load the jump landing platform
    public void LoadJumpLanding()
    {
        // Same scan for JumpLanding entries, run from Update while JumpLandingID is above 0.
        XmlTextReader reader = new XmlTextReader(path);
        reader.XmlResolver = null;
        while (reader.Read())
        {
            if (reader.IsStartElement("JumpLanding" + JumpLandingID) && !reader.IsEmptyElement)
            {
                var data = reader.ReadString();

                switch (data)
                {
                    case "notfound":
                        break;

                    default:
                        values = data.Split(new string[] { ",", "(", ")", " " }, StringSplitOptions.RemoveEmptyEntries);

                        JumpLandingPos.x = float.Parse(values[0], CultureInfo.InvariantCulture);
                        JumpLandingPos.y = float.Parse(values[1], CultureInfo.InvariantCulture);
                        JumpLandingPos.z = float.Parse(values[2], CultureInfo.InvariantCulture);
                        JumpLandingScale.x = float.Parse(values[3], CultureInfo.InvariantCulture);
                        JumpLandingScale.y = float.Parse(values[4], CultureInfo.InvariantCulture);
                        JumpLandingScale.z = float.Parse(values[5], CultureInfo.InvariantCulture);
                        jumpLanding = Instantiate(JumpLanding, JumpLandingPos, Quaternion.identity);
                        jumpLanding.transform.localScale = new Vector3(JumpLandingScale.x, JumpLandingScale.y, JumpLandingScale.z);
                        jumpLanding.transform.parent = Level;
                        break;
                }
            }
        }
        JumpLandingID--;
        reader.Close();
    }

    //This is to load the number of objects that have been created
    public void LoadGroundId()
    {
        // Reads the whole file, and if several GroundID elements exist, the last one wins. If none
        // exists, GroundID keeps its Inspector value. The text is parsed with the current culture
        // because no culture is passed.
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

    /// <summary>
    /// Same as LoadGroundId but fills DeathID.
    /// </summary>
    public void LoadDeathId()
    {
        XmlTextReader reader = new XmlTextReader(path);
        reader.XmlResolver = null;
        while (reader.Read())
        {
            if (reader.IsStartElement("DeathID") && !reader.IsEmptyElement)
            {
                var data = reader.ReadString();
                DeathID = float.Parse(data);
            }
        }
        reader.Close();
    }

    /// <summary>
    /// Same as LoadGroundId but fills MiracleID.
    /// </summary>
    public void LoadMiracleId()
    {
        XmlTextReader reader = new XmlTextReader(path);
        reader.XmlResolver = null;
        while (reader.Read())
        {
            if (reader.IsStartElement("MiracleID") && !reader.IsEmptyElement)
            {
                var data = reader.ReadString();
                MiracleID = float.Parse(data);
            }
        }
        reader.Close();
    }

    /// <summary>
    /// Same as LoadGroundId but fills UltraJumpID.
    /// </summary>
    public void LoadUltraJumpId()
    {
        XmlTextReader reader = new XmlTextReader(path);
        reader.XmlResolver = null;
        while (reader.Read())
        {
            if (reader.IsStartElement("UltraJumpID") && !reader.IsEmptyElement)
            {
                var data = reader.ReadString();
                UltraJumpID = float.Parse(data);
            }
        }
        reader.Close();
    }

    /// <summary>
    /// Same as LoadGroundId but fills JumpLandingID.
    /// </summary>
    public void LoadJumpLandingId()
    {
        XmlTextReader reader = new XmlTextReader(path);
        reader.XmlResolver = null;
        while (reader.Read())
        {
            if (reader.IsStartElement("JumpLandingID") && !reader.IsEmptyElement)
            {
                var data = reader.ReadString();
                JumpLandingID = float.Parse(data);
            }
        }
        reader.Close();
    }

    /// <summary>
    /// No extension is added, so the file name is exactly the scene name; the saving components
    /// build the same path, which is how both sides find the same file.
    /// </summary>
    string getPath()
    {
        //this is to get the path of the file
        return Path.Combine(Application.persistentDataPath, fileName);
    }
}
