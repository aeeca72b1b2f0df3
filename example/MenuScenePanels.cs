/*
 * Builds the menu's options, language, account, switch-placement, rating, more-games and video
 * panels in code under the given canvas. BuildPanels creates named objects with Wire.Obj, adds
 * each panel's scripts, fills their fields, and keeps every script in a static field. It also
 * finds objects the first half of the menu made, such as the click sound and the shop messages, by
 * name through Engine.Find, so it must run after them. Texts made with Wire.Lang along the way are
 * gathered in Texts, and that array is handed to the language script at the end.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Menu scene, second half: language, account, sound, switch placement, rating prompt, options and
/// more-games panels, menu analytics and the streamed video.
/// </summary>
public static partial class MenuScene
{
    // Language
    public static VyborJazyka Vybor;
    /// <summary>
    /// Holds SelectedLangToZastavka. It is linked to Vybor and gets the Texts array when
    /// BuildPanels ends.
    /// </summary>
    public static SelectedLangToZastavka SelectedLang;
    /// <summary>
    /// The eight LanguageText components built in BuildPanels, in the order listed at its end.
    /// SelectedLang.Lan gets this same array.
    /// </summary>
    public static LanguageText[] Texts;

    // Account
    public static LoginUser Login;

    // Sound
    public static GameObject Music;
    /// <summary>
    /// VolumeOpt and VolumeOptions are both on the "Sound" object. They are given the same sliders,
    /// mute buttons and sprites.
    /// </summary>
    public static VolumeOpt Volume;
    public static VolumeOptions VolumeOptions;

    // Switch placement
    public static GameObject OknoSmeny;
    /// <summary>
    /// Gets the ButtonSwitch RectTransform and its own window, OknoSmeny.
    /// </summary>
    public static RaspolozhenieButtonSwitch Raspolozhenie;

    // Rating prompt
    public static Ocenka Ocenka;

    // Panels
    public static ButtonOptions Options;
    public static OtherGames MoreGames;
    public static SmenaIkonkiMoreGames MoreGamesIcon;
    /// <summary>
    /// Sits on the rotating icon next to MoreGamesIcon. It gets one link for Android and one for
    /// iOS.
    /// </summary>
    public static OpenURLNew MoreGamesLink;

    // Analytics
    public static AnalyticsButtonMenu AnalyticsOptions;
    /// <summary>
    /// There are three AnalyticsButtonMenu instances, told apart only by NameButton: "Options",
    /// "MoreGames" and "Account".
    /// </summary>
    public static AnalyticsButtonMenu AnalyticsMoreGames;
    public static AnalyticsButtonMenu AnalyticsAccount;

    // Streamed video
    public static GameObject VideoOkno;
    public static StreamVideo Video;

    /// <summary>
    /// Takes the canvas that every top-level panel is parented to. Engine.Find gives null for a
    /// name no live object has. A GetComponent or AddComponent on that null throws, so ZvukClick,
    /// MessegeBuy, NoGems and MessegeRestore must already exist.
    /// </summary>
    static void BuildPanels(GameObject canvas)
    {
        Music = Wire.Music();

        // The menu's effects source (the button click, from the first half) follows the effect slider.
        var zvuk = Engine.Find("ZvukClick").GetComponent<AudioSource>();

        // Timed messages of the shops (first half) hide themselves.
        Engine.Find("MessegeBuy").AddComponent<TimerDisabled>()._time = 2f;
        // The first two shop messages hide after 2 seconds. MessegeRestore stays for 3.
        Engine.Find("NoGems").AddComponent<TimerDisabled>()._time = 2f;
        Engine.Find("MessegeRestore").AddComponent<TimerDisabled>()._time = 3f;

        // Options button and its animated panel.
        var optionsButton = Wire.Obj("ButtonOptions", canvas);
        Options = optionsButton.AddComponent<ButtonOptions>();
        // NameButton is the label this button reports under. The other two instances use
        // "MoreGames" and "Account".
        AnalyticsOptions = optionsButton.AddComponent<AnalyticsButtonMenu>();
        AnalyticsOptions.NameButton = "Options";
        // Wire.Lang takes the English text first and the Russian second. It returns the
        // LanguageText that is later put in Texts.
        var textOptionsButton = Wire.Lang(Wire.Obj("Text", optionsButton), "Options", "Настройки");
        var options = Wire.Obj("Options", canvas, null, false);
        options.AddComponent<Animator>();
        Options.Options = options;
        var titleOptions = Wire.Lang(Wire.Obj("TextOptions", options), "Settings", "Параметры");

        // Sound: sliders and mute buttons, shared by both volume scripts.
        var sliderMusic = Wire.Obj("SliderMusic", options).AddComponent<Slider>();
        var sliderZvuk = Wire.Obj("SliderZvuk", options).AddComponent<Slider>();
        var butMusic = Wire.Obj("ButMusic", options).AddComponent<Image>();
        var butZvuk = Wire.Obj("ButZvuk", options).AddComponent<Image>();
        // The four sprites exist only by name. Both volume scripts get the same instances, and
        // both buttons start on the Vkl sprite of their pair.
        var vklMusic = new Sprite { name = "VklMusic" };
        var vyklMusic = new Sprite { name = "VyklMusic" };
        var vklZvuk = new Sprite { name = "VklZvuk" };
        var vyklZvuk = new Sprite { name = "VyklZvuk" };
        butMusic.sprite = vklMusic;
        butZvuk.sprite = vklZvuk;
        var sound = Wire.Obj("Sound", options);
        Volume = sound.AddComponent<VolumeOpt>();
        // Holds just the click source found above, so only that source follows the effect slider.
        Volume.Aud = new[] { zvuk };
        Volume._sliderMusic = sliderMusic;
        Volume._sliderZvuk = sliderZvuk;
        Volume.ButMusic = butMusic;
        Volume.ButZvuk = butZvuk;
        Volume.VklMusic = vklMusic;
        Volume.VyklMusic = vyklMusic;
        Volume.VklZvuk = vklZvuk;
        Volume.VyklZvuk = vyklZvuk;
        // Gets the same sliders, buttons and sprites as Volume. It adds MusicAud, which VolumeOpt
        // is not given here.
        VolumeOptions = sound.AddComponent<VolumeOptions>();
        VolumeOptions.Aud = new[] { zvuk };
        VolumeOptions.MusicAud = new AudioSource[1]; // slot 0: the "Music" source, found at Start
        VolumeOptions._sliderMusic = sliderMusic;
        VolumeOptions._sliderZvuk = sliderZvuk;
        VolumeOptions.ButMusic = butMusic;
        VolumeOptions.ButZvuk = butZvuk;
        VolumeOptions.VklMusic = vklMusic;
        VolumeOptions.VyklMusic = vyklMusic;
        VolumeOptions.VklZvuk = vklZvuk;
        VolumeOptions.VyklZvuk = vyklZvuk;

        // Language: the menu picker (reloads the menu), toggle and dropdown.
        var language = Wire.Obj("Language", options);
        Vybor = language.AddComponent<VyborJazyka>();
        Vybor.Menu = true;
        SelectedLang = language.AddComponent<SelectedLangToZastavka>();
        // Links the dropdown script to the picker, which has Menu set. The dropdown object is a
        // child of the "Language" object.
        SelectedLang.Vyb = Vybor;
        SelectedLang.DropSelected = Wire.Obj("DropdownLanguage", language).AddComponent<Dropdown>();
        var titleLanguage = Wire.Lang(Wire.Obj("TextLanguage", language), "Language", "Язык");

        // Switch placement window: drag the button within bounds, apply, exit, revert.
        OknoSmeny = Wire.Obj("OknoSmeny", canvas, null, false);
        Raspolozhenie = OknoSmeny.AddComponent<RaspolozhenieButtonSwitch>();
        // The draggable button is a RectTransform child of the window. Raspolozhenie also keeps
        // the window itself in OknoSmeny.
        Raspolozhenie.SwitchTr = Wire.Obj("ButtonSwitch", OknoSmeny).AddComponent<RectTransform>();
        Raspolozhenie.OknoSmeny = OknoSmeny;
        var titleSmeny = Wire.Lang(Wire.Obj("TextSmeny", OknoSmeny), "Drag the button", "Перетащите кнопку");

        // Rating prompt, shown by Ocenka at start when its counter is due.
        var ocenkaGO = Wire.Obj("Ocenka", canvas);
        Ocenka = ocenkaGO.AddComponent<Ocenka>();
        // The prompt window is a child of the "Ocenka" object. Its title below is built inside
        // that window.
        Ocenka.OknoOcenka = Wire.Obj("OknoOcenka", ocenkaGO, null, false);
        Ocenka.UrlAndroid = "https://store.example/apps/details?id=com.example.game";
        Ocenka.UrlIos = "https://apps.example/app/id0000000000";
        var titleOcenka = Wire.Lang(Wire.Obj("TextOcenka", Ocenka.OknoOcenka), "Rate the game and get 1500 gems!", "Оцените игру и получите 1500 кристаллов!");

        // More games: arrows animated on the same object, rotating icon that opens the store page.
        var moreGames = Wire.Obj("OtherGames", canvas);
        moreGames.AddComponent<Animator>();
        MoreGames = moreGames.AddComponent<OtherGames>();
        AnalyticsMoreGames = moreGames.AddComponent<AnalyticsButtonMenu>();
        AnalyticsMoreGames.NameButton = "MoreGames";
        var icon = Wire.Obj("IkonkaMoreGames", moreGames);
        // Three named sprites. The Image starts on the first one, and SmenaIkonkiMoreGames gets
        // the whole array to rotate through.
        var iconSprites = new[] { new Sprite { name = "MoreGames1" }, new Sprite { name = "MoreGames2" }, new Sprite { name = "MoreGames3" } };
        icon.AddComponent<Image>().sprite = iconSprites[0];
        MoreGamesIcon = icon.AddComponent<SmenaIkonkiMoreGames>();
        MoreGamesIcon.spr = iconSprites;
        MoreGamesLink = icon.AddComponent<OpenURLNew>();
        MoreGamesLink.URL = "https://store.example/apps/developer?id=Example";
        MoreGamesLink.URLIOS = "https://apps.example/developer/id0000000000";

        // Promo video streamed into a raw image, played when its window is opened.
        VideoOkno = Wire.Obj("VideoOkno", canvas, null, false);
        Video = VideoOkno.AddComponent<StreamVideo>();
        Video.image = Wire.Obj("VideoImage", VideoOkno).AddComponent<RawImage>();
        // The clip exists only by name with a length of 15. StreamVideo also gets a URL and the
        // RawImage it draws into.
        Video.videoToPlay = new VideoClip { name = "Trailer", length = 15 };
        Video.VideoURL = "https://video.example/trailer.mp4";

        // Account: register, log in, log out; the result messages stay outside the account window.
        var account = Wire.Obj("Account", canvas);
        Login = account.AddComponent<LoginUser>();
        AnalyticsAccount = account.AddComponent<AnalyticsButtonMenu>();
        AnalyticsAccount.NameButton = "Account";
        var textLogIn = Wire.Lang(Wire.Obj("TextLogIn", account, null, false), "Log in", "Войти");
        var textLogOut = Wire.Lang(Wire.Obj("TextLogOut", account, null, false), "Log out", "Выйти");
        // Login gets the GameObjects behind the two LanguageText labels, not the labels
        // themselves. The labels still go into Texts.
        Login.TextLogIn = textLogIn.gameObject;
        Login.TextLogOut = textLogOut.gameObject;
        // Holds LogAndNew, LogOut, WindowReg, WindowRegNewUser and PleaseAutorithation. The
        // Processing and Good messages hang on "Account" instead.
        var windowAll = Wire.Obj("WindowAllRegistr", account, null, false);
        Login.WindowAllRegistr = windowAll;
        Login.LogAndNew = Wire.Obj("LogAndNew", windowAll);
        Login.LogOut = Wire.Obj("LogOut", windowAll, null, false);
        Login.EmailText = Wire.Obj("EmailText", Login.LogOut).AddComponent<Text>();
        Login.DateRegister = Wire.Obj("DateRegister", Login.LogOut).AddComponent<Text>();
        Login.WindowReg = Wire.Obj("WindowReg", windowAll, null, false);
        Login.NameUserLogIn = Wire.Obj("NameUserLogIn", Login.WindowReg).AddComponent<Text>();
        Login.PasswordUserLogIn = Wire.Obj("PasswordUserLogIn", Login.WindowReg).AddComponent<Text>();
        // Each warning is built by Message, so it hides itself 2 seconds after it is shown.
        Login.AttentionEmailLogIn = Message("AttentionEmailLogIn", Login.WindowReg);
        Login.AttentionPasswordLogIn = Message("AttentionPasswordLogIn", Login.WindowReg);
        Login.WindowRegNewUser = Wire.Obj("WindowRegNewUser", windowAll, null, false);
        Login.NameUserText = Wire.Obj("NameUserText", Login.WindowRegNewUser).AddComponent<Text>();
        Login.PasswordUserText = Wire.Obj("PasswordUserText", Login.WindowRegNewUser).AddComponent<Text>();
        Login.AttentionEmail = Message("AttentionEmail", Login.WindowRegNewUser);
        Login.AttentionPassword = Message("AttentionPassword", Login.WindowRegNewUser);
        Login.PleaseAutorithation = Wire.Obj("PleaseAutorithation", windowAll, null, false);
        Login.ProcessingLogIn = Wire.Obj("ProcessingLogIn", account, null, false);
        Login.ProcessingBonus = Wire.Obj("ProcessingBonus", account, null, false);
        Login.GoodLogIn = Wire.Obj("GoodLogIn", account, null, false);
        Login.GoodBonus = Wire.Obj("GoodBonus", account, null, false);
        var titleAccount = Wire.Lang(Wire.Obj("TextAccount", windowAll), "Account", "Аккаунт");

        // A text made with Wire.Lang but left out of this array is not in SelectedLang.Lan.
        Texts = new[] { textOptionsButton, textLogIn, textLogOut, titleOptions, titleLanguage, titleSmeny, titleOcenka, titleAccount };
        SelectedLang.Lan = Texts;
    }

    /// <summary>A warning that hides itself 2 seconds after it is shown.</summary>
    static GameObject Message(string name, GameObject parent)
    {
        // Same hiding pattern as the shop messages at the top of BuildPanels, with a fixed 2
        // seconds.
        var go = Wire.Obj(name, parent, null, false);
        go.AddComponent<TimerDisabled>()._time = 2f;
        return go;
    }
}
