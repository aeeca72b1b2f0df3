/*
 * Drives the Zastavka splash scene through first launch, the daily bonus, language choice, ad
 * start-up, kept music, analytics ticks and the PlayerPrefs watcher. First-launch cases start from
 * empty prefs with Play.Start("Zastavka"); returning-player cases use Launch, which writes prefs
 * first and then loads the scene. The splash reads the saved bonus day and date on load, updates
 * gems and the bonus day at once, and about seven seconds later either shows the bonus panel or
 * moves on to Tutorial or Menu. Reloading the scene and advancing time with Play.Seconds show
 * which values are kept and when timers fire.
 */
using System;
using AppodealAds.Unity.Api;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Scene 0 "Zastavka": first launch, daily bonus, language picker, ads start-up, kept music,
/// analytics and the PlayerPrefs watcher.
/// </summary>
public class SplashTests
{
    /// <summary>A returning player (100 gems, music at 0.4) whose last bonus day was daysAgo days back at day bylo.</summary>
    private static void Launch(int bylo, int daysAgo, int tutorialEnd = 1)
    {
        // Play.Start clears state so only the prefs below exist when the scene loads.
        Play.Start();
        // The last bonus date is stored as separate day, month and year prefs, so daysAgo 1 means
        // yesterday and daysAgo 2 means a day was missed.
        var last = DateTime.Now.AddDays(-daysAgo);
        // OneZapusk 1 marks the player as returning, so first-launch seeding and the language
        // picker are skipped.
        PlayerPrefs.SetInt("OneZapusk", 1);
        PlayerPrefs.SetFloat("VolumeMusic", 0.4f);
        PlayerPrefs.SetString("Language", "ENG");
        PlayerPrefs.SetInt("TutorialEnd", tutorialEnd);
        PlayerPrefs.SetInt("Gem", 100);
        PlayerPrefs.SetInt("BonusBylo", bylo);
        // BonusBylo and BonusStalo start equal, so any difference afterwards comes from the
        // splash's own day logic.
        PlayerPrefs.SetInt("BonusStalo", bylo);
        PlayerPrefs.SetInt("Days", last.Day);
        PlayerPrefs.SetInt("Month", last.Month);
        PlayerPrefs.SetInt("Yers", last.Year);
        Engine.LoadScene("Zastavka");
        Play.Frames(1);
    }

    /// <summary>
    /// Lan holds the localised titles: index 0 the picker title, index 1 the bonus title.
    /// </summary>
    private static string TitleText(int i) => SplashScene.SelectedLang.Lan[i].GetComponent<Text>().text;

    [Fact]
    public void FirstLaunch_SeedsLevelTablesAndDefaultSettings()
    {
        // With no prefs set, the splash seeds the level tables, the video allowance of 5, BirdType
        // 1, switch settings and volumes of 1.
        Play.Start("Zastavka");
        Play.Frames(1);

        Assert.Equal(1, PlayerPrefs.GetInt("OneZapusk"));
        Assert.Equal(2, PlayerPrefs.GetInt("AsianClassic10"));
        Assert.Equal(4, PlayerPrefs.GetInt("AsianClassic417"));
        Assert.Equal(220, PlayerPrefs.GetInt("AsianClassicNagrada17"));
        Assert.Equal(4, PlayerPrefs.GetInt("NewEurope10"));
        Assert.Equal(7, PlayerPrefs.GetInt("NewEurope420"));
        Assert.Equal(300, PlayerPrefs.GetInt("NewEuropeNagrada20"));
        Assert.Equal(6, PlayerPrefs.GetInt("AmericanGold10"));
        Assert.Equal(11, PlayerPrefs.GetInt("AmericanGold439"));
        Assert.Equal(540, PlayerPrefs.GetInt("AmericanGoldNagrada39"));
        Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("DayForReklama"));
        Assert.Equal(5, PlayerPrefs.GetInt("100GemForDay"));
        Assert.Equal(1, PlayerPrefs.GetInt("BirdType"));
        Assert.Equal(1080 / 5.5f, PlayerPrefs.GetFloat("SwitchPosX"));
        Assert.Equal(240f, PlayerPrefs.GetFloat("SwitchPosY"));
        Assert.Equal(1000000, PlayerPrefs.GetInt("SwitchSave"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("VolumeMusic"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("VolumeZvuki"));
        Assert.Equal(1f, SplashScene.MusicAud.volume);
    }

    [Fact]
    public void FirstLaunch_SecondLaunchKeepsChangedValuesAndSavedVolume()
    {
        // After seeding, changed values are written and the scene reloaded; OneZapusk is now set,
        // so nothing is seeded again and the music plays at the saved 0.3.
        Play.Start("Zastavka");
        Play.Frames(1);
        PlayerPrefs.SetInt("AsianClassic10", 9);
        PlayerPrefs.SetInt("100GemForDay", 2);
        PlayerPrefs.SetFloat("SwitchPosX", 50f);
        PlayerPrefs.SetFloat("VolumeMusic", 0.3f);

        Engine.LoadScene("Zastavka");
        Play.Frames(1);

        Assert.Equal(9, PlayerPrefs.GetInt("AsianClassic10"));
        Assert.Equal(2, PlayerPrefs.GetInt("100GemForDay"));
        Assert.Equal(50f, PlayerPrefs.GetFloat("SwitchPosX"));
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("VolumeMusic"));
        Assert.Equal(0.3f, SplashScene.MusicAud.volume);
    }

    [Fact]
    public void DailyBonus_NextDayCountsUpTheDaysGemsThenOnToMenu()
    {
        // Bonus day 2 claimed yesterday moves to day 3, which pays 20: gems go from 100 to 120 at
        // once while the label still shows 100.
        Launch(bylo: 2, daysAgo: 1);

        Assert.Equal(3, PlayerPrefs.GetInt("BonusStalo"));
        Assert.Equal(3, PlayerPrefs.GetInt("BonusBylo"));
        Assert.Equal(120, PlayerPrefs.GetInt("Gem"));
        Assert.Equal("100", SplashScene.GemText.text);
        // At 7.5 seconds the panel appears and counts the label up to 120; day markers are
        // zero-based, so Solved[1] is day 2 and Pozdr sits on Ikonki[2], day 3.
        Play.Seconds(7.5f);
        Assert.True(SplashScene.Canv.enabled);
        Assert.True(SplashScene.BonusPanel.activeSelf);
        Assert.Equal("120", SplashScene.GemText.text);
        Assert.True(SplashScene.Solved[1].activeSelf);
        Assert.False(SplashScene.Solved[2].activeSelf);
        Assert.Equal(SplashScene.Ikonki[2].position, SplashScene.Pozdr.position);

        // LoadLev leaves the splash for Menu because the tutorial is marked finished.
        SplashScene.Bon.LoadLev();
        Play.Frames(1);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(3, 1)]
    [InlineData(10, 8)]
    [InlineData(17, 15)]
    [InlineData(24, 22)]
    public void Bonus_MissedDayRestartsTheWeekAtItsFirstDay(int bylo, int restartDay)
    {
        // Missing a day restarts the current seven-day week: day 3 goes back to 1, 10 to 8, 17 to
        // 15 and 24 to 22, today is saved and the first-day 10 gems are paid.
        Launch(bylo, daysAgo: 2);

        Assert.Equal(restartDay, PlayerPrefs.GetInt("BonusStalo"));
        Assert.Equal(restartDay, PlayerPrefs.GetInt("BonusBylo"));
        Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("Days"));
        Assert.Equal(110, PlayerPrefs.GetInt("Gem"));
        Assert.False(SplashScene.Solved[0].activeSelf);
        Assert.Equal(SplashScene.Ikonki[0].position, SplashScene.Pozdr.position);
    }

    [Theory]
    [InlineData(6, "UnlockPers1", "Ninja Boy", "NinjaBoy")]
    [InlineData(13, "UnlockPers2", "Ninja Girl", "NinjaGirl")]
    [InlineData(20, "UnlockPers3", "Ninja Master", "NinjaMaster")]
    public void Bonus_WeekEndUnlocksTheWeeksCharacter(int bylo, string unlock, string name, string icon)
    {
        // Days 7, 14 and 21 unlock the week's character and pay no gems; day 7 is index 6, so
        // Solved[5] is the last marked day and Pozdr sits on Ikonki[6].
        Launch(bylo, daysAgo: 1);

        Assert.Equal(1, PlayerPrefs.GetInt(unlock));
        Assert.Equal(100, PlayerPrefs.GetInt("Gem"));
        Assert.Equal(name, SplashScene.NameEndBonus.text);
        Assert.Equal(icon, SplashScene.IkonkaPersonazha.sprite.name);
        Assert.True(SplashScene.Solved[5].activeSelf);
        Assert.False(SplashScene.Solved[6].activeSelf);
        Assert.Equal(SplashScene.Ikonki[6].position, SplashScene.Pozdr.position);
    }

    [Fact]
    public void Bonus_Day28Pays1000GemsCountedUp()
    {
        // Day 28 pays 1000 gems, taking 100 to 1100, and the splash is still showing after eight
        // seconds.
        Launch(bylo: 27, daysAgo: 1);

        Assert.Equal(1100, PlayerPrefs.GetInt("Gem"));
        Assert.Equal("1000", SplashScene.NameEndBonus.text);
        Assert.Equal("Gems1000", SplashScene.IkonkaPersonazha.sprite.name);
        Play.Seconds(8f);
        Assert.Equal("1100", SplashScene.GemText.text);
        Assert.Equal("Zastavka", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(3, 0, 0, "Tutorial")]
    [InlineData(28, 1, 1, "Menu")]
    public void Bonus_NoRewardDayMovesOnAfterSevenSeconds(int bylo, int daysAgo, int tutorialEnd, string next)
    {
        // No reward is due when the bonus was already taken today (day 3, daysAgo 0) or after day
        // 28; the splash then moves on at seven seconds to Tutorial or Menu depending on
        // TutorialEnd.
        Launch(bylo, daysAgo, tutorialEnd);

        Assert.Equal(100, PlayerPrefs.GetInt("Gem"));
        Play.Seconds(6.9f);
        Assert.False(SplashScene.BonusPanel.activeSelf);
        Assert.Equal("Zastavka", Application.loadedLevelName);
        Play.Seconds(0.2f);
        Assert.Equal(next, Application.loadedLevelName);
    }

    [Fact]
    public void FirstLaunch_PickerChoosesEnglishThenDayOneBonusInEnglish()
    {
        Play.Start("Zastavka");
        Play.Frames(1);
        // On first launch the picker is open with SelLang 1, and the bonus panel waits for a
        // language even after the 7.5-second mark.
        Assert.True(SplashScene.Vybor.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("SelLang"));
        Play.Seconds(7.5f);
        Assert.True(SplashScene.Canv.enabled);
        Assert.False(SplashScene.BonusPanel.activeSelf);

        // Choosing English logs the language event, closes the picker and then shows the day-one
        // bonus in English with its 10 gems.
        SplashScene.Vybor.ENG();
        Play.Frames(1);

        Assert.Equal("ENG", PlayerPrefs.GetString("Language"));
        Assert.Contains("LogEvent Language ENG 1", FirebaseAnalytics.Logged);
        Assert.False(SplashScene.Vybor.gameObject.activeSelf);
        Assert.True(SplashScene.BonusPanel.activeSelf);
        Assert.Equal("DAILY BONUS", TitleText(1));
        Assert.Equal(1, PlayerPrefs.GetInt("BonusBylo"));
        Assert.Equal(10, PlayerPrefs.GetInt("Gem"));
    }

    [Theory]
    [InlineData(0, "ENG", "DAILY BONUS")]
    [InlineData(1, "RUS", "ЕЖЕДНЕВНЫЙ БОНУС")]
    public void Language_DropdownFirstOptionEnglishOthersRussian(int option, string language, string title)
    {
        Play.Start("Zastavka");
        Play.Frames(1);

        // Dropdown value 0 selects ENG and any other value RUS; the analytics event and the bonus
        // title follow the choice.
        SplashScene.SelectedLang.DropSelected.value = option;
        SplashScene.SelectedLang.Selected();
        Play.Frames(1);

        Assert.Equal(language, PlayerPrefs.GetString("Language"));
        Assert.Contains("LogEvent Language " + language + " 1", FirebaseAnalytics.Logged);
        Assert.Equal(title, TitleText(1));
    }

    [Fact]
    public void Language_ToggleSwitchesBothWaysAndRefreshesTexts()
    {
        Play.Start("Zastavka");
        Play.Frames(1);

        // Smena flips between RUS and ENG and refreshes every title each time, so the second call
        // restores both English titles.
        SplashScene.SelectedLang.Smena();
        Assert.Equal("RUS", PlayerPrefs.GetString("Language"));
        Assert.Equal("ЕЖЕДНЕВНЫЙ БОНУС", TitleText(1));

        SplashScene.SelectedLang.Smena();
        Assert.Equal("ENG", PlayerPrefs.GetString("Language"));
        Assert.Equal("CHOOSE LANGUAGE", TitleText(0));
        Assert.Equal("DAILY BONUS", TitleText(1));
    }

    [Fact]
    public void AdsStartUp_RewardedVideoReadyAfterTheSplash()
    {
        // Same-day launch with the tutorial done, so after seven seconds the splash loads Menu
        // with ads already initialised.
        Launch(bylo: 3, daysAgo: 0);
        Play.Seconds(7.5f);

        Assert.Equal("Menu", Application.loadedLevelName);
        // The Reklama object survives the move to Menu, and both rewarded video and interstitial
        // report loaded there.
        Assert.NotNull(Engine.Find("Reklama"));
        Assert.True(Appodeal.isLoaded(Appodeal.REWARDED_VIDEO));
        Assert.True(Appodeal.isLoaded(Appodeal.INTERSTITIAL));
    }

    [Fact]
    public void Music_KeptIntoMenuPlayingAtSavedVolume()
    {
        // The splash's Music object must be the one tagged Music in Menu, still playing at the
        // saved 0.4.
        Launch(bylo: 3, daysAgo: 0);
        Play.Seconds(7.5f);

        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Same(SplashScene.Music, GameObject.FindGameObjectWithTag("Music"));
        Assert.True(SplashScene.MusicAud.isPlaying);
        Assert.Equal(0.4f, SplashScene.MusicAud.volume);
    }

    [Fact]
    public void Music_VolumeReloadedOnlyOnATouchAfterTwoSeconds()
    {
        Launch(bylo: 3, daysAgo: 0);
        // The new volume is saved, but the first tap at once keeps 0.4; only a tap after more than
        // two seconds reloads it as 0.2.
        PlayerPrefs.SetFloat("VolumeMusic", 0.2f);

        Play.Tap(540, 960);
        Assert.Equal(0.4f, SplashScene.MusicAud.volume);
        Play.Seconds(2.1f);
        Assert.Equal(0.4f, SplashScene.MusicAud.volume);
        Play.Tap(540, 960);
        Assert.Equal(0.2f, SplashScene.MusicAud.volume);
    }

    [Fact]
    public void Analytics_EventListPropertyAndTenSecondTicks()
    {
        // At start the splash logs the five-minute user property and registers eight events in
        // this order; after ten seconds one AllTimeInGame tick fires and TimeInGame is saved as
        // 10.
        Play.Start("Zastavka");
        Play.Frames(1);

        Assert.Contains("SetUserProperty TimeInGame TimeLessFiveMinutes", FirebaseAnalytics.Logged);
        Assert.Equal(new[]
        {
            "LogEvent EnterShop", "LogEvent ButtonMenu", "LogEvent SkipTutorial", "LogEvent TimeForLevels",
            "LogEvent Language", "LogEvent AllTimeInGame", "LogEvent Rating", "LogEvent GameOverLevel"
        }, FirebaseAnalytics.Logged.FindAll(l => l.StartsWith("LogEvent")));
        Play.Seconds(10.1f);
        Assert.Single(FirebaseAnalytics.Logged.FindAll(l => l == "LogEvent AllTimeInGame TimeInGame 10"));
        Assert.Equal(10f, PlayerPrefs.GetFloat("TimeInGame"));
    }

    [Theory]
    [InlineData(295f, true)]
    [InlineData(400f, false)]
    public void TimeInGame_PastFiveMinutesStopsSavingButKeepsTicking(float saved, bool crossesNow)
    {
        // TimeInGameNo 1 stops TimeInGame from being saved, though the ten-second tick is still
        // logged.
        Play.Start();
        PlayerPrefs.SetFloat("TimeInGame", saved);
        PlayerPrefs.SetInt("TimeInGameNo", 1);
        Engine.LoadScene("Zastavka");
        // From 295 the tick crosses 300 seconds and sets TimeMoreFiveMinutes; from 400 the line
        // was crossed earlier so the property is not set again, and TimeLessFiveMinutes is never
        // set.
        Play.Seconds(10.1f);

        Assert.Equal(saved, PlayerPrefs.GetFloat("TimeInGame"));
        Assert.Contains("LogEvent AllTimeInGame TimeInGame 10", FirebaseAnalytics.Logged);
        Assert.Equal(crossesNow, FirebaseAnalytics.Logged.Contains("SetUserProperty TimeInGame TimeMoreFiveMinutes"));
        Assert.DoesNotContain("SetUserProperty TimeInGame TimeLessFiveMinutes", FirebaseAnalytics.Logged);
    }

    [Fact]
    public void Watcher_FollowsTheGemValueAcrossScenes()
    {
        // Proverka starts on the Gem pref, so Pokazatel is 100, and it still tracks the value
        // after Menu loads and gems become 150.
        Launch(bylo: 3, daysAgo: 0);
        Assert.Equal(100f, SplashScene.Proverka.Pokazatel);

        Engine.LoadScene("Menu");
        PlayerPrefs.SetInt("Gem", 150);
        Play.Frames(1);

        Assert.Equal(150f, SplashScene.Proverka.Pokazatel);
    }

    [Fact]
    public void Watcher_ReadsAFloatWhenSetToFloats()
    {
        Play.Start("Zastavka");
        // Switching Proverka to floats and pointing it at VolumeMusic makes Pokazatel read the
        // first-launch volume of 1.
        SplashScene.Proverka.Ints = false;
        SplashScene.Proverka.Floats = true;
        SplashScene.Proverka.NamePlayerPrefs = "VolumeMusic";
        Play.Frames(1);

        Assert.Equal(1f, SplashScene.Proverka.Pokazatel);
    }
}
