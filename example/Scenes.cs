// The host's scenes: what the engine's scene files would hold. It lays out each scene when it loads, with the
// objects that the scripts find by name or tag, their components and the inspector's values. Art, sounds,
// animations and prefabs are blank placeholders.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Order fixes the build indexes: MainMenu 0, Challenge 1, Level1 to Level50 at 2 to 51 and
    /// Extras 52, 53 names in all. ChallengePanelNumberString.LoadChallenge loads buildIndex + 1
    /// from the menu, so Challenge must stay right after MainMenu.
    /// </summary>
    public static readonly string[] BuildList = new[] { "MainMenu", "Challenge" }
        .Concat(Enumerable.Range(1, 50).Select(i => "Level" + i))
        .Append("Extras")
        .ToArray();

    /// <summary>
    /// Hands the build list and Layout to Engine.Start, with the optional seed passed on unchanged;
    /// Layout is the callback that lays out a scene by its name.
    /// </summary>
    public static void Start(int? seed = null)
    {
        Engine.Start(BuildList, Layout, seed);
    }

    /// <summary>
    /// Picks the layout by scene name; every name other than MainMenu, Challenge and Extras, so
    /// each LevelN, gets the level layout.
    /// </summary>
    static void Layout(Scene scene)
    {
        Engine.Log("loaded " + scene.name);
        if (scene.name == "MainMenu")
        {
            MainMenu();
        }
        else if (scene.name == "Challenge")
        {
            Challenge();
        }
        else if (scene.name == "Extras")
        {
            Extras();
        }
        else
        {
            Level();
        }
    }

    /// <summary>
    /// Makes a named object under parent, or at the root when parent is null, since
    /// parent?.transform is then null. Activity is set here, before any caller adds components, so
    /// components added later go onto an object that is already on or off.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// A tagged object with a Collider, placed at world (x, y, 0); width and height become the x
    /// and y scale, so width 4 and height 1 give a 4-by-1 plane. Position is set after parenting,
    /// so x and y stay world coordinates.
    /// </summary>
    static GameObject Box(string name, string tag, float x, float y, float width, float height, GameObject parent = null)
    {
        GameObject o = Obj(name, parent);
        o.tag = tag;
        o.transform.position = new Vector3(x, y, 0);
        o.transform.localScale = new Vector3(width, height, 1);
        o.AddComponent<Collider>();
        return o;
    }

    /// <summary>
    /// A unit box at the origin handed to Engine.Asset; what Asset returns is the template that the
    /// scripts instantiate.
    /// </summary>
    static GameObject Prefab(string name, string tag)
    {
        return Engine.Asset(Box(name, tag, 0, 0, 1, 1));
    }

    static Text Label(string name, GameObject parent = null, bool active = true)
    {
        return Obj(name, parent, active).AddComponent<Text>();
    }

    static GameObject ButtonObj(string name, GameObject parent = null, bool interactable = true)
    {
        GameObject o = Obj(name, parent);
        o.AddComponent<Button>().interactable = interactable;
        return o;
    }

    /// <summary>
    /// Children named name1 to namecount, off unless active is true; Row("HP", 4, ...) gives HP1 to
    /// HP4.
    /// </summary>
    static GameObject[] Row(string name, int count, GameObject parent, bool active = false)
    {
        return Enumerable.Range(1, count).Select(i => Obj(name + i, parent, active)).ToArray();
    }

    static void MainMenu()
    {
        // Its WhataLevelisLoad field holds the PlayerPrefs key that LoadChallenge writes the
        // challenge number under; here the key is the field's own name.
        ChallengePanelNumberString numbers = Obj("ChallengePanelNumberString").AddComponent<ChallengePanelNumberString>();
        numbers.WhataLevelisLoad = "WhataLevelisLoad";
        numbers.RewardForLevel = 150;
        numbers.Experience = 60f;
        numbers.PrizeLevel = 1;
        numbers.Checkpoint = 3;
        numbers.LastCircle = 6;

        CreatePlayersFile playersFile = Obj("CreatePlayersFile").AddComponent<CreatePlayersFile>();
        // One entry per character, matching the 39 store and menu characters built below; only the
        // first is given a value.
        playersFile.PlayersID = new float[39];
        playersFile.PlayersID[0] = 10;
        CoinController coins = Obj("CoinController").AddComponent<CoinController>();
        EnergyController energy = Obj("EnergyController").AddComponent<EnergyController>();
        // The inspector value that EnergyController.Awake falls back to when no FullEnergy is
        // saved.
        energy.FullEnergy = 30;
        Experience experience = Obj("Experience").AddComponent<Experience>();
        experience.ExperienceForLevel = 100f;

        BackGround background = Obj("BackGround").AddComponent<BackGround>();
        background.BackgroundPanel = Obj("BackgroundPanel");
        background.BackgroundPanel.AddComponent<Image>();
        background.Backgrounds = Enumerable.Range(1, 10).Select(i => new Sprite { name = "Background" + i }).ToArray();
        MainMenuAudio music = Obj("MainMenuAudio").AddComponent<MainMenuAudio>();
        // Seven tracks, Music1 to Music7, children of the audio object, left inactive by Row and
        // each given its own AudioSource.
        music.audio = Row("Music", 7, music.gameObject);
        foreach (GameObject track in music.audio)
        {
            track.AddComponent<AudioSource>();
        }

        MainMenuLevelsController pages = Obj("MainMenuLevelsController").AddComponent<MainMenuLevelsController>();
        pages.ChoosePanel = Obj("ChoosePanel");
        pages.ChoosePanel.AddComponent<Animator>();
        pages.LevelPanel = Obj("LevelPanel");
        pages.LevelPanel.AddComponent<Animator>();
        pages.PanelNumber = Label("PanelNumber");
        // Five page objects under LevelPanel, all inactive from Row; the loop puts ten buttons on
        // each.
        pages.LevelsPanel = Row("LevelsPanel", 5, pages.LevelPanel);
        for (int i = 1; i <= 50; i++)
        {
            // (i - 1) / 10 picks the page: buttons 1 to 10 go to page 0, buttons 11 to 20 to page
            // 1, and button 50 to page 4.
            GameObject button = Obj("LevelButton" + i, pages.LevelsPanel[(i - 1) / 10]);
            LoadLevels level = button.AddComponent<LoadLevels>();
            level.LevelNumber = i;
            // Every button shares the one ChallengePanelNumberString made above, and each gets an
            // active Lock child and an inactive Text child.
            level.CPNS = numbers;
            level.Lock = Obj("Lock", button);
            level.Text = Obj("Text", button, false);
        }

        OpenPrize prize = Obj("GiftPanel").AddComponent<OpenPrize>();
        // The panel's own object; the buttons and the timer below are its children.
        prize.GiftPanel = prize.gameObject;
        prize.Exp = experience;
        prize.CC = coins;
        prize.DailyGiftButtom = ButtonObj("DailyGiftButton", prize.gameObject);
        prize.DailyButtonLock = Obj("DailyButtonLock", prize.gameObject, false);
        prize.DailyTextFree = Obj("DailyTextFree", prize.gameObject);
        prize.DailyTimer = Obj("DailyTimer", prize.gameObject, false);
        prize.DailyTimerText = Label("DailyTimerText", prize.DailyTimer);
        prize.BuyGiftButton = ButtonObj("BuyGiftButton", prize.gameObject);
        prize.RewardVideoGiftButton = ButtonObj("RewardVideoGiftButton", prize.gameObject);
        prize.GiftBoxButtons = Obj("GiftBoxButtons", prize.gameObject);
        // Kept at the root rather than under GiftPanel, and inactive; its Animator and box reward
        // sit on the same object.
        prize.GiftBoxPanel = Obj("GiftBoxPanel", null, false);
        prize.GiftBoxPanel.AddComponent<Animator>();
        GetRewardFromBox box = prize.GiftBoxPanel.AddComponent<GetRewardFromBox>();
        box.CC = coins;
        // GetRewardFromBox adds one to each maximum, so a box gives 100 to 500 coins or 5 to 20
        // gems, both ends included.
        box.MinCoins = 100;
        box.MaxCoins = 500;
        box.MinGems = 5;
        box.MaxGems = 20;

        // Three coin offers paired by index: 10 gems for 1000 coins, 50 for 6000 and 100 for
        // 15000.
        int[] gemPrices = { 10, 50, 100 };
        int[] coinAmounts = { 1000, 6000, 15000 };
        for (int i = 0; i < 3; i++)
        {
            BuyCoins buy = Obj("BuyCoins" + (i + 1)).AddComponent<BuyCoins>();
            buy.CC = coins;
            buy.Price = gemPrices[i];
            buy.AmountToGet = coinAmounts[i];
        }
        // Two objects with the same component on the same controllers: RestoreEnergy at price 10,
        // and IncreaseEnergy at price 50 with an increase of 10.
        RestoreToFullEnergy restore = Obj("RestoreEnergy").AddComponent<RestoreToFullEnergy>();
        restore.CC = coins;
        restore.EC = energy;
        restore.Price = 10;
        RestoreToFullEnergy increase = Obj("IncreaseEnergy").AddComponent<RestoreToFullEnergy>();
        increase.CC = coins;
        increase.EC = energy;
        increase.Price = 50;
        increase.HowMuchToIncrease = 10;

        GameObject store = Obj("Store");
        StoreController shop = store.AddComponent<StoreController>();
        shop.UseButton = Obj("UseButton", store);
        shop.UsedNowButton = Obj("UsedNowButton", store);
        shop.GreenLights = Obj("GreenLights", store);
        shop.BlueLights = Obj("BlueLights", store);
        // The price button and red lights are not StoreController fields; they reach the store
        // only through each RarityController below.
        GameObject priceButton = Obj("PriceButton", store);
        GameObject redLights = Obj("RedLights", store);
        Text price = Label("PriceText", priceButton);
        Label("RarityText", store);
        // P1 to P39 under a StoreCharacters holder, all inactive from Row.
        shop.Players = Row("P", 39, Obj("StoreCharacters", store));
        for (int i = 0; i < 39; i++)
        {
            RarityController rarity = shop.Players[i].AddComponent<RarityController>();
            rarity.totalamount = 10;
            // Integer division makes three price tiers of 13: i from 0 to 12 costs 100, 13 to 25
            // costs 200, and 26 to 38 costs 300.
            rarity.Cost = 100 * (1 + i / 13);
            rarity.PriceButton = priceButton;
            rarity.UseButton = shop.UseButton;
            rarity.UsedNowButton = shop.UsedNowButton;
            rarity.RedLights = redLights;
            rarity.GreenLights = shop.GreenLights;
            rarity.BlueLights = shop.BlueLights;
            rarity.Price = price;
        }
        // Only P1 starts shown.
        shop.Players[0].SetActive(true);

        GameObject menuPlayer = Obj("MenuPlayer");
        WhichPlayerIsActive which = menuPlayer.AddComponent<WhichPlayerIsActive>();
        // A second set of 39 characters, Character1 to Character39, inactive children of
        // MenuPlayer and separate from the store's P1 to P39.
        which.Players = Row("Character", 39, menuPlayer);
        which.SC = shop;
        which.CC = coins;
        // The gift panel gets the whole MenuPlayer, not one of its characters.
        prize.Player = menuPlayer;

        OptionsSettings options = Obj("OptionsPanel").AddComponent<OptionsSettings>();
        // The Animator sits on the panel itself and is assigned to anim directly.
        options.anim = options.gameObject.AddComponent<Animator>();
        options.GreenLights = Obj("SoundGreenLights", options.gameObject);
        options.BlueLights = Obj("SoundBlueLights", options.gameObject);
        options.TurnOnButton = Obj("TurnOnButton", options.gameObject);
        options.TurnOFFButton = Obj("TurnOffButton", options.gameObject);
    }

    // what the challenge and the level scenes share
    sealed class Course
    {
        public GameObject Player, Camera, Centre, Marker, DeathPanel, PausePanel, ButtonPause, CheckpointButton, StartCounting;
        public Text StartCountingText;
        public Transform Level;
        public CameraFollow Follow;
        public GetReward Reward;
    }

    /// <summary>
    /// Builds the parts that both course layouts wire up and returns them in a Course. The player
    /// starts at (0, 5, 0), tagged Player, with a Rigidbody, SphereCollider and AudioSource. The
    /// camera sits 10 units behind it and follows it, and CentreOfCircle, a camera child, starts at
    /// the player's world position. The death panel, pause panel and checkpoint button start
    /// hidden; StartCounting starts shown.
    /// </summary>
    static Course Common()
    {
        Course c = new Course();
        c.Level = Obj("Level").transform;
        // The traps are built and registered as assets before the player and camera exist.
        Obj("TrapPrefab").AddComponent<TrapPrefab>().Traps = Traps();
        GlobalAI ai = Obj("GlobalAI").AddComponent<GlobalAI>();
        ai.MinSpeedPlanes = 2f;
        ai.MaxSpeedPlanes = 5f;
        c.Player = Obj("Player");
        c.Player.tag = "Player";
        c.Player.transform.position = new Vector3(0, 5, 0);
        c.Player.AddComponent<Rigidbody>();
        c.Player.AddComponent<SphereCollider>();
        c.Player.AddComponent<AudioSource>();
        Obj("Skin", c.Player);
        c.Camera = Obj("Main Camera");
        c.Camera.tag = "MainCamera";
        c.Camera.transform.position = new Vector3(0, 5, -10);
        c.Follow = c.Camera.AddComponent<CameraFollow>();
        c.Follow.player = c.Player;
        c.Centre = Obj("CentreOfCircle", c.Camera);
        c.Centre.transform.position = new Vector3(0, 5, 0);
        c.Marker = Obj("CheckpointMarker");
        c.DeathPanel = Obj("DeathPanel", null, false);
        c.PausePanel = Obj("PausePanel", null, false);
        c.ButtonPause = ButtonObj("ButtonPause");
        c.CheckpointButton = ButtonObj("CheckpointButton", null, false);
        c.StartCounting = Obj("StartCounting");
        c.StartCountingText = Label("StartCountingText", c.StartCounting);
        c.Reward = Obj("GetReward").AddComponent<GetReward>();
        return c;
    }

    // TrapPrefab's 15 traps: a plane each, moving, turning or rolling, with the children that the trap scripts find
    static GameObject[] Traps()
    {
        // Index i is trap i + 1: traps 2, 3, 6, 7, 8, 9 and 15 get a MovingPlatform whose target
        // is a child with this name.
        string[] destinations = { null, "2 - MovingDestination", "3 - MovingDeathTwoPlanes", null, null, "6 - MovingDestination", "7 - MovingDestination", "8 - MovingDestination", "9 - MovingDestination", null, null, null, null, null, "15 - MovingDestination" };
        // Trap numbers, not indexes, whose plane is tagged GroundPlane; the other ten planes are
        // tagged Death.
        int[] jelly = { 4, 10, 11, 13, 14 };
        GameObject[] traps = new GameObject[15];
        for (int i = 0; i < 15; i++)
        {
            GameObject trap = Obj("Trap" + (i + 1));
            GameObject plane = Box("Plane", jelly.Contains(i + 1) ? "GroundPlane" : "Death", 0, 0, 4, 1, trap);
            if (destinations[i] != null)
            {
                MovingPlatform moving = plane.AddComponent<MovingPlatform>();
                moving.MovePosition = Obj(destinations[i], trap).transform;
                // Only trap 15's target sits 6 units to the right, and every other target is at
                // its trap's origin; trap 15 is also the only one with DoNotUseAI set.
                moving.MovePosition.localPosition = new Vector3(i == 14 ? 6 : 0, 0, 0);
                moving.DoNotUseAI = i == 14;
            }
            // Indexes 4 and 11, that is traps 5 and 12, turn with Z set to 2.
            if (i == 4 || i == 11)
            {
                plane.AddComponent<Rotate>().Z = 2f;
            }
            // Index 12, trap 13, rolls by a Roll animation at speed 1.5.
            if (i == 12)
            {
                AnimationController roll = plane.AddComponent<AnimationController>();
                roll.anim = plane.AddComponent<Animation>();
                roll.AnimName = "Roll";
                roll.AnimSpeed = 1.5f;
            }
            // Each finished trap is stored as what Engine.Asset returns.
            traps[i] = Engine.Asset(trap);
        }
        return traps;
    }

    // the basic level builder, off until the scene's controller turns it on
    static AICreator Creator(Course c, GameObject ground, GameObject death, GameObject checkpoint, GameObject finish)
    {
        AICreator creator = Obj("AICreator").AddComponent<AICreator>();
        creator.enabled = false;
        creator.Ground = ground;
        creator.Death = death;
        creator.Checkpoint = checkpoint;
        creator.Finish = finish;
        // Pieces it spawns are parented to the course's Level transform.
        creator.Level = c.Level;
        return creator;
    }

    /// <summary>
    /// Lays out the challenge course. Its prefabs carry no saving component, and the checkpoint
    /// prefab is the one without saving. Two builders, AICreator and AICreatorUp, hang off the
    /// LevelController, and both start disabled.
    /// </summary>
    static void Challenge()
    {
        Course c = Common();
        GameObject ground = Prefab("Ground", "GroundPlane");
        ground.AddComponent<RandomTrap>();
        GameObject death = Prefab("Death", "Death");
        GameObject checkpoint = Prefab("CheckpointPlaceWithoutSaving", "Checkpoint");
        checkpoint.AddComponent<ForCheckpoint>();
        GameObject finish = Prefab("Finish", "Finish");

        LevelController levels = Obj("LevelController").AddComponent<LevelController>();
        levels.AiCreator = Creator(c, ground, death, checkpoint, finish);
        // The upward builder shares ground, death, checkpoint, finish and Level with AICreator,
        // and alone gets the ultra-jump prefabs; the landing is tagged GroundPlane.
        levels.AiCreatorUp = Obj("AICreatorUp").AddComponent<AICreatorUp>();
        levels.AiCreatorUp.enabled = false;
        levels.AiCreatorUp.Ground = ground;
        levels.AiCreatorUp.Death = death;
        levels.AiCreatorUp.UltraJump = Prefab("UltraJump", "UltraJump");
        levels.AiCreatorUp.UltraJumpLanding = Prefab("UltraJumpLanding", "GroundPlane");
        levels.AiCreatorUp.Checkpoint = checkpoint;
        levels.AiCreatorUp.Finish = finish;
        levels.AiCreatorUp.Level = c.Level;
        levels.TimerImage = Obj("TimerImage", null, false);

        MenuController menu = Obj("MenuController").AddComponent<MenuController>();
        // The timer starts disabled. It gets its own Text object and shares the course's countdown
        // label, countdown object, pause button and the player's Rigidbody.
        levels.timer = Obj("Timer").AddComponent<Timer>();
        levels.timer.enabled = false;
        levels.timer.countText = Obj("TimerText");
        levels.timer.countText.AddComponent<Text>();
        levels.timer.TimerPanel = Obj("TimerPanel", null, false);
        levels.timer.MC = menu;
        levels.timer.StartCountingText = c.StartCountingText;
        levels.timer.StartCountingObj = c.StartCounting;
        levels.timer.ButtonPause = c.ButtonPause;
        levels.timer.Player = c.Player.GetComponent<Rigidbody>();
        // Common leaves StartCounting shown; the challenge hides it until something turns it on.
        c.StartCounting.SetActive(false);

        menu.Player = c.Player;
        menu.DeathPanel = c.DeathPanel;
        menu.PausePanel = c.PausePanel;
        menu.CentreOfCircle = c.Centre;
        menu.HPpanel = Obj("HPpanel", null, false);
        // Four HP children are set active, but their panel starts inactive, so they are not active
        // in the hierarchy until it is shown.
        menu.HP = Row("HP", 4, menu.HPpanel, true);
        menu.ChkCounter = Label("ChkCounter");
        // Two restart counters: one at the root and one inside the pause panel.
        menu.RestartCounter = new[] { Label("RestartCounter"), Label("RestartCounterPause", c.PausePanel) };
        menu.timer = levels.timer;
        menu.checkpoint = c.Marker;
        menu.CF = c.Follow;
        menu.LC = levels;
        menu.RestartRewardVideo = Obj("RestartRewardVideo", c.DeathPanel, false);
        menu.RestartRewardVideoPause = Obj("RestartRewardVideoPause", c.PausePanel, false);
        menu.CheckpointRewardVideo = Obj("CheckpointRewardVideo", null, false);
        menu.ButtonPause = c.ButtonPause;
        menu.CheckpointButton = c.CheckpointButton;
        menu.AddHealthText = Obj("AddHealthText", null, false);
        menu.AddCheckpointText = Obj("AddCheckpointText", null, false);

        PlayerControl control = c.Player.AddComponent<PlayerControl>();
        control.Player = c.Player.GetComponent<Rigidbody>();
        control.jumpkick = c.Player.GetComponent<AudioSource>();
        control.CF = c.Follow;
        control.MC = menu;
        control.GR = c.Reward;
        control.LC = levels;
        // Finds the Skin child made in Common by name; renaming it there would make this lookup
        // fail.
        SkinController skin = c.Player.transform.Find("Skin").gameObject.AddComponent<SkinController>();
        skin.PC = control;
        skin.Rotate = true;
        skin.RotateSpeed = 5f;

        // An untagged 10-by-10 box with a collider at (0, 30).
        GameObject camStop = Box("CamStop", "Untagged", 0, 30, 10, 10);
        camStop.AddComponent<CamStop>();
    }

    /// <summary>
    /// Lays out a numbered level. Each builder prefab gets its Xml saving component, and a second,
    /// separate set of prefabs goes to XmlLoading, whose ground gets LoadTrap instead of
    /// RandomTrap. Unlike the challenge, there is one builder, shared by CreateFile and the player
    /// control, and the reward is set to 50.
    /// </summary>
    static void Level()
    {
        Course c = Common();
        GameObject ground = Prefab("Ground", "GroundPlane");
        ground.AddComponent<RandomTrap>();
        ground.AddComponent<XmlSavingGround>();
        GameObject death = Prefab("Death", "Death");
        death.AddComponent<XmlSavingDeath>();
        GameObject checkpoint = Prefab("Checkpoint", "Checkpoint");
        checkpoint.AddComponent<XmlSavingCheckpoint>();
        GameObject finish = Prefab("Finish", "Finish");
        finish.AddComponent<XmlSavingFinish>();

        CreateFile file = Obj("CreateFile").AddComponent<CreateFile>();
        file.AIC = Creator(c, ground, death, checkpoint, finish);
        file.loading = Obj("XmlLoading").AddComponent<XmlLoading>();
        // The loader starts disabled, like the builder.
        file.loading.enabled = false;
        file.loading.Level = c.Level;
        file.loading.Ground = Prefab("Ground", "GroundPlane");
        file.loading.Ground.AddComponent<LoadTrap>();
        file.loading.Death = Prefab("Death", "Death");
        file.loading.Checkpoint = Prefab("Checkpoint", "Checkpoint");
        file.loading.Finish = Prefab("Finish", "Finish");

        c.Reward.reward = 50;
        // The pause button starts hidden, and StartCount holds a reference to it.
        c.ButtonPause.SetActive(false);
        LevelsMenuController menu = Obj("LevelsMenuController").AddComponent<LevelsMenuController>();
        menu.Player = c.Player;
        menu.DeathPanel = c.DeathPanel;
        menu.PausePanel = c.PausePanel;
        menu.CentreOfCircle = c.Centre;
        menu.checkpoint = c.Marker;
        menu.CF = c.Follow;
        menu.CheckpointButton = c.CheckpointButton;

        StartCount count = Obj("StartCount").AddComponent<StartCount>();
        count.StartCountingText = c.StartCountingText;
        count.StartCountingObj = c.StartCounting;
        count.ButtonPause = c.ButtonPause;
        count.Player = c.Player.GetComponent<Rigidbody>();

        LevelsPlayerControl control = c.Player.AddComponent<LevelsPlayerControl>();
        control.Player = c.Player.GetComponent<Rigidbody>();
        control.jumpkick = c.Player.GetComponent<AudioSource>();
        control.CF = c.Follow;
        control.MC = menu;
        control.AIC = file.AIC;
        control.GetReward = c.Reward;
        LevelsSkinController skin = c.Player.transform.Find("Skin").gameObject.AddComponent<LevelsSkinController>();
        skin.PC = control;
        skin.Rotate = true;
        skin.RotateSpeed = 5f;
    }

    /// <summary>
    /// Lays out the extras scene: five GroundPlane prefabs registered as resources Prefab1 to
    /// Prefab5, an AIPrefab whose SaveXML points back at it, a saved ground, a loader, a
    /// file-writing test, and three helper objects with rows of inactive children.
    /// </summary>
    static void Extras()
    {
        for (int i = 1; i <= 5; i++)
        {
            Engine.AddResource("Prefab" + i, Prefab("Prefab" + i, "GroundPlane"));
        }
        AIPrefab prefabs = Obj("AIPrefab").AddComponent<AIPrefab>();
        prefabs.From = 1;
        prefabs.To = 6;
        prefabs.sec = 0.1f;
        prefabs.save = Obj("SaveXML").AddComponent<SaveXML>();
        // AIPrefab and SaveXML reference each other.
        prefabs.save.prefab = prefabs;

        // A 16-by-1 ground at (4, -2) with SavingData on it.
        Box("SavedGround", "GroundPlane", 4, -2, 16, 1).AddComponent<SavingData>();
        Obj("LoadingDataLevel").AddComponent<LoadingDataLevel>().Ground = Prefab("Ground", "GroundPlane");
        Obj("TestWrite").AddComponent<TestWrite>().fileName = "Count0";

        ScreenshotController screenshots = Obj("ScreenshotController").AddComponent<ScreenshotController>();
        screenshots.Players = Row("Character", 39, screenshots.gameObject);
        SellPanelController sell = Obj("SellPanelController").AddComponent<SellPanelController>();
        sell.SellSliders = Row("SellSlider", 3, sell.gameObject);
        TestRandomPlayer random = Obj("TestRandomPlayer").AddComponent<TestRandomPlayer>();
        random.Players = Row("Character", 39, random.gameObject);
    }
}
