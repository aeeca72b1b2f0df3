/*
 * Drives the Game scene the way play would. Load writes the menu's PlayerPrefs choices, loads the
 * scene and sends the player its landing message. After that, each new floor comes from sending
 * OnTriggerEnter2D to the newest NewFloorTrigger and stepping one frame. Floors, Reach and Climb
 * find floors through their "Destroys" marks, so they rely on FindGameObjectsWithTag returning
 * objects in the order Engine.objects received them, lowest floor first. Every test must call Load
 * before any helper, because the helpers read the loaded scene through G.
 */
using System.Collections.Generic;
using System.Linq;
using Com.cyriro.Climbninja;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using G = GameScene;

/// <summary>
/// Scene 2 "Game": floors generated as the player reaches them.
/// GeneracijaFloor rolls dice, so each test asserts only what the rules guarantee.
/// </summary>
public class FloorTests
{
    /// <summary>Opens the game as the menu does: the endless climb, or level 1 of a world; the player stands on the ground.</summary>
    private static void Load(string world = null, string language = "ENG", int maxFloor = 0)
    {
        Play.Start();
        PlayerPrefs.SetString("Language", language);
        PlayerPrefs.SetInt("BirdType", 1);
        PlayerPrefs.SetInt("Zhizni", 1);
        PlayerPrefs.SetInt("MaxEtazh", maxFloor);
        if (world == null)
            PlayerPrefs.SetInt("OsnLevel", 1);
        else
        {
            PlayerPrefs.SetInt(world + "Load", 1);
            // The AsianClassic level key is spelled "AsianClasicLevel", so that world is mapped by
            // hand; every other world uses its name plus "Level".
            PlayerPrefs.SetInt(world == "AsianClassic" ? "AsianClasicLevel" : world + "Level", 1);
        }
        Engine.LoadScene("Game");
        // The G.Down collider sent to the player lands it on the ground before any frame runs, and
        // the single frame then lets the scene react.
        G.PlayerObj.SendMessage("OnTriggerEnter2D", G.Down);
        Play.Frames(1);
    }

    /// <summary>The floors on the tower, lowest first (each carries its "Destroys" mark).</summary>
    private static List<GameObject> Floors() =>
        GameObject.FindGameObjectsWithTag("Destroys").Select(d => d.GetComponent<Destroyers>().GODestroy).ToList();

    /// <summary>The player reaches the newest floor's trigger; returns the floor it built.</summary>
    private static GameObject Reach()
    {
        // Only the newest floor still has a trigger, because a fired trigger is removed (the first
        // test checks this). The new floor is created last, so Last after the frame is the one
        // just built.
        Floors().Last().GetComponentInChildren<NewFloorTrigger>().gameObject.SendMessage("OnTriggerEnter2D", G.PlayerCollider);
        Play.Frames(1);
        return Floors().Last();
    }

    /// <summary>Climbs from floor 1 to the top one, showing each floor once built; the floor three below the top is removed, as in the game.</summary>
    private static void Climb(int top, System.Action<int, GameObject> each)
    {
        // Floor 1 is the scene's own G.FirstFloor and is never built by Reach, so counting starts
        // at 2.
        each(1, G.FirstFloor);
        for (int n = 2; n <= top; n++)
        {
            each(n, Reach());
            if (n > 3)
                G.DestroyDown.gameObject.SendMessage("OnTriggerEnter2D", GameObject.FindGameObjectsWithTag("Destroys")[0].GetComponent<Collider2D>());
        }
    }

    /// <summary>
    /// Only direct children of the floor count; anything nested deeper is not seen.
    /// </summary>
    private static GameObject[] On(GameObject floor, string tag) =>
        GameObject.FindGameObjectsWithTag(tag).Where(g => g.transform.parent == floor.transform).ToArray();

    private static string[] Bombs(GameObject floor) =>
        On(floor, "Enemy").Select(g => g.name).Where(n => n.StartsWith("Bomba")).ToArray();

    private static Text Label(GameObject floor) => floor.GetComponentInChildren<TextEtazh>().GetComponent<Text>();

    [Fact]
    public void FloorTrigger_BuildsTheNextFloor958HigherOnlyOnce()
    {
        Load();
        var trigger = Floors()[0].GetComponentInChildren<NewFloorTrigger>().gameObject;
        trigger.SendMessage("OnTriggerEnter2D", G.PlayerCollider);
        // The second message comes before the frame runs, so this checks that a repeated trigger
        // still builds just one floor.
        trigger.SendMessage("OnTriggerEnter2D", G.PlayerCollider);
        Play.Frames(1);
        Assert.Equal(2, Floors().Count);
        Assert.Equal(2, PlayerPrefs.GetInt("NumberEtazha"));
        Assert.Null(Floors()[0].GetComponentInChildren<NewFloorTrigger>());

        var third = Reach();
        // Floors stack 958 apart: floor 2 sits at 958 and floor 3 at 2 × 958 = 1916.
        Assert.Equal(1916f, third.transform.localPosition.y);
        Assert.Same(G.RoditelFloor, third.transform.parent);
        Assert.Equal(3, PlayerPrefs.GetInt("NumberEtazha"));
    }

    [Theory]
    [InlineData(0, 2)]
    [InlineData(50, 50)]
    public void MaxFloor_RisesOnlyAboveTheBest(int best, int after)
    {
        Load(maxFloor: best);
        Reach();
        Assert.Equal(after, PlayerPrefs.GetInt("MaxEtazh"));
    }

    [Theory]
    [InlineData("ENG", "Floor 2")]
    [InlineData("RUS", "Этаж 2")]
    public void FloorLabel_InTheLanguage_TurnsWhiteOnlyForThePlayer(string language, string text)
    {
        Load(language: language);
        var label = Label(Reach());
        Assert.Equal(text, label.text);
        // Reading the colour through Color32 rounds the float channel, so an alpha of 100/255 ≈
        // 0.392 comes back as exactly 100.
        Assert.Equal(100, ((Color32)label.color).a);

        // Floors()[1] is the floor just reached, and its gem's collider is used as a collider that
        // is not the player's.
        label.gameObject.SendMessage("OnTriggerEnter2D", On(Floors()[1], "Gem")[0].GetComponent<Collider2D>());
        Assert.Equal(100, ((Color32)label.color).a);
        label.gameObject.SendMessage("OnTriggerEnter2D", G.PlayerCollider);
        var white = (Color32)label.color;
        Assert.Equal((255, 255, 255, 255), (white.r, white.g, white.b, white.a));
    }

    [Fact]
    public void EndlessFloors_OneGemEach_HeartsOnTenthFloors_SwitchOnTenthThenEveryFifth()
    {
        Load();
        int hearts = 0, switches = 0;
        // Over 300 floors there are 30 tenth floors for hearts. After floor 10, the fifth floors
        // 15 to 300 give 58 places for switches. So the range asserts below allow anywhere from
        // one to every eligible floor.
        Climb(300, (n, floor) =>
        {
            Assert.Single(On(floor, "Gem"));
            var heart = On(floor, "Serdce");
            Assert.All(heart, h => Assert.Equal(400f, h.transform.localPosition.y));
            hearts += heart.Length;
            Assert.True(heart.Length == 0 || n % 10 == 0, "heart on floor " + n);
            var sw = On(floor, "Switch");
            if (n == 10)
                Assert.Single(sw);
            else if (n > 10)
                switches += sw.Length;
            // Because && binds tighter than ||, this reads as "no switch, or (n % 5 == 0 and n >=
            // 10)".
            Assert.True(sw.Length == 0 || n % 5 == 0 && n >= 10, "switch on floor " + n);
        });
        Assert.InRange(hearts, 1, 30);
        Assert.InRange(switches, 1, 58);
    }

    [Fact]
    public void EndlessBombs_FromFloor23_ComeMoreOften_PlainBelow50_RedFrom80_OffTheMiddle()
    {
        Load();
        // Below 50 the bomb floors are listed by hand (23 to 47, with gaps shrinking from 4 to 3).
        // Range(25, 15) × 2 then adds every even floor from 50 to 78.
        var due = new[] { 23, 27, 31, 35, 38, 41, 44, 47 }.Concat(Enumerable.Range(25, 15).Select(i => i * 2));
        Climb(85, (n, floor) =>
        {
            var bombs = Bombs(floor);
            // From floor 80 on, every floor must hold exactly one bomb, whether or not it is in
            // the list.
            if (n < 80 && !due.Contains(n))
                Assert.Empty(bombs);
            else
                Assert.Single(bombs);
            if (n < 50)
                Assert.All(bombs, b => Assert.Equal("Bomba(Clone)", b));
            if (n >= 80)
                Assert.All(bombs, b => Assert.Equal("BombaRed(Clone)", b));
            Assert.All(On(floor, "Enemy").Where(b => b.name.StartsWith("Bomba")),
                b => Assert.True(Mathf.Abs(b.transform.localPosition.x) >= 50f));
        });
    }

    [Fact]
    public void WorldBombs_RedOnlyFrom60()
    {
        Load("AsianClassic");
        int red = 0;
        Climb(79, (n, floor) =>
        {
            Assert.All(Bombs(floor), b => Assert.Equal(n < 60 ? "Bomba(Clone)" : "BombaRed(Clone)", b));
            // Only floors 60 to 79 add to red, and exactly 10 red bombs across those 20 floors is
            // expected.
            red += n >= 60 ? Bombs(floor).Length : 0;
        });
        Assert.Equal(10, red);
    }

    [Theory]
    [InlineData("AsianClassic")]
    [InlineData("NewEurope")]
    [InlineData("AmericanGold")]
    public void WorldFloor_PlacesFourTargetsInRows_NoGem_IconsShowTheWorld(string world)
    {
        Load(world);
        var floor = Reach();
        Assert.Empty(On(floor, "Gem"));
        var items = Enumerable.Range(1, 4).SelectMany(i => On(floor, world + i))
            .Select(g => g.transform.localPosition.y).OrderBy(y => y).ToArray();
        Assert.Equal(4, items.Length);
        for (int k = 0; k < 4; k++)
            Assert.InRange(items[k], -350f + 200f * k, -250f + 200f * k);
        var icons = GameObject.FindGameObjectWithTag("SsylkiForWorlds").GetComponent<SsylkiNaGOForWorlds>().Img;
        Assert.Equal(Enumerable.Range(1, 4).Select(i => world + i), icons.Select(i => i.sprite.name));
    }

    [Fact]
    public void WorldFloor_FinishedTargetsComeAsPlainBombs()
    {
        Load("NewEurope");
        for (int i = 1; i <= 4; i++)
            PlayerPrefs.SetInt("WE" + i, 1);
        var floor = Reach();
        Assert.Empty(Enumerable.Range(1, 4).SelectMany(i => On(floor, "NewEurope" + i)));
        Assert.Equal(Enumerable.Repeat("Bomba(Clone)", 4), Bombs(floor));
    }

    [Fact]
    public void Darkening_KeptTo15_Minus25PerFloorTo25_BlackAbove()
    {
        Load();
        var shade = new Dictionary<int, byte>();
        // Only the red channel is sampled. It stays at 255 through floor 15, then falls by 25 per
        // floor: 20 → 255 − 5 × 25 = 130 and 25 → 5. Floor 26 would be −20 and reads 0.
        Climb(26, (n, floor) => shade[n] = ((Color32)floor.GetComponentInChildren<ZatemnenieLevels>().GetComponent<Image>().color).r);
        Assert.Equal(255, shade[15]);
        Assert.Equal(230, shade[16]);
        Assert.Equal(130, shade[20]);
        Assert.Equal(5, shade[25]);
        Assert.Equal(0, shade[26]);
    }

    [Fact]
    public void FloorBehind_RemovedWhenItsDestroysMarkReachesTheBottomTrigger()
    {
        Load();
        Reach();
        // The first floor's own Destroys mark reaches the bottom trigger. After one frame
        // G.FirstFloor tests false, and only floor 2, at 958, is left.
        G.DestroyDown.gameObject.SendMessage("OnTriggerEnter2D", On(G.FirstFloor, "Destroys")[0].GetComponent<Collider2D>());
        Play.Frames(1);
        Assert.False(G.FirstFloor);
        Assert.Equal(958f, Floors().Single().transform.localPosition.y);
    }

    [Fact]
    public void Saw_StillTo9_AlwaysMovesFrom30()
    {
        Load();
        Climb(32, (n, floor) =>
        {
            bool moves = floor.GetComponentInChildren<PilaVverVniz>().Anim.enabled;
            // Floors 10 to 29 are left unchecked; only the two fixed ranges are asserted.
            if (n <= 9 || n >= 30)
                Assert.Equal(n >= 30, moves);
        });
    }

    [Fact]
    public void FarFloors_CollidersOff_NearOnesOn()
    {
        Load();
        Climb(17, (n, floor) => { });
        var floors = Floors();
        // The 0.2 seconds give the scene time to switch colliders before they are read: floors[1]
        // is expected to be near, and the newest floor far.
        Play.Seconds(0.2f);
        foreach (var (floor, near) in new[] { (floors[1], true), (floors.Last(), false) })
        {
            Assert.Equal(near, floor.GetComponentInChildren<TextEtazh>().GetComponent<BoxCollider2D>().enabled);
            Assert.Equal(near, floor.GetComponentInChildren<PilaVverVniz>().GetComponent<CircleCollider2D>().enabled);
        }
    }

    [Fact]
    public void SpikeEyes_ShutAtTimesAndOpenAgain()
    {
        Load();
        Climb(3, (n, floor) => { });
        var eyes = Floors().SelectMany(f => On(f, "Enemy")).Where(g => g.name.StartsWith("Shipy"))
            .Select(g => g.GetComponentInChildren<SpriteRenderer>()).ToArray();
        var shut = new bool[eyes.Length];
        bool reopened = false;
        // Eyes are sampled once per second, ten times, so a blink that shuts and reopens between
        // two samples goes unseen.
        for (int s = 0; s < 10; s++)
        {
            Play.Seconds(1f);
            for (int i = 0; i < eyes.Length; i++)
            {
                // This reads shut before it is updated, so reopened becomes true only when an eye
                // seen disabled in an earlier sample is enabled again.
                reopened |= shut[i] && eyes[i].enabled;
                shut[i] |= !eyes[i].enabled;
            }
        }
        Assert.True(reopened);
    }
}
