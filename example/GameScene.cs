using UnityEngine;
using UnityEngine.UI;
using Com.cyriro.Climbninja;

/// <summary>
/// Scene 2 "Game": the endless climb (OsnLevel) and the world levels (AsianClassicLoad, NewEuropeLoad,
/// AmericanGoldLoad). The world is a world-space canvas at scale 0.01 (1 world unit = 100 canvas units):
/// the tower "Levels" with the floors under "RoditelFloor" moves down as the player climbs, the
/// "Players" group moves when the player falls. The UI is a screen canvas (1080 x 1920).
/// Start it with PlayerPrefs "OsnLevel" = 1 (set by the menu) or one world flag: the floor generator
/// places world items when OsnLevel is not 1.
/// </summary>
public static class GameScene
{
    // Handles for the host and tests (a button press is a call on these).
    public static PlayerController Player;
    public static GameObject PlayerObj;
    public static Collider2D PlayerCollider;      // the "Player" contact: trigger.SendMessage("OnTriggerEnter2D", PlayerCollider)
    public static CameraFollow Camera;
    public static Transform Levels, RoditelFloor, Players;
    public static GameObject FirstFloor;
    public static Collider2D Down;                // the start ground (name "Down"): Player.SendMessage("OnTriggerEnter2D", Down)
    public static DestroyDownFloor DestroyDown;   // below the player: its gameObject.SendMessage("OnTriggerEnter2D", a floor's "Destroys" collider)
    public static Text ScoreText, BestFloorText, GemText, LivesText, SwitchText;
    public static Text[] NeedTexts;
    public static GameObject LosePanel, GameOver, LifeForVideo, Pause, MessegeNoASD, Victory, WorldsGO, SwitchButton;
    public static ShowZhizni Lives;
    public static HideSwitch HideSwitchButton;
    public static UIManager UI;
    public static SoundManager Sounds;
    public static AnalyticsTimeForLevels TimeLevels;
    public static LoadLevel Next, Menu;
    public static DobZhizniInGame LifeButton;
    public static PokazRelkamyZaZhiznButtonActication VideoButton;
    public static GameObject ButtonPlay;
    public static BuyNoADS NoAdsButton, NoAdsYes;
    public static PokazReklamyPriOtkazeOtPokupkiPRO NoAdsNo;
    public static GameObject Music, ScriptShop, Shop, FonShop;
    public static CompleteProject.Purchaser20 Purchaser;
    public static FindShopScript ShopButtons;
    public static AnalyticsShop ShopAnalytics;
    public static VyborNinja[] Ninja;
    public static PometkaVybrPersWorlds PometkaWorlds;
    public static VybrannyiPersWorlds VybrannyiPers;

    public static void Build()
    {
        Music = Wire.Music();

        // The shop object of this scene (FindShopScript, BuyNoADS, AnalyticsShop find it by tag).
        ScriptShop = Wire.Obj("ScriptShop", null, "ScriptShop");
        Purchaser = ScriptShop.AddComponent<CompleteProject.Purchaser20>();

        TimeLevels = Wire.Obj("TimeLevels", null, "TimeLevels").AddComponent<AnalyticsTimeForLevels>();

        // Background sprite and skybox by the loaded world.
        var fon = Wire.Obj("Fon");
        fon.AddComponent<SpriteRenderer>();
        var fonInGame = fon.AddComponent<FonInGame>();
        fonInGame.FonOsn = new Sprite { name = "FonOsn" };
        fonInGame.FonAsian = new Sprite { name = "FonAsian" };
        fonInGame.FonEurope = new Sprite { name = "FonEurope" };
        fonInGame.FonAmerican = new Sprite { name = "FonAmerican" };
        var smenaFona = fon.AddComponent<SmenaFona>();
        smenaFona.Asia = new Material { name = "SkyAsia" };
        smenaFona.Europe = new Material { name = "SkyEurope" };
        smenaFona.America = new Material { name = "SkyAmerica" };
        smenaFona.Other = new Material { name = "SkyOther" };

        // The world: tower with the floors, the start ground.
        var world = Wire.Canvas("CanvasGame");
        world.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
        Levels = BuildTower(world, out Down);
        var roditel = Wire.Obj("RoditelFloor", Levels.gameObject, "RoditelFloor");
        roditel.AddComponent<RectTransform>();
        RoditelFloor = roditel.transform;

        // The UI canvas and the player rig.
        var canvas = Wire.Canvas("Canvas");
        Player = BuildPlayer(canvas, Levels);
        PlayerObj = Player.gameObject;
        PlayerCollider = PlayerObj.GetComponent<Collider2D>();
        Players = Player.Players;
        UI = Engine.Find("UIManager").GetComponent<UIManager>();
        Sounds = Engine.Find("SoundManager").GetComponent<SoundManager>();
        ScoreText = Player.ScoreLevel;
        GemText = Player.GemText;
        SwitchText = Player.OstalosSwitch;
        NeedTexts = new[] { Player.NeedText1, Player.NeedText2, Player.NeedText3, Player.NeedText4 };
        LosePanel = Player._animator.gameObject;
        GameOver = Player.GameOver;
        LifeForVideo = Player.PokazReklZaZhizn;
        Pause = Player.Pause;
        MessegeNoASD = Player.MessegeNoASD;
        Victory = Player.PobedaWorlds;
        WorldsGO = Player.WorldsGO;
        SwitchButton = SwitchText.transform.parent.gameObject;

        // The first floor, from the same prefab the floor triggers spawn (after the rig, so the
        // controller's Awake resets the floor counters before the floor generates).
        FirstFloor = Object.Instantiate(Resources.Load("MyPrefabFloor/Floor", typeof(GameObject))) as GameObject;
        FirstFloor.transform.SetParent(RoditelFloor);
        FirstFloor.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        FirstFloor.transform.localPosition = new Vector2(0f, 0f);

        // Floors that pass this trigger (two floors below the player) are removed.
        var destroyDown = Wire.Obj("DestroyDownFloor", Players.gameObject);
        destroyDown.transform.localPosition = new Vector3(0f, -1900f, 0f);
        destroyDown.AddComponent<BoxCollider2D>();
        DestroyDown = destroyDown.AddComponent<DestroyDownFloor>();

        var camera = Wire.Obj("Main Camera");
        camera.transform.position = new Vector3(0f, -0.5f, -10f); // 3 units above the player, as it follows
        Camera = camera.AddComponent<CameraFollow>();
        Camera.y = -10f; // the height followed so far: below the player, so the camera follows from the first rise
        Camera.target = PlayerObj.transform;
        Camera.smoothTime = 0.45f;

        // Lives shown (copied from the chosen character's "Zhizni" at start).
        var zhizni = Wire.Obj("Zhizni", canvas);
        zhizni.transform.localPosition = new Vector3(-420f, 860f, 0f);
        LivesText = Wire.Obj("Text", zhizni).AddComponent<Text>();
        Lives = zhizni.AddComponent<ShowZhizni>();
        Lives.txt = LivesText;

        // Gem counter refreshed every frame.
        var gems = Player.Gem.AddComponent<Gems>();
        gems.txt = GemText;
        gems.two = true;

        // Best floor on the game-over panel (read when the panel opens).
        BestFloorText = Wire.Obj("BestFloor", GameOver).AddComponent<Text>();
        BestFloorText.gameObject.AddComponent<BestScore>();

        // The switch button goes where the player placed it; hidden once the loss screen runs.
        SwitchButton.AddComponent<SwitchPos>();
        HideSwitchButton = canvas.AddComponent<HideSwitch>();
        HideSwitchButton._animator = Player._animator;
        HideSwitchButton.Switch = SwitchButton;

        // The retry / next level button and the menu button on the loss / victory panel.
        string rezhim = PlayerPrefs.GetInt("AsianClassicLoad") == 1 ? "AsianClassicLoad"
            : PlayerPrefs.GetInt("NewEuropeLoad") == 1 ? "NewEuropeLoad"
            : PlayerPrefs.GetInt("AmericanGoldLoad") == 1 ? "AmericanGoldLoad" : "OsnLevel";
        Next = Player.ButtonNext.AddComponent<LoadLevel>();
        Next.NameLevel = "Game";
        Next.Worlds = rezhim; // the world loaded now, so its next level (or a retry)
        Next.WorldsLevels = rezhim != "OsnLevel";
        Menu = Wire.Obj("ButtonMenu", LosePanel).AddComponent<LoadLevel>();
        Menu.NameLevel = "Menu";
        Menu.Worlds = "OsnLevel";

        // Ads: a life for a video during play, the banner, ad removal offer after losses.
        var videoButton = Wire.Obj("ZhiznZaVideo", canvas);
        videoButton.transform.localPosition = new Vector3(420f, 860f, 0f);
        videoButton.AddComponent<Image>();
        videoButton.AddComponent<Button>().enabled = false;
        VideoButton = videoButton.AddComponent<PokazRelkamyZaZhiznButtonActication>();
        var lifeButton = Wire.Obj("DobZhizni", canvas);
        lifeButton.transform.localPosition = new Vector3(420f, 740f, 0f);
        lifeButton.AddComponent<Image>();
        lifeButton.AddComponent<Button>().enabled = false; // on once a video is loaded
        LifeButton = lifeButton.AddComponent<DobZhizniInGame>();
        LifeButton.PlayerContr = Player;
        LifeButton.MessegeZhiznZaReklamu = Wire.Obj("MessegeZhiznZaReklamu", canvas, null, false);
        LifeButton.MessegeOneRazZaIgru = Wire.Obj("MessegeOneRazZaIgru", canvas, null, false);
        LifeButton.MessegeNoLoadReklama = Wire.Obj("MessegeNoLoadReklama", canvas, null, false);
        ButtonPlay = Wire.Obj("ButtonPlay", canvas, null, false); // calls Player.MyPause()
        LifeButton.ButtonPlay = ButtonPlay;
        LifeButton.spr = new Sprite { name = "ZhiznVideoOff" };
        LifeButton.spr2 = new Sprite { name = "ZhiznVideoOn" };
        LifeButton.PokRekAct = VideoButton;
        VideoButton.PlayerContr = Player;
        VideoButton.Pause = Pause;
        VideoButton.DZG = LifeButton;
        Wire.Obj("BanerDown").AddComponent<BanerDown>();

        var noAds = Wire.Obj("NoADS", canvas);
        noAds.AddComponent<NoAdsButtonInGame>();
        NoAdsButton = noAds.AddComponent<BuyNoADS>(); // Open()
        NoAdsButton.GO = MessegeNoASD;
        NoAdsYes = Wire.Obj("Yes", MessegeNoASD).AddComponent<BuyNoADS>(); // Buy()
        NoAdsYes.GO = MessegeNoASD;
        NoAdsYes.Restore = Wire.Obj("Restore", MessegeNoASD);
        NoAdsButton.Restore = NoAdsYes.Restore;
        NoAdsNo = Wire.Obj("No", MessegeNoASD).AddComponent<PokazReklamyPriOtkazeOtPokupkiPRO>();
        NoAdsNo.GOOtkl = MessegeNoASD;

        // The world shop: characters chosen inside a world (only the unlocked ones), gem packs and
        // switches, in the Menu's carousel. Opening it calls PometkaWorlds.Smena() (marks the
        // characters as picked inside a world) and shows Shop.
        Shop = Wire.Obj("Shop", canvas, null, false);
        FonShop = Wire.Obj("FonShop", Shop);
        FonShop.AddComponent<Animator>();
        var click = Wire.Obj("Click", Shop).AddComponent<AudioSource>();
        click.clip = new AudioClip { name = "Click", length = 0.2f };
        var chosenIcon = Wire.Obj("VybrannyiPers", canvas).AddComponent<Image>();
        var ninjaSprites = new Sprite[5];
        int[] extraLives = { 0, 1, 1, 1, 2 }; // extra lives the characters bring (as in the menu)
        for (int i = 0; i < 5; i++)
            ninjaSprites[i] = new Sprite { name = "Ninja" + (i + 1) };
        var scroll = Wire.Obj("Scroll", Wire.Obj("SelectNinja", FonShop));
        Ninja = MenuScene.Characters(scroll, ninjaSprites, extraLives, new[] { chosenIcon }, Shop, FonShop, click);
        foreach (var n in Ninja)
            n.InGame = true;
        PometkaWorlds = Shop.AddComponent<PometkaVybrPersWorlds>();
        PometkaWorlds.VybNinja = Ninja;
        PometkaWorlds.truuu = true;
        VybrannyiPers = canvas.AddComponent<VybrannyiPersWorlds>();
        VybrannyiPers.Img = new[] { chosenIcon };
        VybrannyiPers.SprVybrPers = ninjaSprites;

        var gemShop = Wire.Obj("ShopGems", FonShop);
        var scrollSwitch = Wire.Obj("ScrollSwitch", Wire.Obj("BuySwitch", FonShop, null, false));
        Purchaser.Scroll = MenuScene.Carousel(Wire.Obj("Magazine", canvas), Ninja, Wire.Obj("ScrollShop", gemShop), scrollSwitch);
        ShopButtons = gemShop.AddComponent<FindShopScript>();
        ShopButtons.Aud = click;
        ShopButtons.MessegeRestore = Wire.Obj("MessegeRestore", gemShop, null, false);
        ShopAnalytics = gemShop.AddComponent<AnalyticsShop>();
        ShopAnalytics.NameShop = "ShopInGame";

        // Effect sources follow the effects volume.
        var volume = canvas.AddComponent<VolumeInGameLevel>();
        volume.Aud = new[] { Player.AudSmenaGO, LosePanel.GetComponent<AudioSource>(), click };
    }

    /// <summary>The tower the climb moves down (Levels), with the start ground "Down" at its foot.</summary>
    public static Transform BuildTower(GameObject world, out Collider2D down)
    {
        var levels = Wire.Obj("Levels", world);
        levels.AddComponent<RectTransform>();
        var ground = Wire.Obj("Down", levels);
        ground.transform.localPosition = new Vector3(0f, -420f, 0f);
        down = ground.AddComponent<BoxCollider2D>();
        return levels.transform;
    }

    /// <summary>
    /// Builds the player rig: PlayerController and everything it dereferences.
    /// canvas: the UI canvas; gets the run's texts and panels (gems, switch button, world targets,
    ///   loss panel with _animator/OtklSound, GameOver, life-for-video offer, pause, ad-removal
    ///   message, victory texts) and the effect sources.
    /// levels: the tower the climb moves down (floors live under it); its parent holds the new
    ///   "Players" group (with the tagged "Player" and its ten characters p1..p10), and it gets the
    ///   trail balls.
    /// Also makes the SoundManager, the UIManager and the "SsylkiForWorlds" icon links (scene root).
    /// Not made here: "Music", "TimeLevels", "ScriptShop" and the floors.
    /// Returns the controller; the rest is reachable through its public fields.
    /// </summary>
    public static PlayerController BuildPlayer(GameObject canvas, Transform levels)
    {
        // The group that falls, and the player in it (moves sideways between the walls).
        var players = Wire.Obj("Players", levels.parent.gameObject);
        players.AddComponent<RectTransform>();
        var go = Wire.Obj("Player", players, "Player");
        go.AddComponent<RectTransform>();
        go.transform.localPosition = new Vector3(0f, -350f, 0f); // at the foot of the floor at y 0
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<AudioSource>();
        go.AddComponent<Animator>();
        var pc = go.AddComponent<PlayerController>();
        pc.Players = players.transform;
        pc.GOTr = go.transform;
        pc.Levels = levels;

        // The characters: only the chosen one (BirdType 1..10) is switched on.
        var birds = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            birds[i] = Wire.Obj("p" + (i + 1), go, null, false);
            birds[i].AddComponent<Image>();
        }
        Wire.Set(pc, "m_birdObjs", birds);

        // Trail balls left behind the player, coloured per character.
        var shariki = Wire.Obj("Shariki", levels.gameObject);
        pc.Shariki = new GameObject[10];
        pc.ColorForShariki = new Color32[10];
        for (int i = 0; i < 10; i++)
        {
            var s = Wire.Obj("Sharik", shariki);
            s.AddComponent<RectTransform>();
            s.AddComponent<Image>().enabled = false;
            s.AddComponent<Animator>().enabled = false;
            pc.Shariki[i] = s;
            pc.ColorForShariki[i] = new Color32((byte)(255 - 20 * i), (byte)(60 + 15 * i), (byte)(25 * i), 255);
        }

        // Climb numbers (canvas units per frame at 60 fps): a tap lifts by m_forceJump over TimeJump,
        // the fall speeds up by 5 per second; falling MaxVysota below the start ends the run.
        pc.SpeedJump = 0.2f;
        pc.SpeedDown = 3f;
        pc.TimeJump = 0.3f;
        pc.SpeedMove = -4f;
        pc.MaxVysota = 600f;
        pc.TimeRespaunSharik = 0.1f;
        Wire.Set(pc, "m_forceJump", 100f);
        pc.GemZaSwitch = 50;
        pc.NumberLevelsAsia = 17;     // the index of each world's last level (the last entry of OneZapusk's tables):
        pc.NumberLevelsEurope = 20;   // winning it leaves no next level
        pc.NumberLevelsAmerican = 39;

        // Sounds.
        pc.SwitchSound = new AudioClip { name = "SwitchSound", length = 0.3f };
        pc.SoundWin = new AudioClip { name = "SoundWin", length = 2f };
        pc.SoundLose = new AudioClip { name = "SoundLose", length = 2f };
        pc.SoundGem = new AudioClip { name = "SoundGem", length = 0.3f };
        pc.SoundSerdce = new AudioClip { name = "SoundSerdce", length = 0.3f };
        var zvuki = Wire.Obj("Zvuki", canvas);
        pc.AudWinLose = Wire.Obj("AudWinLose", zvuki).AddComponent<AudioSource>();
        pc.AudSwitch = Wire.Obj("AudSwitch", zvuki).AddComponent<AudioSource>();
        pc.AudSwitch.clip = pc.SwitchSound;
        pc.AudSmenaGO = Wire.Obj("AudSmenaGO", zvuki).AddComponent<AudioSource>();
        pc.AudSmenaGO.clip = new AudioClip { name = "SmenaGO", length = 0.5f };

        var sm = Wire.Obj("SoundManager");
        sm.AddComponent<AudioSource>();
        sm.AddComponent<SoundManager>().m_clips = new[]
        {
            new AudioClip { name = Constants.BUTTON_SOUND, length = 0.2f },
            new AudioClip { name = Constants.GEM_SOUND, length = 0.3f },
            new AudioClip { name = Constants.BIRD_SOUND, length = 1f },
            new AudioClip { name = Constants.DIE_SOUND, length = 1f }
        };
        var ui = Wire.Obj("UIManager").AddComponent<UIManager>();
        ui.m_player = pc;
        ui.m_waitTime = 1f;

        // Gems, the run's points, the switch button.
        pc.Gem = Wire.Obj("Gem", canvas);
        pc.Gem.transform.localPosition = new Vector3(400f, 860f, 0f);
        pc.GemText = Wire.Obj("GemText", pc.Gem).AddComponent<Text>();
        pc.TextSfery = pc.GemText;
        pc.GemPoints = Wire.Obj("GemPoints", canvas);
        var sw = Wire.Obj("ButtonSwitch", canvas); // calls pc.SmenaNapravlenija()
        sw.AddComponent<Image>();
        pc.OstalosSwitch = Wire.Obj("OstalosSwitch", sw).AddComponent<Text>();
        pc.ImgSferyNoSwitch = Wire.Obj("ImgSferyNoSwitch", sw, null, false);

        // World targets: four icons (animated on completion) with their counters.
        pc.WorldsGO = Wire.Obj("WorldsGO", canvas, null, false);
        pc.WorldsGOs = pc.WorldsGO;
        var icons = new Image[4];
        var anims = new Animator[4];
        var needs = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            var icon = Wire.Obj("IconWorld" + (i + 1), pc.WorldsGO);
            icon.transform.localPosition = new Vector3(-300f + 200f * i, 700f, 0f);
            icons[i] = icon.AddComponent<Image>();
            anims[i] = icon.AddComponent<Animator>();
            needs[i] = Wire.Obj("Need", icon).AddComponent<Text>();
        }
        pc.ImgSobrWorldOne = anims[0];
        pc.ImgSobrWorldTwo = anims[1];
        pc.ImgSobrWorldThree = anims[2];
        pc.ImgSobrWorldFour = anims[3];
        pc.NeedText1 = needs[0];
        pc.NeedText2 = needs[1];
        pc.NeedText3 = needs[2];
        pc.NeedText4 = needs[3];
        // The floor generator finds the icons through this (always active) object.
        Wire.Obj("SsylkiForWorlds", null, "SsylkiForWorlds").AddComponent<SsylkiNaGOForWorlds>().Img = icons;
        // A completed target turns the rest of its kind into this bomb.
        pc.BombochkaBlack = Resources.Load("Worlds/Bomba") as GameObject;

        // The loss / victory panel: shown by enabling its animator; OtklSound then silences the
        // game sounds after 2 s.
        var lose = Wire.Obj("PanelLose", canvas);
        pc._animator = lose.AddComponent<Animator>();
        lose.AddComponent<AudioSource>().clip = new AudioClip { name = "Fanfary", length = 2f };
        var otkl = lose.AddComponent<OtklSound>();
        otkl.enabled = false;
        otkl.x = 2f;
        otkl.Zvuk = zvuki;
        otkl.Animka = Wire.Obj("Buttons", lose).AddComponent<Animator>();
        pc.ScoreLevel = Wire.Obj("ScoreLevel", lose).AddComponent<Text>();
        pc.TextVictory = Wire.Obj("TextVictory", lose).AddComponent<Text>();
        pc.Attention = Wire.Obj("Attention", lose);
        pc.Attention.AddComponent<Image>();
        pc.VictoryAttention = new Sprite { name = "VictoryAttention" };
        pc.ButtonNext = Wire.Obj("ButtonNext", lose);
        pc.ButNextLevel = pc.ButtonNext.AddComponent<Image>();
        pc.ButNextLevel.sprite = new Sprite { name = "ButtonRetry" };
        Wire.Obj("Text", pc.ButtonNext).AddComponent<Text>();
        pc.ButtonNextIfVictory = new Sprite { name = "ButtonNextLevel" };
        pc.PobedaWorlds = Wire.Obj("PobedaWorlds", lose, null, false);
        pc.NagradaWorlds = Wire.Obj("NagradaWorlds", lose, null, false);
        pc.NagradaWorlds.AddComponent<Text>();
        pc.GameOver = Wire.Obj("GameOver", canvas, null, false);

        // Offers, pause and the ad removal message.
        pc.PokazReklZaZhizn = Wire.Obj("PokazReklZaZhizn", canvas, null, false); // ZhiznZaReklamu() / NoZhiznZaReklamu()
        pc._animatorZhizniZaVideo = Wire.Obj("ZhizniZaVideo", canvas).AddComponent<Animator>();
        pc.Pause = Wire.Obj("Pause", canvas, null, false); // MyPause() resumes
        pc.MessegeNoASD = Wire.Obj("MessegeNoASD", canvas, null, false);
        return pc;
    }
}
