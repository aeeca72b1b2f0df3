/*
 * Drives the Game scene through the Play and Engine helpers and checks what a run leaves behind in
 * PlayerPrefs, the UI texts, the cloud database and the logged analytics. Each test first calls
 * Load, which writes a returning player's stored values, lets the test override them, loads the
 * scene and runs one frame so the scene has read them. Climb, Spawn and HitAfterGrace build on
 * that: taps move the run on, spawned prefabs sit on G.RoditelFloor as floor items do, and a
 * contact after 3.2 s of climbing falls outside the start grace. G is the GameScene alias whose
 * static members give the scene's objects.
 */
using System;
using System.Linq;
using AppodealAds.Unity.Api;
using Com.cyriro.Climbninja;
using Firebase.Analytics;
using Firebase.Database;
using UnityEngine;
using Xunit;
using G = GameScene;

/// <summary>
/// Scene 2 "Game" as the menu opens it: the endless climb, a world level, saving the player,
/// the in-game ads, the cloud save, effect volume, the switch button's place and the level time.
/// </summary>
public class GameTests
{
    /// <summary>A returning player (character 2, two extra lives, 100 gems, one switch) opens the endless climb.</summary>
    private static void Load(Action prefs = null)
    {
        Play.Start();
        PlayerPrefs.SetInt("OsnLevel", 1);
        PlayerPrefs.SetInt("BirdType", 2);
        PlayerPrefs.SetInt("Zhizni", 2);
        PlayerPrefs.SetInt("Gem", 100);
        PlayerPrefs.SetInt("SwitchSave", 1);
        PlayerPrefs.SetFloat("VolumeZvuki", 1f);
        PlayerPrefs.SetString("Language", "ENG");
        // prefs runs after the defaults and before LoadScene, so a test's value replaces the
        // default and the scene reads it as it starts.
        prefs?.Invoke();
        Engine.LoadScene("Game");
        // One frame lets the scene's start-up code run before the test reads any object.
        Play.Frames(1);
    }

    /// <summary>Taps low on the screen every fifth of a second, as a player keeps climbing.</summary>
    private static void Climb(float seconds)
    {
        // Ceiling rounds up, so a span that is not a whole number of frames still runs at least
        // that long.
        int frames = (int)Math.Ceiling(seconds / Play.Dt);
        for (int i = 0; i < frames; i++)
        {
            // i starts at 0, so the first tap lands on the first frame. The tap height of 800 is
            // low on the screen; a tap at 1700 does not climb.
            if (i % 12 == 0)
                Engine.Tap(540f, 800f);
            Engine.Frame(Play.Dt);
        }
    }

    /// <summary>An item from the Resources prefabs placed on the tower, as the floors place them.</summary>
    private static GameObject Spawn(string prefab, float x = 0f, float y = 0f, Transform parent = null)
    {
        var go = UnityEngine.Object.Instantiate(Resources.Load("Worlds/" + prefab) as GameObject);
        // The parent is set before the position, so x and y are in the parent's space, which is
        // the floor unless a test passes another parent.
        go.transform.SetParent(parent ?? G.RoditelFloor);
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>Climbs past the 3 s grace of the run's start, then touches a bomb.</summary>
    private static void HitAfterGrace(string bomb = "Bomba")
    {
        // 3.2 s is just past the 3 s start grace, so the contact below is counted as a hit.
        Climb(3.2f);
        Play.Contact(G.PlayerObj, Spawn(bomb));
        Play.Frames(1);
    }

    private static int? Cloud(string user, string key)
    {
        // Result blocks until the read completes. A null Value means the key is absent and gives
        // null. Convert.ToInt32 accepts whichever numeric type the value comes back as.
        var value = FirebaseDatabase.DefaultInstance.RootReference.Child(user).Child(key).GetValueAsync().Result.Value;
        return value == null ? (int?)null : Convert.ToInt32(value);
    }

    [Fact]
    public void Run_TapsClimbFloorsAndGems_FallEndsWithScoreAndBestFloor()
    {
        Load();
        // BirdType 2 shows the p2 character and hides p1.
        Assert.True(Engine.Find("p2").activeSelf);
        Assert.False(Engine.Find("p1").activeSelf);

        Climb(2f);
        // Climbing scrolls Levels down rather than moving the player up.
        Assert.True(G.Levels.localPosition.y < -300f);
        var trigger = Engine.Find("NewFloorTrigger");
        Play.Contact(trigger, G.PlayerObj);
        Play.Frames(1);
        // Touching the trigger raises the floor number from 1 to 2.
        Assert.Equal(2, PlayerPrefs.GetInt("NumberEtazha"));
        // The same trigger has been moved up to the next floor at 958.
        Assert.Equal(958f, Engine.Find("NewFloorTrigger").transform.parent.localPosition.y);

        Play.Contact(G.PlayerObj, GameObject.FindGameObjectsWithTag("Gem")[0]);
        Play.Frames(1);
        // Gem 100 plus the one gem taken gives 101.
        Assert.Equal("101", G.GemText.text);

        // No more taps follow, so the player falls until GameOver appears.
        Assert.True(Play.Until(() => G.GameOver.activeSelf));
        Play.Frames(1);
        Assert.True(G.LosePanel.GetComponent<Animator>().enabled);
        // The score of 1 matches the single gem taken in this run, and Best and SaveNumberEtazha
        // keep this run's values.
        Assert.Equal("1", G.ScoreText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Best"));
        Assert.Equal("2", G.BestFloorText.text);
        Assert.Equal(2, PlayerPrefs.GetInt("SaveNumberEtazha"));

        var fallen = G.Players.localPosition; // the run is over: taps move nothing behind the screen
        Climb(1f);
        Assert.Equal(fallen, G.Players.localPosition);
    }

    [Fact]
    public void TapInTopSixthOfScreen_DoesNotClimb()
    {
        Load();
        for (int i = 0; i < 60; i++)
        {
            if (i % 12 == 0)
                Engine.Tap(540f, 1700f);
            Engine.Frame(Play.Dt);
        }

        // A tap in the top sixth leaves the tower where it was, so the player only falls.
        Assert.Equal(0f, G.Levels.localPosition.y);
        Assert.True(G.Players.localPosition.y < -100f);
    }

    /// <summary>
    /// Rows: one switch in stock is used and the gems stay the same. With an empty stock, 100 gems
    /// pay 50. With 10 gems, which is less than 50, nothing changes.
    /// </summary>
    [Theory]
    [InlineData(1, 100, 0, 100, true)]   // from stock
    [InlineData(0, 100, 0, 50, true)]    // stock empty: GemZaSwitch gems
    [InlineData(0, 10, 0, 10, false)]    // too few gems: nothing
    public void DirectionSwitch_UsesStockThenGems_ElseNothing(int stock, int gems, int stockAfter, int gemsAfter, bool turns)
    {
        Load(() =>
        {
            PlayerPrefs.SetInt("SwitchSave", stock);
            PlayerPrefs.SetInt("Gem", gems);
        });
        float facing = G.PlayerObj.transform.localScale.x;

        G.Player.SmenaNapravlenija();

        Assert.Equal(stockAfter, PlayerPrefs.GetInt("SwitchSave"));
        Assert.Equal(gemsAfter, PlayerPrefs.GetInt("Gem"));
        // A turn shows as the sign of localScale.x flipping.
        Assert.Equal(turns ? -facing : facing, G.PlayerObj.transform.localScale.x);
        // SwitchText shows the gem price of 50 in every row.
        Assert.Equal("50", G.SwitchText.text);
    }

    [Fact]
    public void Hit_CostsALife_SecondHitWithinGraceCostsNothing()
    {
        Load();
        HitAfterGrace();
        // Two stored extra lives drop to one after the first hit.
        Assert.Equal(1, PlayerPrefs.GetInt("ZhizniUI"));
        Assert.Equal("1", G.LivesText.text);

        // Half a second after the hit is still inside that hit's grace, so the second bomb costs
        // nothing and the player keeps playing.
        Climb(0.5f);
        Play.Contact(G.PlayerObj, Spawn("Bomba"));
        Play.Frames(1);

        Assert.Equal(1, PlayerPrefs.GetInt("ZhizniUI"));
        Assert.True(G.Player.enabled);
    }

    [Fact]
    public void RedBomb_FirstOfTheRunWarns_CostsFiveLives()
    {
        Load(() =>
        {
            PlayerPrefs.SetInt("Zhizni", 6);
            // IzbegatRed is already 1, yet the first red bomb of this run still shows its warning
            // while the second does not.
            PlayerPrefs.SetInt("IzbegatRed", 1); // warned in an earlier run
        });
        var first = Spawn("BombaRed");
        Play.Frames(1);
        var second = Spawn("BombaRed", 40f);
        Play.Frames(1);
        Assert.True(first.GetComponent<IzbegatOneBomba>().GO.activeSelf);
        Assert.False(second.GetComponent<IzbegatOneBomba>().GO.activeSelf);

        HitAfterGrace("BombaRed");

        // Six lives minus the five a red bomb costs leaves 1.
        Assert.Equal(1, PlayerPrefs.GetInt("ZhizniUI"));
        Assert.True(G.Player.enabled);
    }

    [Fact]
    public void HitWithNoLivesLeft_EndsTheRun()
    {
        // With no extra lives, the hit ends the run; the gem taken first makes the score 1.
        Load(() => PlayerPrefs.SetInt("Zhizni", 0));
        Climb(1f);
        Play.Contact(G.PlayerObj, GameObject.FindGameObjectsWithTag("Gem")[0]);
        HitAfterGrace();

        Assert.False(G.Player.enabled);
        Assert.Equal("1", G.ScoreText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Best"));
        // The lose panel's animator may start later than GameOver, so the wait allows 30 frames.
        Assert.True(Play.Until(() => G.LosePanel.GetComponent<Animator>().enabled, 30));
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]  // the tap pressed the switch button
    public void JumpSound_PlaysThroughSoundManager_NotOnSwitchTap(bool switchPressed, bool sounds)
    {
        // An effects volume of 0.4 is set so the test can check that the jump sound takes its
        // volume from it.
        Load(() => PlayerPrefs.SetFloat("VolumeZvuki", 0.4f));
        var source = G.Sounds.GetComponent<AudioSource>();

        Engine.Tap(540f, 800f);
        // The switch is pressed in the same frame as the tap, which is the case where no jump
        // sound plays.
        if (switchPressed)
            G.Player.SmenaNapravlenija();
        Engine.Frame(Play.Dt);

        Assert.Equal(sounds, source.isPlaying);
        if (sounds)
        {
            Assert.Equal(Constants.BIRD_SOUND, source.clip.name);
            Assert.Equal(0.4f, source.volume);
        }
    }

    [Fact]
    public void SavePlayer_ClearsEnemiesAround_PlayResumesAfterWait()
    {
        Load();
        Climb(0.5f);
        // near sits at the player's position under G.Players; far is high on the floor, out of
        // reach.
        var near = Spawn("Bomba", G.PlayerObj.transform.localPosition.x, G.PlayerObj.transform.localPosition.y, G.Players);
        var far = Spawn("Bomba", 0f, 3000f);
        var body = G.PlayerObj.GetComponent<Rigidbody2D>();
        // The body is made kinematic so the test can see that SavePLayer holds it and later lets
        // it go.
        body.isKinematic = true;

        G.Player.SavePLayer();
        Climb(0.5f);
        // Unity's == null is true for a destroyed object: the enemy near the player is gone and
        // the far one remains.
        Assert.True(near == null);
        Assert.False(far == null);
        Assert.True(body.isKinematic);

        Climb(0.6f);
        // By 1.1 s after the save the hold is released and the player moves again.
        Assert.False(body.isKinematic);
        Assert.True(G.Player.enabled);
    }

    [Fact]
    public void WorldLevel_FourTargets_FinishedTargetTurnsRestToBombs_VictoryPaysAndAdvances()
    {
        Load(() =>
        {
            // Deleting OsnLevel and setting AsianClassicLoad opens the world level instead of the
            // endless climb.
            PlayerPrefs.DeleteKey("OsnLevel");
            PlayerPrefs.SetInt("AsianClassicLoad", 1);
            PlayerPrefs.SetInt("AsianClasicLevel", 2);
            for (int k = 1; k <= 4; k++)
                PlayerPrefs.SetInt("AsianClassic" + k + "2", k == 1 ? 2 : 1);
            PlayerPrefs.SetInt("AsianClassicNagrada2", 70);
        });
        Assert.True(G.WorldsGO.activeSelf);
        Assert.Equal(new[] { "2", "1", "1", "1" }, G.NeedTexts.Select(t => t.text));

        Play.Contact(G.PlayerObj, Spawn("AsianClassic1"));
        Play.Frames(5);
        Assert.Equal("1", G.NeedTexts[0].text);
        // rest is another target 1 that is still on the floor when target 1 is finished.
        var rest = Spawn("AsianClassic1", 40f, 200f);
        Play.Contact(G.PlayerObj, Spawn("AsianClassic1"));
        Play.Frames(5);
        Assert.True(rest == null);
        // The finished target's remaining copy is replaced by a Bomba at the same floor height of
        // 200.
        Assert.Contains(GameObject.FindGameObjectsWithTag("Enemy"),
            g => g.name == "Bomba(Clone)" && g.transform.parent == G.RoditelFloor && g.transform.localPosition.y == 200f);

        for (int k = 2; k <= 4; k++)
        {
            Play.Contact(G.PlayerObj, Spawn("AsianClassic" + k));
            Play.Frames(5);
        }

        Assert.Equal(new[] { "0", "0", "0", "0" }, G.NeedTexts.Select(t => t.text));
        Assert.True(G.Victory.activeSelf);
        Assert.Equal("VICTORY", G.Player.TextVictory.text);
        // 100 gems plus the level reward of 70 gives 170, and the level moves from 2 to 3.
        Assert.Equal(170, PlayerPrefs.GetInt("Gem"));
        Assert.Equal(3, PlayerPrefs.GetInt("AsianClasicLevel"));
        Assert.True(G.Player.ButtonNext.activeSelf);
        Assert.Equal("NEXT LEVEL", G.Player.ButtonNext.GetComponentInChildren<UnityEngine.UI.Text>().text);

        // No tap after the victory: the run is over, not lost.
        int propusk = PlayerPrefs.GetInt("ReklamaPropuskaemaja");
        Play.Seconds(3f);
        Assert.True(G.Victory.activeSelf);
        Assert.False(G.GameOver.activeSelf);
        Assert.DoesNotContain(FirebaseAnalytics.Logged, l => l.Contains("GameOverLevel") || l.Contains("MaxLevel"));
        Assert.Equal(propusk, PlayerPrefs.GetInt("ReklamaPropuskaemaja"));
    }

    [Theory]
    [InlineData("AsianClassicLoad", "AsianClasicLevel", "AsianClassic", 17)]
    [InlineData("NewEuropeLoad", "NewEuropeLevel", "NewEurope", 20)]
    [InlineData("AmericanGoldLoad", "AmericanGoldLevel", "AmericanGold", 39)]
    public void WorldLastLevel_VictoryOffersNoNextLevel(string load, string levelKey, string world, int last)
    {
        Load(() =>
        {
            PlayerPrefs.DeleteKey("OsnLevel");
            PlayerPrefs.SetInt(load, 1);
            PlayerPrefs.SetInt(levelKey, last);
            for (int k = 1; k <= 4; k++)
                PlayerPrefs.SetInt(world + k + last, 1);
        });
        for (int k = 1; k <= 4; k++)
        {
            Play.Contact(G.PlayerObj, Spawn(world + k));
            Play.Frames(5);
        }

        Assert.True(G.Victory.activeSelf);
        Assert.False(G.Player.ButtonNext.activeSelf);
        Assert.Equal(last + 1, PlayerPrefs.GetInt(levelKey));
    }

    [Fact]
    public void LifeForVideo_ShowsRewardedVideoAndAddsLife()
    {
        // Appodeal is set up inside prefs, so it is ready before the scene loads.
        Load(() => Appodeal.initialize("key", Appodeal.INTERSTITIAL | Appodeal.BANNER | Appodeal.REWARDED_VIDEO));

        G.LifeButton.ShowMessege();
        // The message pauses the player until MyPause resumes play.
        Assert.False(G.Player.enabled);
        G.LifeButton.Yes();
        Assert.Contains(Appodeal.REWARDED_VIDEO, Appodeal.Shown);
        // The rewarded video adds one life to the two stored ones.
        Assert.Equal(3, PlayerPrefs.GetInt("ZhizniUI"));

        G.Player.MyPause();
        Play.Frames(1);
        Assert.True(G.Player.enabled);
        Assert.Equal("3", G.LivesText.text);
    }

    [Fact]
    public void FifthLostRun_OffersAdRemovalAndRestartsTheCount()
    {
        Load(() =>
        {
            Appodeal.initialize("key", Appodeal.INTERSTITIAL | Appodeal.BANNER | Appodeal.REWARDED_VIDEO);
            PlayerPrefs.SetInt("Zhizni", 0);
            // The count is 4, so this loss is the fifth; it resets the count to 0 and offers ad
            // removal.
            PlayerPrefs.SetInt("ReklamaPropuskaemaja", 4);
        });
        HitAfterGrace();

        Assert.Equal(0, PlayerPrefs.GetInt("ReklamaPropuskaemaja"));
        Assert.True(G.MessegeNoASD.activeSelf);
    }

    [Fact]
    public void SignedIn_LostRunSavesGemsAndSwitchesToCloud()
    {
        Load(() =>
        {
            // AutGood and UserID mark a signed-in player. The run is lost without taps, and the
            // cloud is then polled until both values arrive.
            PlayerPrefs.SetInt("AutGood", 1);
            PlayerPrefs.SetString("UserID", "u1");
            PlayerPrefs.SetInt("Gem", 120);
            PlayerPrefs.SetInt("SwitchSave", 3);
        });

        Assert.True(Play.Until(() => G.GameOver.activeSelf));
        Assert.True(Play.Until(() => Cloud("u1", "Gem") == 120 && Cloud("u1", "SwitchSave") == 3));
    }

    [Fact]
    public void EffectSourcesFollowEffectsVolume()
    {
        Load(() => PlayerPrefs.SetFloat("VolumeZvuki", 0.3f));

        var sources = Engine.Find("Canvas").GetComponent<VolumeInGameLevel>().Aud;
        Assert.All(sources, s => Assert.Equal(0.3f, s.volume));
    }

    [Fact]
    public void SwitchButtonPlacedWhereThePlayerPutIt()
    {
        Load(() =>
        {
            PlayerPrefs.SetFloat("SwitchPosX", 3.5f);
            // The stored values are applied as the button's world position.
            PlayerPrefs.SetFloat("SwitchPosY", -7f);
        });

        Assert.Equal(3.5f, G.SwitchButton.transform.position.x);
        Assert.Equal(-7f, G.SwitchButton.transform.position.y);
    }

    [Fact]
    public void LevelEnd_LogsTimeForLevels()
    {
        Load();

        Assert.True(Play.Until(() => G.GameOver.activeSelf));
        // Only the prefix is checked; the time that follows it varies.
        Assert.Contains(FirebaseAnalytics.Logged, l => l.StartsWith("LogEvent TimeForLevels TimeInGame "));
    }
}
