/*
 * Drives the Menu scene through its public handlers and asserts on PlayerPrefs, scene objects, the
 * loaded level and the recorded ad and analytics calls. Each case starts from Menu, which resets
 * play, starts the ad SDK and writes prefs before the scene loads, so the scene reads them on
 * start-up. Taps and touches are sent before a handler because several handlers look at the
 * current touch: a plain tap buys, a swipe buys nothing, and some choices save only once the touch
 * has ended. Scenes are reloaded mid-case to show that purchases and choices survive in
 * PlayerPrefs.
 */
using System;
using AppodealAds.Unity.Api;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// Scene 1 "Menu", first half: world menu, world unlocks, characters, switch shop, in-app
/// purchases and the menu ads.
/// </summary>
public class MenuShopTests
{
    /// <summary>
    /// Touch point used for every tap and swipe; the swipe cases move 300 or 60 units away from it.
    /// </summary>
    const float X = 500f, Y = 1000f;

    /// <summary>A returning English-speaking player with these gems opens the menu (ads loaded as the splash does).</summary>
    private static void Menu(int gems, params (string key, int value)[] prefs)
    {
        // Play.Start runs first, so the prefs written below are the only ones present when the
        // scene loads.
        Play.Start();
        // Requests all three ad types, so banner, rewarded video and interstitial are loaded
        // before the menu asks for them.
        Appodeal.initialize("key", Appodeal.INTERSTITIAL | Appodeal.BANNER | Appodeal.REWARDED_VIDEO);
        PlayerPrefs.SetString("Language", "ENG");
        PlayerPrefs.SetInt("Gem", gems);
        foreach (var (key, value) in prefs)
            PlayerPrefs.SetInt(key, value);
        // Prefs are written before the load because the menu reads progress, gems and unlocks when
        // it starts.
        Engine.LoadScene("Menu");
        // Two frames pass so the scene's start-up work has run before any assertion.
        Play.Frames(2);
    }

    /// <summary>
    /// Unity's GetInt returns 0 for a key that was never set, so an unset key reads as 0.
    /// </summary>
    private static int Pref(string key) => PlayerPrefs.GetInt(key);

    [Fact]
    public void WorldMenuShowsProgress_StartingTheLevelLoadsGameForThatWorld()
    {
        // Europe is unlocked at level 2; the slot values 3 and 5 and the reward 250 are stored
        // under that level's keys and must appear on the Europe card.
        Menu(0, ("NewEuropeOpen", 1), ("NewEuropeLevel", 2), ("NewEurope12", 3), ("NewEurope42", 5),
            ("NewEuropeNagrada2", 250), ("OsnLevel", 1), ("AsianClasicLevel", 17));

        Assert.Equal("Level 18", MenuScene.DannyeAsian.TekLevel.text); // the world's last level is still offered
        Assert.False(MenuScene.DannyeAsian.Completed.activeSelf);
        Assert.Equal("Level 21", MenuScene.DannyeEurope.TekLevel.text);
        Assert.Equal("3", MenuScene.DannyeEurope.NeedSobr1.text);
        Assert.Equal("5", MenuScene.DannyeEurope.NeedSobr4.text);
        Assert.Equal("level rewards  250", MenuScene.DannyeEurope.Nagrada.GetComponentInChildren<UnityEngine.UI.Text>().text);

        // Starting the Europe level marks NewEuropeLoad and clears OsnLevel before the Game scene
        // loads, as the asserts below show.
        MenuScene.LoadEurope.OpenLevel();
        Play.Frames(1);

        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Equal(1, Pref("NewEuropeLoad"));
        Assert.Equal(0, Pref("OsnLevel"));
    }

    [Fact]
    public void UnlockWorld_SpendsGemsElseOpensShop()
    {
        // With 4000 gems the Europe unlock costs 3000 and leaves 1000, which is too few for the
        // American unlock.
        Menu(4000);

        MenuScene.OpenEurope.OpenLevel();
        Play.Frames(1);

        Assert.Equal(1, Pref("NewEuropeOpen"));
        Assert.True(MenuScene.OpenEurope.Open.activeSelf);
        Assert.False(MenuScene.OpenEurope.Closed.activeSelf);
        Assert.Equal("1000", MenuScene.GemsText.text);

        // The failed unlock leaves gems and the unlock pref untouched, opens the shop on its buy
        // page instead of character selection, and starts the shop animation's Enter state.
        MenuScene.OpenAmerican.OpenLevel();

        Assert.Equal(0, Pref("AmericanGoldOpen"));
        Assert.Equal(1000, Pref("Gem"));
        Assert.True(MenuScene.Shop.activeSelf);
        Assert.True(MenuScene.Buy.activeSelf);
        Assert.False(MenuScene.SelectNinja.activeSelf);
        Assert.Equal("Enter", MenuScene.OpenAmerican.Shops.LastState);
    }

    [Fact]
    public void WorldPrice_ExactlyThePriceIsEnough()
    {
        // Exactly 3000 gems unlocks Europe and leaves 0, so the price check accepts equality and
        // does not open the shop.
        Menu(3000);

        MenuScene.OpenEurope.OpenLevel();

        Assert.Equal(1, Pref("NewEuropeOpen"));
        Assert.Equal(0, Pref("Gem"));
        Assert.False(MenuScene.Shop.activeSelf);
    }

    [Fact]
    public void Characters_BuyThenCarouselShowsItAndChoosingInWorldAndMenu()
    {
        Menu(2000);

        // A plain tap comes first because the buy handlers ignore a press that has turned into a
        // swipe.
        Play.Tap(X, Y);
        // Buy3 spends all 2000 gems and sets UnlockPers2, the flag behind carousel entry Ninja[2].
        MenuScene.Unlock.Buy3();

        Assert.Equal(1, Pref("UnlockPers2"));
        Assert.Equal(0, Pref("Gem"));

        // Reloading shows the unlock is read back from PlayerPrefs: Ninja[2] appears and the still
        // locked Ninja[1] stays hidden.
        Engine.LoadScene("Menu");
        Play.Frames(1);
        Assert.True(MenuScene.Ninja[2].gameObject.activeSelf);
        Assert.False(MenuScene.Ninja[1].gameObject.activeSelf);

        MenuScene.Shop.SetActive(true);
        MenuScene.SelectNinja.SetActive(true);
        // PometkaWorlds.Smena switches the carousel to world mode, where a choice is saved only
        // once the touch ends and the scene stays on Menu.
        MenuScene.PometkaWorlds.Smena();
        Play.Tap(X, Y);
        MenuScene.Ninja[2].Vybor();
        Engine.Touch(X, Y, TouchPhase.Ended);
        Play.Frames(1);

        // BirdType is the carousel index plus one: Ninja[2] saves 3, and later Ninja[0] saves 1.
        Assert.Equal(3, Pref("BirdType"));
        Assert.Equal("Ninja3", MenuScene.VybrannyiPers.Img[0].sprite.name);
        Assert.False(MenuScene.Shop.activeSelf);
        Assert.Equal("Menu", Application.loadedLevelName);

        Engine.LoadScene("Menu");
        Play.Frames(1);
        Assert.Equal("Ninja3", MenuScene.VybrannyiPers.Img[0].sprite.name);

        MenuScene.Shop.SetActive(true);
        MenuScene.SelectNinja.SetActive(true);
        // PometkaMenu.Smena switches to menu mode, where choosing loads Game at once and sets
        // Zhizni to 0.
        MenuScene.PometkaMenu.Smena();
        Play.Tap(X, Y);
        MenuScene.Ninja[0].Vybor();
        Play.Frames(1);

        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Equal(1, Pref("BirdType"));
        Assert.Equal(0, Pref("Zhizni"));

        // Inside a world level, the world shop offers only the unlocked characters.
        PlayerPrefs.DeleteKey("OsnLevel");
        PlayerPrefs.SetInt("AsianClassicLoad", 1);
        Engine.LoadScene("Game");
        Play.Frames(1);
        Assert.False(GameScene.Ninja[1].gameObject.activeSelf);
        Assert.True(GameScene.Ninja[2].gameObject.activeSelf);
        GameScene.Shop.SetActive(true);
        GameScene.PometkaWorlds.Smena();
        Play.Tap(X, Y);
        GameScene.Ninja[2].Vybor();
        Engine.Touch(X, Y, TouchPhase.Ended);
        Play.Frames(1);
        Assert.Equal(3, Pref("BirdType"));
        Assert.False(GameScene.Shop.activeSelf);
    }

    [Fact]
    public void Character_TooFewGems_OpensShopAndKeepsItLocked()
    {
        // 1999 is one gem short of the 2000 character price, so the unlock is refused and the shop
        // opens with its background and without the menu button.
        Menu(1999);

        Play.Tap(X, Y);
        MenuScene.Unlock.Buy3();

        Assert.Equal(0, Pref("UnlockPers2"));
        Assert.Equal(1999, Pref("Gem"));
        Assert.True(MenuScene.Shop.activeSelf);
        Assert.True(MenuScene.FonShop.activeSelf);
        Assert.False(MenuScene.ButtonMenu.activeSelf);
    }

    [Fact]
    public void Carousel_OnlySecondUnlocked_ShowsItRightAfterFirstWithNoGaps()
    {
        // Only UnlockPers2 is set, so the carousel keeps entries 0, 2 and 4, hides 1 and 3, and
        // closes the gap so the three shown entries sit at 0, 400 and 800.
        Menu(0, ("UnlockPers2", 1));
        var s = MenuScene.Scroll;

        Assert.Equal(new[] { 0f, 400f, 800f }, s.PositionsXScroll);
        Assert.Equal(0f, s.TrScroll[0].localPosition.x);
        Assert.Equal(400f, s.TrScroll[2].localPosition.x);
        Assert.Equal(800f, s.TrScroll[4].localPosition.x);
        Assert.Equal(new[] { true, false, true, false, true }, Array.ConvertAll(s.GOScroll, g => g.activeSelf));
        Assert.Equal(3, s.PositionsStepScroll.Length);
    }

    [Fact]
    public void ChoosingInWorld_AfterTheTouchHasEnded_SavesAndClosesShop()
    {
        // In world mode the choice below comes after the touch ended, so it saves at once:
        // Ninja[4] gives BirdType 5 and closes the shop.
        Menu(0);
        MenuScene.Shop.SetActive(true);
        MenuScene.SelectNinja.SetActive(true);
        MenuScene.PometkaWorlds.Smena();
        Play.Tap(X, Y);
        Engine.Touch(X, Y, TouchPhase.Ended);
        Play.Frames(1);
        MenuScene.Ninja[4].Vybor();
        Play.Frames(1);

        Assert.Equal(5, Pref("BirdType"));
        Assert.False(MenuScene.Shop.activeSelf);
    }

    [Theory]
    [InlineData(100f, TouchPhase.Ended)]
    [InlineData(Y, TouchPhase.Canceled)]
    public void Carousel_SwipeEndingLowOrCancelled_SnapsToTheNextCharacter(float endY, TouchPhase phase)
    {
        // Both cases swipe 300 left and then end either far below the start point or by
        // cancelling; either way the carousel snaps one step to index 1, which sits at -400.
        Menu(0);
        MenuScene.Shop.SetActive(true);
        Engine.Touch(X, Y, TouchPhase.Began);
        Play.Frames(1);
        Engine.Touch(X - 300, Y, TouchPhase.Moved);
        Play.Frames(1);
        Engine.Touch(X - 300, endY, phase);
        // A full second lets the snap movement finish before the position is read.
        Play.Seconds(1);

        Assert.Equal(1, MenuScene.Scroll.EndNumberPositionsScroll);
        Assert.Equal(-400f, MenuScene.Scroll.Scroll.localPosition.x, 1f);
    }

    [Fact]
    public void BuySwitches_TapSpendsGemsAndShowsReward()
    {
        // Buy2 costs 250 and gives 3 switches, so 300 gems become 50 and the purchase message
        // shows +3, -250 and the new balance.
        Menu(300);

        Play.Tap(X, Y);
        MenuScene.Switches.Buy2();

        Assert.Equal(50, Pref("Gem"));
        Assert.Equal(3, Pref("SwitchSave"));
        Assert.True(MenuScene.Switches.MessegeBuy.activeSelf);
        Assert.Equal("+3", MenuScene.Switches.CenaMessege.text);
        Assert.Equal("-250", MenuScene.Switches.OtnSp.text);
        Assert.Equal("50", MenuScene.Switches.Gem.text);
    }

    [Fact]
    public void SwitchPurchase_SwipeBuysNothing_TooFewGemsShowsMessage()
    {
        Menu(300);

        // The 60-unit move makes the press a swipe, so Buy1 afterwards spends nothing and shows no
        // purchase message.
        Engine.Touch(X, Y, TouchPhase.Began);
        Play.Frames(1);
        Engine.Touch(X + 60, Y, TouchPhase.Moved);
        Play.Frames(1);
        MenuScene.Switches.Buy1();

        Assert.Equal(300, Pref("Gem"));
        Assert.False(MenuScene.Switches.MessegeBuy.activeSelf);

        // After a plain tap Buy3 is refused with 300 gems, showing NoGems and leaving SwitchSave
        // at 0.
        Play.Tap(X, Y);
        MenuScene.Switches.Buy3();

        Assert.Equal(300, Pref("Gem"));
        Assert.Equal(0, Pref("SwitchSave"));
        Assert.True(MenuScene.Switches.NoGems.activeSelf);
    }

    [Fact]
    public void PaidStore_GemPackAdRemovalAndRestore()
    {
        Menu(0);
        // With FakeStore.Pays set, every store purchase and restore completes.
        FakeStore.Pays = true;
        // Sets the shop name sent with purchase analytics; each of the two completed purchases
        // below logs EnterShop Menu 1, hence the count of 2.
        MenuScene.ShopAnalytics.NameShopToPurchaser20();

        Play.Tap(X, Y);
        // The 500 pack adds exactly 500 gems to the starting 0.
        MenuScene.ShopButtons.Buy500();
        Assert.Equal(500, Pref("Gem"));

        MenuScene.WindowNoADS.SetActive(true);
        // Ad removal sets NoADS, closes its window and hides the first shop pack, TrShop[0].
        MenuScene.NoAds.Buy();
        Assert.Equal(1, Pref("NoADS"));
        Assert.False(MenuScene.WindowNoADS.activeSelf);
        Assert.False(MenuScene.Scroll.TrShop[0].gameObject.activeSelf);
        Assert.Equal(2, FirebaseAnalytics.Logged.FindAll(l => l == "LogEvent EnterShop Menu 1").Count);

        // NoADS is removed and the scene reloaded so that only Restoresss can bring the flag back.
        PlayerPrefs.DeleteKey("NoADS");
        Engine.LoadScene("Menu");
        Play.Frames(1);
        MenuScene.NoAds.Restoresss();

        Assert.Equal(1, Pref("NoADS"));
    }

    [Fact]
    public void AdRemoval_BoughtWhileShopShowsItsLastPack_SnapsToTheNewLastPack()
    {
        Menu(0);
        FakeStore.Pays = true;
        // With 0 gems the American unlock opens the shop; eight Rights calls then scroll its pack
        // list to the last pack.
        MenuScene.OpenAmerican.OpenLevel();
        for (int i = 0; i < 8; i++)
            MenuScene.Scroll.Rights();
        MenuScene.WindowNoADS.SetActive(true);
        MenuScene.NoAds.Buy();
        // Buying ad removal hides the first pack, and after the snap the list must rest on the new
        // last pack at -4200.
        Play.Seconds(1);

        Assert.Equal(-4200f, MenuScene.Scroll.ScrollShop.localPosition.x, 1f);
    }

    [Fact]
    public void Store_Unpaid_ChangesNothing()
    {
        // FakeStore.Pays is left unset, so the purchases and restore fail and every value, window
        // and shop pack must stay as it was, with no EnterShop event logged.
        Menu(100);

        Play.Tap(X, Y);
        MenuScene.ShopButtons.Buy500();
        MenuScene.WindowNoADS.SetActive(true);
        MenuScene.NoAds.Buy();
        MenuScene.NoAds.Restoresss();

        Assert.Equal(100, Pref("Gem"));
        Assert.Equal(0, Pref("NoADS"));
        Assert.True(MenuScene.WindowNoADS.activeSelf);
        Assert.True(MenuScene.Scroll.TrShop[0].gameObject.activeSelf);
        Assert.DoesNotContain(FirebaseAnalytics.Logged, l => l.StartsWith("LogEvent EnterShop"));
    }

    [Fact]
    public void MenuAds_BannerVideoForGemsAndAdOnDecliningAdRemoval()
    {
        // TutorialEnd 1 with no NoADS shows the bottom banner and the ad-removal button; 5 is the
        // daily rewarded-video allowance.
        Menu(0, ("TutorialEnd", 1), ("100GemForDay", 5));

        Assert.Contains(Appodeal.BANNER_BOTTOM, Appodeal.Shown);
        Assert.True(MenuScene.NoAdsButton.activeSelf);

        // Pokaz only opens the prompt; ShowReklama plays the rewarded video and then pays 100
        // gems, lowers the allowance from 5 to 4 and stores today's day.
        MenuScene.GemVideo.Pokaz();
        Assert.True(MenuScene.GemVideo.MessegePokaz.activeSelf);
        MenuScene.GemVideo.ShowReklama();

        Assert.Equal(100, Pref("Gem"));
        Assert.Equal(4, Pref("100GemForDay"));
        Assert.Equal(DateTime.Now.Day, Pref("DayForReklama"));
        Assert.Contains(Appodeal.REWARDED_VIDEO, Appodeal.Shown);
        Assert.Equal("BONUS 100 sp", MenuScene.GemVideo.MessegeError.text);
        Assert.False(MenuScene.GemVideo.MessegePokaz.activeSelf);

        MenuScene.WindowNoADS.SetActive(true);
        // Declining ad removal closes the window, shows an interstitial as the latest ad and sets
        // the music volume to 0.
        MenuScene.DeclineNoAds.No();

        Assert.False(MenuScene.WindowNoADS.activeSelf);
        Assert.Equal(Appodeal.INTERSTITIAL, Appodeal.Shown[^1]);
        Assert.Equal(0f, MenuScene.Music.GetComponent<AudioSource>().volume);
    }

    [Theory]
    [InlineData(0, 0, false, true)]
    [InlineData(1, 1, false, false)]
    public void Banner_OnlyAfterTutorialAndUntilAdsRemoved(int tutorialEnd, int noAds, bool banner, bool noAdsButton)
    {
        // The banner needs TutorialEnd 1 and NoADS unset: row one fails the tutorial check and
        // still shows the button, row two has ads removed and shows neither.
        Menu(0, ("TutorialEnd", tutorialEnd), ("NoADS", noAds));

        Assert.Equal(banner, Appodeal.Shown.Contains(Appodeal.BANNER_BOTTOM));
        Assert.Equal(noAdsButton, MenuScene.NoAdsButton.activeSelf);
    }

    [Fact]
    public void VideoBonus_LastViewStartsTimerAndRefusesUntilItEnds()
    {
        var now = DateTime.Now;
        // Allowance 1 on today's day, so this view is the last one allowed.
        Menu(0, ("100GemForDay", 1), ("DayForReklama", now.Day));
        // ChasyForReklama holds the time of day in seconds, here the current time, so the wait
        // starts now.
        PlayerPrefs.SetFloat("ChasyForReklama", now.Hour * 3600 + now.Minute * 60 + now.Second);

        MenuScene.GemVideo.ShowReklama();
        Play.Frames(1);

        Assert.Equal(0, Pref("100GemForDay"));
        Assert.Equal(100, Pref("Gem"));
        // The last view drops the allowance to 0 and starts a four-hour wait, so the display
        // begins at 3:59.
        Assert.StartsWith("3:59:", MenuScene.GemVideo.TextTime.text);

        // While the wait runs, Pokaz opens no prompt and shows the wait message instead.
        MenuScene.GemVideo.Pokaz();

        Assert.False(MenuScene.GemVideo.MessegePokaz.activeSelf);
        Assert.Equal("Video is not avialable yet! Please wait before timer will be finished", MenuScene.GemVideo.MessegeError.text);
    }

    [Theory]
    [InlineData(0, 3600, 0)]
    [InlineData(0, 4 * 3600, 5)]
    [InlineData(1, 0, 5)]
    public void VideoBonus_TimerCountsFromSavedTimeAndRestoresAllowanceAfterFourHours(int daysAgo, int secondsAgo, int allowance)
    {
        // Sets the pref up without the Menu helper so 100GemForDay is 0 while the saved day and
        // time vary.
        var now = DateTime.Now;
        Play.Start();
        Appodeal.initialize("key", Appodeal.INTERSTITIAL | Appodeal.BANNER | Appodeal.REWARDED_VIDEO);
        PlayerPrefs.SetString("Language", "ENG");
        PlayerPrefs.SetInt("100GemForDay", 0);
        PlayerPrefs.SetInt("DayForReklama", now.AddDays(-daysAgo).Day);
        // Saved time is secondsAgo before now: one hour ago leaves the allowance at 0 with 2:59
        // shown, four hours ago restores all 5, and any other day restores 5 whatever the time.
        PlayerPrefs.SetFloat("ChasyForReklama", now.Hour * 3600 + now.Minute * 60 + now.Second - secondsAgo);
        Engine.LoadScene("Menu");
        Play.Frames(2);

        Assert.Equal(allowance, Pref("100GemForDay"));
        // GemVideo stays enabled only while counting down; once restored the button shows BONUS.
        Assert.Equal(allowance == 0, MenuScene.GemVideo.enabled);
        if (allowance == 0)
            Assert.StartsWith("2:59:", MenuScene.GemVideo.TextTime.text);
        else
            Assert.Equal("BONUS", MenuScene.GemVideo.But.GetComponentInChildren<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void VideoBonus_NotLoaded_ShowsErrorAndGivesNothing()
    {
        // Ads are never initialised here, so the rewarded video is not loaded: the button shows
        // BonusNo, the connection message appears and neither gems nor allowance change.
        Play.Start();
        PlayerPrefs.SetString("Language", "ENG");
        PlayerPrefs.SetInt("100GemForDay", 5);
        Engine.LoadScene("Menu");
        Play.Frames(1);

        MenuScene.GemVideo.Pokaz();
        MenuScene.GemVideo.ShowReklama();

        Assert.Equal("BonusNo", MenuScene.GemVideo.But.GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal("Video is not avialable yet! Please check your internet connection or try later", MenuScene.GemVideo.MessegeError.text);
        Assert.False(MenuScene.GemVideo.MessegePokaz.activeSelf);
        Assert.Equal(0, Pref("Gem"));
        Assert.Equal(5, Pref("100GemForDay"));
    }

    // The shop's own buttons

    [Fact]
    public void ShopButtons_HomeReturnsTheCarousels_ExitHidesTheShopAfterItsAnimationStarts()
    {
        // The shop and Home are made active and given a frame so Home finds its Shop and Persy
        // transforms before they are moved.
        Menu(0);
        MenuScene.Shop.SetActive(true);
        MenuScene.Home.gameObject.SetActive(true);
        Play.Frames(1);
        var shop = MenuScene.Home.Shop;
        var persy = MenuScene.Home.Persy;
        float shopY = shop.position.y, persyX = persy.position.x;
        shop.position = new Vector2(shop.position.x, shopY + 500f);
        persy.position = new Vector2(persyX - 400f, persy.position.y);

        // Act moves both transforms back to where they stood, undoing the 500 upward and 400
        // leftward shifts.
        MenuScene.Home.Act();
        Assert.Equal(shopY, shop.position.y);
        Assert.Equal(persyX, persy.position.x);

        // Exit only starts the Exit animation; the shop and its button are hidden two frames
        // later, not during the call.
        MenuScene.ShopExit.Exit();
        Assert.Equal("Exit", MenuScene.ShopExit._animator.LastState);
        Assert.True(MenuScene.Shop.activeSelf);
        Play.Frames(2);
        Assert.False(MenuScene.Shop.activeSelf);
        Assert.False(MenuScene.ShopExit.Button.activeSelf);
    }
}
