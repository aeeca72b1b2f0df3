using UnityEngine;
using UnityEngine.UI;
using Com.cyriro.Climbninja;

/// <summary>
/// Scene 3 "Tutorial": the player rig of the game (GameScene.BuildPlayer) on a short tower, and the
/// Tutorial script with its hint overlay. The world canvas is at scale 1 (world = canvas units), as
/// Tutorial places BigShipy 1230 units above the player on a resume. Fixed objects only, no
/// Resources prefabs: two gems (tag "Gem"), three spikes and a big spike wall (tag "Enemy"), the end
/// zone, the switch-direction zone, the "climbed past the gems" zone and the skip-hint zone.
/// Gems, spikes and the end zone start under "Players" (parked above the screen) because Tutorial
/// places them relative to the player's local position, then moves them into the tower.
/// Steps (Tutorial.Shag): intro dim; 1 jump; 2 eight taps; 3 collect both gems; 4 pass the spikes to
/// the end zone; 5 switch direction at the wall; 6 end zone again, then Continue / TutorEnd to Menu.
/// PlayerPrefs "ShagTutor" 3..5 resumes a saved step.
/// </summary>
public static class TutorialScene
{
    // Handles for the host and tests (a button press is a call on these).
    public static Tutorial Tutor;                  // Continue() (continue button), ClosedTutorial() (skip button)
    public static GameObject Continued, Propusk;   // the continue and skip buttons
    public static Text ContinueText, Text1;        // continue button label ("Replay" after climbing past), the hint
    public static PlayerController Player;
    public static GameObject PlayerObj;
    public static Collider2D PlayerCollider;       // zone.SendMessage("OnTriggerEnter2D", PlayerCollider)
    public static Transform Levels, Players;
    public static Collider2D Down;                 // the start ground: Player.SendMessage("OnTriggerEnter2D", Down)
    public static Collider2D[] Gems;               // Player.SendMessage("OnTriggerEnter2D", Gems[i])
    public static Collider2D[] Spikes;             // Player.SendMessage("OnTriggerEnter2D", Spikes[i]) (the last is the wall)
    public static EndTutorialTrigger EndZone;
    public static TutorialPerelezTrigger PerelezZone;
    public static PerelezTutorial SkipZone;
    public static TriggerBUttonSwitchTutorial SwitchZone;
    public static TutorialSwitchContinued SwitchContinued;
    public static GameObject SwitchButton;         // calls Player.SmenaNapravlenija()
    public static GameObject PerelezMessege, EndMessege, TextPropuska;
    public static TutorEnd End;                    // Act() twice: second end animation, then Menu
    public static SoundManager Sounds;
    public static LoadLevel Retry;                 // OpenLevel() on the loss panel: the tutorial again (saved step)

    public static void Build()
    {
        // First, so its Awake writes "SwitchSave" before the controller's Awake reads it.
        var tutorial = Wire.Obj("Tutorial");
        Tutor = tutorial.AddComponent<Tutorial>();
        Tutor.Time1 = 1f; // intro before the first hint, in seconds
        Tutor.Opisaneie = new[]
        {
            "Tap the screen to jump",
            "Well done! Keep tapping to climb higher",
            "Collect both gems",
            "Avoid the spikes",
            "A wall of spikes ahead: head for it and change direction",
            "Press the switch button to change direction",
            "Climb to the finish"
        };
        Tutor.OpisanieRUS = new[]
        {
            "Нажимай на экран, чтобы прыгать",
            "Отлично! Нажимай дальше, чтобы подниматься",
            "Собери оба кристалла",
            "Избегай шипов",
            "Впереди стена шипов: подойди к ней и смени направление",
            "Нажми кнопку смены направления",
            "Поднимись до финиша"
        };

        // The world: the tower the climb moves down, with the start ground.
        var world = Wire.Canvas("CanvasTutorial");
        Levels = GameScene.BuildTower(world, out Down);
        var levels = Levels.gameObject;

        // The UI canvas and the player rig (also makes the SoundManager and UIManager).
        var canvas = Wire.Canvas("Canvas");
        Player = GameScene.BuildPlayer(canvas, Levels);
        PlayerObj = Player.gameObject;
        PlayerCollider = PlayerObj.GetComponent<Collider2D>();
        Players = Player.Players;
        Sounds = Engine.Find("SoundManager").GetComponent<SoundManager>();
        // The switch button shows up at the switch step.
        SwitchButton = Player.OstalosSwitch.transform.parent.gameObject;
        SwitchButton.SetActive(false);

        // A fall or a spike shows the loss panel; its button starts the tutorial again.
        Retry = Player.ButtonNext.AddComponent<LoadLevel>();
        Retry.NameLevel = "Tutorial";
        Retry.Worlds = "OsnLevel";

        Tutor.PlayerControllers = Player;
        Tutor.PlayerTr = PlayerObj.transform;
        Tutor.Playerss = Players.gameObject;
        Tutor.RoditelForGems = Levels;
        Tutor.ButtonSwitch = SwitchButton;

        // Gems: a highlight shown with the dim, and the gem itself under it.
        Gems = new Collider2D[2];
        Tutor.Gem1 = Gem(0, -80f, out Tutor.GemChildr1);
        Tutor.Gem2 = Gem(1, 70f, out Tutor.GemChildr2);

        // Climbing past the gems (step 3) asks for a replay: a zone above gem 2, parked until then.
        var vysota = Wire.Obj("PerelezVysota", Tutor.Gem2);
        vysota.transform.localPosition = new Vector3(-70f, 200f, 0f);
        Tutor.Porazhenie = Wire.Obj("Porazhenie", vysota, null, false);
        Tutor.Porazhenie.transform.localPosition = new Vector3(1000f, 0f, 0f);
        Tutor.Porazhenie.AddComponent<BoxCollider2D>();
        PerelezZone = Tutor.Porazhenie.AddComponent<TutorialPerelezTrigger>();
        PerelezZone.Tutor = Tutor;

        // Spikes: highlight with the spike under it; placed above the player at step 4.
        Spikes = new Collider2D[4];
        Tutor.Ship1 = Ship(0, -100f);
        Tutor.Ship2 = Ship(1, 100f);
        Tutor.Ship3 = Ship(2, 0f);

        // The end zone: first entry starts the switch step, the next one ends the tutorial.
        Tutor.TheEND = Wire.Obj("TheEND", Players.gameObject);
        Tutor.TheEND.transform.localPosition = new Vector3(0f, 1500f, 0f);
        Tutor.TheEND.AddComponent<BoxCollider2D>();
        EndZone = Tutor.TheEND.AddComponent<EndTutorialTrigger>();
        EndZone.Tutor = Tutor;

        // The spike wall on the left, shown at step 5; facing left below it starts the switch.
        Tutor.BigShipy = Wire.Obj("BigShipy", levels, null, false);
        Tutor.BigShipy.transform.localPosition = new Vector3(-80f, 0f, 0f);
        var wall = Wire.Obj("Shipy", Tutor.BigShipy, "Enemy");
        wall.layer = LayerMask.NameToLayer("Enemy");
        wall.AddComponent<Image>();
        Spikes[3] = wall.AddComponent<BoxCollider2D>();
        var switchZone = Wire.Obj("TriggerSwitch", Tutor.BigShipy);
        switchZone.transform.localPosition = new Vector3(80f, -150f, 0f);
        switchZone.AddComponent<BoxCollider2D>();
        SwitchZone = switchZone.AddComponent<TriggerBUttonSwitchTutorial>();

        // Above the whole course: climbing there shows the skip hint.
        var skipZone = Wire.Obj("PerelezTutorial", levels);
        skipZone.transform.localPosition = new Vector3(0f, 2600f, 0f);
        skipZone.AddComponent<BoxCollider2D>();
        SkipZone = skipZone.AddComponent<PerelezTutorial>();

        // The overlay: dim, highlight on the player, the hint panel.
        Tutor.Zatemnenie = Img(canvas, "Zatemnenie", 0f, 0f);
        Tutor.Zatemnenie.color = new Color(0f, 0f, 0f, 0f);
        Tutor.Vydelenie = Img(canvas, "Vydelenie", 0f, -350f);
        var opisanie = Wire.Obj("Opisanie", canvas);
        Tutor.Fon1 = Img(opisanie, "Fon1", 0f, 400f);
        var textCont = Wire.Obj("TextCont", opisanie);
        textCont.AddComponent<RectTransform>().localPosition = new Vector3(0f, 400f, 0f);
        Tutor.TextCont = textCont.transform;
        Text1 = Tutor.Text1 = Txt(textCont, "Text1", "");
        Tutor.Tesxt1 = Text1.gameObject;
        var imgCont = Wire.Obj("ImgCont", opisanie);
        imgCont.AddComponent<RectTransform>().localPosition = new Vector3(0f, 250f, 0f);
        Tutor.ImgCont = imgCont.transform;
        var pustyshka = Img(imgCont, "Pustyshka", 0f, 0f).gameObject;
        var osn = Img(imgCont, "Osn", 0f, 0f).gameObject;
        osn.SetActive(false);

        // The continue button: shown once the dim is in.
        Continued = Tutor.Continued = Wire.Obj("Continued", canvas, null, false);
        Continued.AddComponent<RectTransform>().localPosition = new Vector3(0f, -700f, 0f);
        Continued.AddComponent<Image>();
        Continued.AddComponent<Button>().enabled = false;
        ContinueText = Txt(Continued, "Text", "CONTINUE");
        ContinueText.color = Color.white;

        // "Climbed past" message, Continue then replays.
        var perelezRoditel = Wire.Obj("PerelezRoditel", canvas);
        perelezRoditel.AddComponent<RectTransform>().localPosition = new Vector3(-919f, 0f, 0f);
        Tutor.Perelez = Img(perelezRoditel, "Perelez", 0f, 0f);
        PerelezMessege = Tutor.Perelez.gameObject;
        PerelezMessege.SetActive(false);
        Tutor.Text3 = Txt(PerelezMessege, "Text3", "You climbed past the gems. Let's try again!");
        PerelezZone.PerelezMessege = PerelezMessege;
        PerelezZone.Opisanie = opisanie;
        PerelezZone.ButtonContibue = ContinueText;

        // The final message with its button (TutorEnd).
        Tutor.Fon2 = Img(canvas, "EndEndMesssege", 0f, 0f);
        EndMessege = Tutor.EndEndMesssege = Tutor.Fon2.gameObject;
        EndMessege.SetActive(false);
        var endAnimator = EndMessege.AddComponent<Animator>();
        Tutor.Text2 = Txt(EndMessege, "Text2", "Well done! You are ready to climb.");
        var endButton = Wire.Obj("ButtonTutorEnd", EndMessege);
        endButton.AddComponent<RectTransform>().localPosition = new Vector3(0f, -500f, 0f);
        endButton.AddComponent<Image>();
        endButton.AddComponent<Button>();
        End = endButton.AddComponent<TutorEnd>();
        End._animator = endAnimator;

        // Skip: the button and the hint shown by the skip zone.
        Propusk = Wire.Obj("ButtonPropusk", canvas);
        Propusk.AddComponent<RectTransform>().localPosition = new Vector3(400f, 880f, 0f);
        Propusk.AddComponent<Image>();
        Propusk.AddComponent<Button>();
        Txt(Propusk, "Text", "SKIP").color = Color.white;
        TextPropuska = Txt(canvas, "TextPropuska", "Already know how to climb? Press SKIP").gameObject;
        TextPropuska.transform.localPosition = new Vector3(300f, 780f, 0f);
        TextPropuska.GetComponent<Text>().color = Color.white;
        TextPropuska.SetActive(false);
        SkipZone.TextPropuska = TextPropuska;

        // Switch step: the switch button replaces the continue button, play goes on once the
        // player faces right.
        var switchContinued = Wire.Obj("SwitchContinued", canvas);
        SwitchContinued = switchContinued.AddComponent<TutorialSwitchContinued>();
        SwitchContinued.enabled = false;
        SwitchContinued.Pers = PlayerObj.transform;
        SwitchContinued.Tutor = Tutor;
        SwitchZone.ButtonContinued = Continued;
        SwitchZone.Pustyshka = pustyshka;
        SwitchZone.Osn = osn;
        SwitchZone.ButtonSwitch = SwitchButton;
        SwitchZone.Text = Tutor.TextCont;
        SwitchZone.Tutor = Tutor;
        SwitchZone.Cont = SwitchContinued;
    }

    // A gem of step 3 under "Players": highlight image, and the gem (tag "Gem") the controller picks up.
    private static GameObject Gem(int i, float x, out GameObject gem)
    {
        var holder = Wire.Obj("Gem" + (i + 1), Players.gameObject);
        holder.AddComponent<RectTransform>().localPosition = new Vector3(x, 1500f, 0f);
        holder.AddComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        gem = Wire.Obj("Gem", holder, "Gem");
        gem.AddComponent<RectTransform>();
        var img = gem.AddComponent<Image>();
        gem.AddComponent<Animator>();
        Gems[i] = gem.AddComponent<CircleCollider2D>();
        gem.AddComponent<ActCircleCollider>();
        Txt(gem, "Text", "");
        // The pickup animation fades the gem; this removes it then.
        gem.AddComponent<DestroysGemForTutorials>().Img = img;
        return holder;
    }

    // A spike of step 4 under "Players": highlight image, and the spike (tag "Enemy").
    private static GameObject Ship(int i, float x)
    {
        var holder = Wire.Obj("Ship" + (i + 1), Players.gameObject);
        holder.AddComponent<RectTransform>().localPosition = new Vector3(x, 1500f, 0f);
        holder.AddComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        var ship = Wire.Obj("Ship", holder, "Enemy");
        ship.layer = LayerMask.NameToLayer("Enemy");
        ship.AddComponent<RectTransform>();
        ship.AddComponent<Image>();
        Spikes[i] = ship.AddComponent<BoxCollider2D>();
        return holder;
    }

    // A UI image, see-through until the dim shows it.
    private static Image Img(GameObject parent, string name, float x, float y)
    {
        var go = Wire.Obj(name, parent);
        go.AddComponent<RectTransform>().localPosition = new Vector3(x, y, 0f);
        var img = go.AddComponent<Image>();
        img.color = new Color(1f, 1f, 1f, 0f);
        return img;
    }

    // A UI text, see-through until the dim shows it.
    private static Text Txt(GameObject parent, string name, string text)
    {
        var go = Wire.Obj(name, parent);
        go.AddComponent<RectTransform>();
        var txt = go.AddComponent<Text>();
        txt.text = text;
        txt.color = new Color(1f, 1f, 1f, 0f);
        return txt;
    }
}
