/*
 * Drives the Menu scene and checks the language, account, sound, switch-placement, rating, panel,
 * analytics and video behaviour through PlayerPrefs, the scene's objects, the fake cloud database
 * and the logged events. Menu writes English as the language plus the test's values, then loads
 * the scene and runs a frame. Account creates a user in the auth service and returns its id. Cloud
 * and CloudValue read and write the database under user id and key, and LogIn fills the login form
 * and submits it. Several tests load Menu again, and some actions reload it themselves, so they
 * read MenuScene members afresh after a reload instead of keeping old references.
 */
using System;
using Firebase.Analytics;
using Firebase.Auth;
using Firebase.Database;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

/// <summary>
/// Scene 1 "Menu", second half: language, account, sound, switch placement, rating prompt,
/// options and more-games panels, menu analytics and the streamed video.
/// </summary>
public class MenuPanelTests
{
    /// <summary>
    /// Shared by the account tests; the part before the @ sign becomes the stored NameLogin.
    /// </summary>
    const string Email = "ninja@mail.com";

    /// <summary>An English-speaking player with these stored values opens the menu.</summary>
    private static void Menu(Action prefs = null)
    {
        Play.Start();
        PlayerPrefs.SetString("Language", "ENG");
        prefs?.Invoke();
        Engine.LoadScene("Menu");
        Play.Frames(1);
    }

    private static int Pref(string key) => PlayerPrefs.GetInt(key);

    private static string Text(LanguageText t) => t.GetComponent<Text>().text;

    /// <summary>An account made earlier (on another device); returns its user id.</summary>
    private static string Account(string email, string password) =>
        FirebaseAuth.DefaultInstance.CreateUserWithEmailAndPasswordAsync(email, password).Result.UserId;

    private static DatabaseReference Cloud(string uid, string key) =>
        FirebaseDatabase.DefaultInstance.RootReference.Child(uid).Child(key);

    /// <summary>
    /// A null Value means that nothing is stored under the key.
    /// </summary>
    private static object CloudValue(string uid, string key) => Cloud(uid, key).GetValueAsync().Result.Value;

    private static void LogIn(string email, string password)
    {
        MenuScene.Login.WindowReg.SetActive(true);
        MenuScene.Login.NameUserLogIn.text = email;
        MenuScene.Login.PasswordUserLogIn.text = password;
        MenuScene.Login.LogIn();
    }

    private static void Drag(float x, float y, TouchPhase phase = TouchPhase.Moved)
    {
        Engine.Touch(x, y, phase);
        Play.Frames(1);
        // Only a Moved phase calls Smena, so an Ended touch just lifts the finger and moves
        // nothing.
        if (phase == TouchPhase.Moved)
            MenuScene.Raspolozhenie.Smena();
    }

    [Fact]
    public void MenuPicker_ReloadsMenuInChosenLanguage_ToggleSwitchesTextsAtOnce()
    {
        Menu();
        var before = MenuScene.Options;
        Assert.Equal("Options", Text(MenuScene.Texts[0]));

        // Option 1 of the dropdown is Russian.
        MenuScene.SelectedLang.DropSelected.value = 1;
        MenuScene.SelectedLang.Selected();
        Play.Frames(2);

        // Choosing from the menu picker reloads the scene, so Options is a new object.
        Assert.NotSame(before, MenuScene.Options);
        Assert.Equal("RUS", PlayerPrefs.GetString("Language"));
        Assert.Contains("LogEvent Language RUS 1", FirebaseAnalytics.Logged);
        Assert.Equal("Настройки", Text(MenuScene.Texts[0]));

        // Smena switches back to English without a reload, and every text changes at once.
        MenuScene.SelectedLang.Smena();

        Assert.Equal("ENG", PlayerPrefs.GetString("Language"));
        Assert.Equal("Options", Text(MenuScene.Texts[0]));
        Assert.Equal("Settings", Text(MenuScene.Texts[3]));
        Assert.Equal("Log out", Text(MenuScene.Texts[2]));
    }

    [Fact]
    public void Account_RegisterLogInPushesProgress_ReloadShowsLoggedIn_LogOut()
    {
        Menu(() =>
        {
            // Local progress made before any account existed, to show it is pushed on first login.
            PlayerPrefs.SetInt("UnlockPers3", 1);
            PlayerPrefs.SetInt("Gem", 700);
        });
        var login = MenuScene.Login;
        Assert.True(login.WindowAllRegistr.activeSelf);

        login.WindowRegNewUser.SetActive(true);
        login.NameUserText.text = Email;
        login.PasswordUserText.text = "secret";
        login.Registr();
        // Registering only creates the account and asks the player to log in; it does not sign
        // them in.
        Assert.True(Play.Until(() => login.PleaseAutorithation.activeSelf));
        Assert.False(login.WindowRegNewUser.activeSelf);

        LogIn(Email, "secret");
        Assert.True(Play.Until(() => login.GoodBonus.activeSelf));

        string uid = PlayerPrefs.GetString("UserID");
        Assert.Equal(1, Pref("AutGood"));
        Assert.Equal(Email, PlayerPrefs.GetString("Email"));
        Assert.Equal("ninja", PlayerPrefs.GetString("NameLogin"));
        Assert.False(login.WindowAllRegistr.activeSelf);
        Assert.Equal(1, CloudValue(uid, "UnlockPers3"));
        // Only keys set locally are pushed, so UnlockPers2 stays absent in the cloud.
        Assert.Null(CloudValue(uid, "UnlockPers2"));
        Assert.Equal(700, CloudValue(uid, "Gem"));
        Assert.Equal(700, Pref("Gem"));
        var today = DateTime.Now;
        // The registration date is day.month.year with no zero padding.
        Assert.Equal(today.Day + "." + today.Month + "." + today.Year, PlayerPrefs.GetString("DateRegister"));

        // About 3 s after login the menu reloads itself, and the new Login shows the logged-in
        // state.
        Play.Seconds(3.1f);
        Assert.NotSame(login, MenuScene.Login);
        login = MenuScene.Login;
        Assert.True(login.LogOut.activeSelf);
        Assert.True(login.TextLogOut.activeSelf);
        Assert.Equal(Email, login.EmailText.text);

        login.LogOuts();

        Assert.True(login.LogAndNew.activeSelf);
        Assert.True(login.TextLogIn.activeSelf);
        Assert.False(login.LogOut.activeSelf);
        // Logging out clears the stored email and password to empty strings and AutGood to 0.
        Assert.Equal("", PlayerPrefs.GetString("Email"));
        Assert.Equal("", PlayerPrefs.GetString("Password"));
        Assert.Equal(0, Pref("AutGood"));
    }

    /// <summary>
    /// Rows: registering with no @, with a dot before the @, or with a three-letter password;
    /// logging in with no dot after the @, with a short password, or with # in the name. Each row
    /// warns only on the field at fault.
    /// </summary>
    [Theory]
    [InlineData(true, "ninjamail.com", "secret", true, false)]
    [InlineData(true, "nin.ja@mail.com", "secret", true, false)]
    [InlineData(true, Email, "abc", false, true)]
    [InlineData(false, "ninja@mailcom", "secret", true, false)]
    [InlineData(false, Email, "abc", false, true)]
    [InlineData(false, "nin#ja@mail.com", "secret", true, false)]
    public void AccountForms_BadAddressOrShortPassword_WarnsAndSendsNothing(bool register, string email, string password,
        bool emailWarning, bool passwordWarning)
    {
        Menu();
        var login = MenuScene.Login;

        if (register)
        {
            login.WindowRegNewUser.SetActive(true);
            login.NameUserText.text = email;
            login.PasswordUserText.text = password;
            login.Registr();
            Assert.Equal(emailWarning, login.AttentionEmail.activeSelf);
            Assert.Equal(passwordWarning, login.AttentionPassword.activeSelf);
            // Sixty frames with no prompt show that the form sent nothing.
            Assert.False(Play.Until(() => login.PleaseAutorithation.activeSelf, 60));
        }
        else
        {
            // The account exists, so a refusal here comes from the form's own checks and not from
            // the server.
            Account(email, password);
            LogIn(email, password);
            Assert.Equal(emailWarning, login.AttentionEmailLogIn.activeSelf);
            Assert.Equal(passwordWarning, login.AttentionPasswordLogIn.activeSelf);
            Assert.False(Play.Until(() => login.ProcessingLogIn.activeSelf, 60));
            Assert.Equal(0, Pref("AutGood"));
        }
    }

    [Fact]
    public void LogIn_WrongPassword_ShowsBothWarningsAndStaysLoggedOut()
    {
        Menu();
        Account(Email, "secret");

        LogIn(Email, "secret2");

        // A wrong password lights both warnings, not only the password one.
        Assert.True(Play.Until(() => MenuScene.Login.AttentionPasswordLogIn.activeSelf));
        Assert.True(MenuScene.Login.AttentionEmailLogIn.activeSelf);
        Assert.False(MenuScene.Login.ProcessingLogIn.activeSelf);
        Assert.Equal(0, Pref("AutGood"));
        Assert.Equal("", PlayerPrefs.GetString("Email"));
    }

    [Fact]
    public void LogIn_OnNewDevice_RestoresCloudUnlocksGemsSwitchesAndRegistrationDate()
    {
        Play.Start();
        string uid = Account(Email, "secret");
        // Cloud values are written before the menu loads, as for an account used on another
        // device.
        Cloud(uid, "NewEuropeOpen").SetValueAsync(1).Wait();
        Cloud(uid, "UnlockPers3").SetValueAsync(1).Wait();
        Cloud(uid, "SwitchSave").SetValueAsync(20).Wait();
        Cloud(uid, "Gem").SetValueAsync(900).Wait();
        Cloud(uid, "DateRegisterUser").SetValueAsync("5.3.2024").Wait();
        PlayerPrefs.SetString("Language", "ENG");
        PlayerPrefs.SetInt("Gem", 100);
        PlayerPrefs.SetInt("SwitchSave", 10);
        Engine.LoadScene("Menu");
        Play.Frames(1);

        LogIn(Email, "secret");
        Assert.True(Play.Until(() => MenuScene.Login.GoodBonus.activeSelf));

        Assert.Equal(1, Pref("NewEuropeOpen"));
        Assert.Equal(1, Pref("UnlockPers3"));
        // Only unlocks that are set in the cloud are copied; the others stay 0.
        Assert.Equal(0, Pref("UnlockPers2"));
        Assert.Equal(0, Pref("AmericanGoldOpen"));
        // Gems and switches are added, not replaced: 100 + 900 = 1000 and 10 + 20 = 30. The sum is
        // then written back to the cloud.
        Assert.Equal(1000, Pref("Gem"));
        Assert.Equal(30, Pref("SwitchSave"));
        Assert.Equal("5.3.2024", PlayerPrefs.GetString("DateRegister"));
        Assert.Equal(1000, CloudValue(uid, "Gem"));
    }

    [Fact]
    public void CloudBonus_PaidOnSignInAtStart_ThenResetSoTheNextStartPaysNothing()
    {
        Play.Start();
        string uid = Account(Email, "secret");
        Cloud(uid, "Bonus").SetValueAsync(1).Wait();
        Cloud(uid, "GemBonus").SetValueAsync(1000).Wait();
        Cloud(uid, "SwitchSaveBonus").SetValueAsync(5).Wait();
        Cloud(uid, "Gem").SetValueAsync(100).Wait();
        PlayerPrefs.SetString("Language", "ENG");
        // A stored email, password and user id make the menu sign in by itself when it starts.
        PlayerPrefs.SetString("Email", Email);
        PlayerPrefs.SetString("Password", "secret");
        PlayerPrefs.SetString("UserID", uid);
        foreach (var key in new[] { "Vosstanovit", "VosstGem", "VosstSwitch" })
            PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.SetInt("Gem", 100);
        PlayerPrefs.SetInt("SwitchSave", 2);
        Engine.LoadScene("Menu");

        Assert.True(Play.Until(() => MenuScene.Login.GoodBonus.activeSelf));

        Assert.True(MenuScene.Login.ProcessingBonus.activeSelf);
        Assert.True(MenuScene.Login.LogOut.activeSelf);
        Assert.Equal(1, Pref("AutGood"));
        // The bonus is added to the local values: 100 + 1000 = 1100 gems and 2 + 5 = 7 switches.
        // Bonus is then reset to 0 in the cloud.
        Assert.Equal(1100, Pref("Gem"));
        Assert.Equal(7, Pref("SwitchSave"));
        Assert.Equal(0, CloudValue(uid, "Bonus"));
        Assert.Equal(1100, CloudValue(uid, "Gem"));

        // AutGood is reset so the automatic sign-in on the next load can be seen again.
        PlayerPrefs.SetInt("AutGood", 0);
        Engine.LoadScene("Menu");

        Assert.True(Play.Until(() => Pref("AutGood") == 1));
        // For 240 frames after that sign-in, the gems stay at 1100 and no bonus panel appears,
        // because the cloud bonus was reset.
        Assert.False(Play.Until(() => Pref("Gem") != 1100 || MenuScene.Login.ProcessingBonus.activeSelf, 240));
    }

    [Fact]
    public void Sound_SlidersSetMusicAndEffects_MuteThenUnmuteRestoresTheLevel()
    {
        Menu(() =>
        {
            PlayerPrefs.SetFloat("VolumeMusic", 0.5f);
            PlayerPrefs.SetFloat("VolumeZvuki", 0.8f);
        });
        var music = MenuScene.Music.GetComponent<AudioSource>();
        var click = Engine.Find("ZvukClick").GetComponent<AudioSource>();
        var v = MenuScene.Volume;
        MenuScene.Options.Open();
        Play.Frames(1);
        Assert.True(music.isPlaying);
        Assert.Equal(0.5f, v._sliderMusic.value);
        Assert.Equal(0.8f, click.volume);

        // The slider values are set and their handlers called directly, as a slider change would
        // call them.
        v._sliderMusic.value = 0.3f;
        v.MusicVolume();
        v._sliderZvuk.value = 0.6f;
        v.ZvukVolume();
        Assert.Equal(0.3f, music.volume);
        Assert.Equal(0.6f, click.volume);

        // The first toggle of each mutes it: volume 0, the off sprites and a music slider at 0.
        MenuScene.VolumeOptions.Music();
        MenuScene.VolumeOptions.Zvuk();
        Assert.Equal(0f, music.volume);
        Assert.Equal(0f, click.volume);
        Assert.Equal("VyklMusic", v.ButMusic.sprite.name);
        Assert.Equal("VyklZvuk", v.ButZvuk.sprite.name);
        Assert.Equal(0f, v._sliderMusic.value);

        // The second toggle restores the levels chosen before the mute, 0.3 and 0.6, and saves the
        // effects level.
        MenuScene.VolumeOptions.Music();
        MenuScene.VolumeOptions.Zvuk();
        Assert.Equal(0.3f, music.volume);
        Assert.Equal(0.6f, click.volume);
        Assert.Equal(0.3f, v._sliderMusic.value);
        Assert.Equal("VklMusic", v.ButMusic.sprite.name);
        Assert.Equal(0, Pref("MusicActs"));
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("VolumeZvuki"));
    }

    [Fact]
    public void SwitchPlacement_DragIsClampedToBounds_ApplySavesPosition()
    {
        Menu(() =>
        {
            PlayerPrefs.SetFloat("SwitchPosX", 540f);
            PlayerPrefs.SetFloat("SwitchPosY", 300f);
        });
        MenuScene.OknoSmeny.SetActive(true);
        Play.Frames(1);
        var tr = MenuScene.Raspolozhenie.SwitchTr;
        Assert.Equal(new Vector2(540f, 300f), (Vector2)tr.position);

        // The first move takes hold of the button; the next move to 1000, 1000 goes past the
        // bounds and is clamped.
        Drag(560f, 320f);
        Drag(1000f, 1000f);
        Drag(1000f, 1000f, TouchPhase.Ended);
        MenuScene.Raspolozhenie.Apply();

        // The right bound is the screen width less a fifth-and-a-half share of it: 1080 − 1080 /
        // 5.5 ≈ 883.64, checked to 3 decimals. Y clamps at 480.
        float maxX = 1080f - 1080f / 5.5f;
        Assert.Equal(maxX, PlayerPrefs.GetFloat("SwitchPosX"), 3);
        Assert.Equal(480f, PlayerPrefs.GetFloat("SwitchPosY"));
        // Apply saves the position and closes the window.
        Assert.False(MenuScene.OknoSmeny.activeSelf);
    }

    [Fact]
    public void SwitchPlacement_NextDragTakesFreshHold_ExitRestoresSaved_RevertGoesToDefault()
    {
        Menu(() =>
        {
            PlayerPrefs.SetFloat("SwitchPosX", 540f);
            PlayerPrefs.SetFloat("SwitchPosY", 300f);
        });
        MenuScene.OknoSmeny.SetActive(true);
        Play.Frames(1);
        var tr = MenuScene.Raspolozhenie.SwitchTr;

        Drag(560f, 320f);
        // The first drag moves the button by (40, 10) to 580, 310.
        Drag(600f, 330f);
        Drag(600f, 330f, TouchPhase.Ended);
        // After Ended, the next drag takes a fresh hold at 500, 300, so its move of (−50, −10)
        // gives 530, 300 and not a jump to the finger.
        Drag(500f, 300f);
        Drag(450f, 290f);
        Assert.Equal(new Vector2(530f, 300f), (Vector2)tr.position);

        // Exit drops the unsaved move and puts the button back at the saved 540, 300.
        MenuScene.Raspolozhenie.Exit();
        Assert.Equal(new Vector2(540f, 300f), (Vector2)tr.position);
        Assert.False(MenuScene.OknoSmeny.activeSelf);

        MenuScene.Raspolozhenie.Revert();
        // Revert moves the button to 540, 240 and saves X at once.
        Assert.Equal(new Vector2(540f, 240f), (Vector2)tr.position);
        Assert.Equal(540f, PlayerPrefs.GetFloat("SwitchPosX"));
    }

    [Fact]
    public void RatePrompt_ShownAtThirdCount_YesPays1500AndOpensStorePage()
    {
        Menu(() => PlayerPrefs.SetInt("Ocenka", 2));
        Assert.False(MenuScene.Ocenka.OknoOcenka.activeSelf);

        // A count of 2 shows no prompt; at 3 the prompt appears.
        PlayerPrefs.SetInt("Ocenka", 3);
        PlayerPrefs.SetInt("Gem", 100);
        Engine.LoadScene("Menu");
        Play.Frames(1);
        Assert.True(MenuScene.Ocenka.OknoOcenka.activeSelf);

        MenuScene.Ocenka.Yes();

        // Yes adds 1500 gems to the 100 and opens the Android store link.
        Assert.Equal(1600, Pref("Gem"));
        Assert.Equal(new[] { MenuScene.Ocenka.UrlAndroid }, Engine.OpenedUrls);
        Assert.Contains("LogEvent Rating Yes 1", FirebaseAnalytics.Logged);
        Assert.False(MenuScene.Ocenka.OknoOcenka.activeSelf);
        // Loading again with a count of 3 shows nothing, so a Yes stops the prompt for good.
        PlayerPrefs.SetInt("Ocenka", 3);
        Engine.LoadScene("Menu");
        Play.Frames(1);
        Assert.False(MenuScene.Ocenka.OknoOcenka.activeSelf);
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void RatePrompt_NoComesBackOneLaunchLater_NeverStaysAway(bool never, bool comesBack)
    {
        Menu(() => PlayerPrefs.SetInt("Ocenka", 5));
        if (never)
            MenuScene.Ocenka.NoEvery();
        else
            MenuScene.Ocenka.No();
        Assert.False(MenuScene.Ocenka.OknoOcenka.activeSelf);
        Assert.Contains("LogEvent Rating " + (never ? "Never" : "No") + " 1", FirebaseAnalytics.Logged);

        // The count is raised by one from whatever value the answer left it at, as a later launch
        // would.
        PlayerPrefs.SetInt("Ocenka", Pref("Ocenka") + 1);
        Engine.LoadScene("Menu");
        Play.Frames(1);

        Assert.Equal(comesBack, MenuScene.Ocenka.OknoOcenka.activeSelf);
        // Neither answer pays gems or opens a link.
        Assert.Equal(0, Pref("Gem"));
        Assert.Empty(Engine.OpenedUrls);
    }

    [Fact]
    public void MenuPanels_OptionsOpenClose_MoreGamesArrowsIconsLink_TimedMessageHides()
    {
        Menu();
        var panel = MenuScene.Options.Options;
        var panelAnim = panel.GetComponent<Animator>();
        var arrows = MenuScene.MoreGames.GetComponent<Animator>();

        MenuScene.Options.Open();
        Assert.True(panel.activeSelf);
        // The panel turns active at once and plays its opening state.
        Assert.Equal("OptionsAnimka", panelAnim.LastState);
        Play.Seconds(0.85f);
        MenuScene.Options.Closed();
        Assert.Equal("OptionsAnimkaRevers", panelAnim.LastState);
        // After Closed, the panel stays active while the reverse animation plays and turns off
        // about 0.85 s later.
        Assert.True(panel.activeSelf);
        Play.Seconds(0.85f);
        Assert.False(panel.activeSelf);

        MenuScene.MoreGames.Action();
        Assert.Equal("Dob", arrows.LastState);
        // Each Action toggles the arrows between Dob and Return, with StrelkiOpen following.
        Assert.True(arrows.GetBool("StrelkiOpen"));
        Play.Seconds(0.45f);
        MenuScene.MoreGames.Action();
        Assert.Equal("Return", arrows.LastState);
        Assert.False(arrows.GetBool("StrelkiOpen"));

        Play.Seconds(8.5f);
        // After about 8.5 s the icon has changed to MoreGames2.
        Assert.Equal("MoreGames2", MenuScene.MoreGamesIcon.GetComponent<Image>().sprite.name);
        MenuScene.MoreGamesLink.OpenURL();
        Assert.Equal(new[] { MenuScene.MoreGamesLink.URL }, Engine.OpenedUrls);

        MenuScene.Shop.SetActive(true);
        MenuScene.BuySwitch.SetActive(true);
        MenuScene.Switches.NoGems.SetActive(true);
        Play.Seconds(1.9f);
        Assert.True(MenuScene.Switches.NoGems.activeSelf);
        Play.Seconds(0.2f);
        // The no-gems message hides about 2 s after it appears, and showing it again restarts that
        // wait.
        Assert.False(MenuScene.Switches.NoGems.activeSelf);
        MenuScene.Switches.NoGems.SetActive(true);
        Play.Seconds(1.9f);
        Assert.True(MenuScene.Switches.NoGems.activeSelf);
    }

    [Fact]
    public void PanelButtons_PressesDuringTheirAnimationAreIgnored()
    {
        Menu();
        var panel = MenuScene.Options.Options;
        var arrows = MenuScene.MoreGames.GetComponent<Animator>();

        MenuScene.Options.Open();
        // Closed comes 0.5 s after Open, while the opening still plays, so it is ignored.
        Play.Seconds(0.5f);
        MenuScene.Options.Closed();
        MenuScene.MoreGames.Action();
        Play.Seconds(0.2f);
        // The second Action, 0.2 s after the first, is ignored as well.
        MenuScene.MoreGames.Action();
        Play.Seconds(0.5f);

        Assert.Equal("OptionsAnimka", panel.GetComponent<Animator>().LastState);
        Assert.True(panel.activeSelf);
        Assert.Equal("Dob", arrows.LastState);
        Assert.True(arrows.GetBool("StrelkiOpen"));
    }

    [Fact]
    public void MenuButtons_LogButtonMenuWithTheirNames()
    {
        Menu();

        MenuScene.AnalyticsOptions.Act();
        MenuScene.AnalyticsMoreGames.Act();
        MenuScene.AnalyticsAccount.Act();

        // Each button logs its own name, in the order it was pressed.
        Assert.Equal(new[] { "LogEvent ButtonMenu Options 1", "LogEvent ButtonMenu MoreGames 1", "LogEvent ButtonMenu Account 1" },
            FirebaseAnalytics.Logged.FindAll(l => l.StartsWith("LogEvent ButtonMenu")));
    }

    [Fact]
    public void StreamedVideo_PlaysIntoTheRawImageThenStops()
    {
        Menu();
        // The RawImage has no texture until the video window opens.
        Assert.Null(MenuScene.Video.image.texture);

        MenuScene.VideoOkno.SetActive(true);
        Play.Frames(2);

        var player = MenuScene.VideoOkno.GetComponent<VideoPlayer>();
        Assert.Equal(MenuScene.Video.VideoURL, player.url);
        Assert.NotNull(MenuScene.Video.image.texture);
        // The RawImage shows the player's own texture.
        Assert.Same(player.texture, MenuScene.Video.image.texture);
        Assert.True(player.isPlaying);
        // The video still plays at 14.5 s and has stopped by 15.1 s.
        Play.Seconds(14.5f);
        Assert.True(player.isPlaying);
        Play.Seconds(0.6f);
        Assert.False(player.isPlaying);
    }
}
