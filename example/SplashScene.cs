using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene 0 "Zastavka": the splash. First-launch setup, daily bonus, language picker, ads start-up,
/// the kept music object, analytics and the PlayerPrefs watcher.
/// </summary>
public static class SplashScene
{
    // Handles for the host and tests (a button press is a call on these).
    public static GameObject Music;
    public static AudioSource MusicAud;
    public static OneZapusk One;
    public static Bonus Bon;
    public static Canvas Canv;
    public static VyborJazyka Vybor;
    public static SelectedLangToZastavka SelectedLang;
    public static GameObject BonusPanel;
    public static Text GemText;
    public static Text NameEndBonus;
    public static Image IkonkaPersonazha;
    public static Transform Pozdr;
    public static GameObject[] Solved;
    public static Transform[] Ikonki;
    public static ProverkaPlayerPrefs Proverka;

    public static void Build()
    {
        // The music object: kept across scenes; OneZapusk sits on it and sets its volume.
        Music = Wire.Obj("Music", null, "Music");
        MusicAud = Music.AddComponent<AudioSource>();
        MusicAud.clip = new AudioClip { name = "MusicFon", length = 120f };
        MusicAud.playOnAwake = false; // Bonus.LoadLev starts it when the splash ends
        Music.AddComponent<DontDestroy>().MusicBool = true;
        One = Music.AddComponent<OneZapusk>();
        // Level targets (levels from 0); Europe is stored +3 and America +5 by OneZapusk.
        One.AsianClassic1 = Ramp(18, 2, 3);
        One.AsianClassic2 = Ramp(18, 2, 4);
        One.AsianClassic3 = Ramp(18, 1, 4);
        One.AsianClassic4 = Ramp(18, 1, 5);
        One.NewEurope1 = Ramp(21, 1, 3);
        One.NewEurope2 = Ramp(21, 1, 4);
        One.NewEurope3 = Ramp(21, 0, 4);
        One.NewEurope4 = Ramp(21, 0, 5);
        One.AmericanGold1 = Ramp(40, 1, 4);
        One.AmericanGold2 = Ramp(40, 1, 5);
        One.AmericanGold3 = Ramp(40, 0, 5);
        One.AmericanGold4 = Ramp(40, 0, 6);
        // Level rewards in gems: +10 per level.
        One.NagradaAsia = Ramp(18, 50, 1, 10);
        One.NagradaEurope = Ramp(21, 100, 1, 10);
        One.NagradaAmerika = Ramp(40, 150, 1, 10);

        // The canvas stays off while the splash shows; Bonus.Zastavka turns it on after 7 s.
        var canvas = Wire.Obj("Canvas");
        Canv = canvas.AddComponent<Canvas>();
        Canv.enabled = false;
        Bon = canvas.AddComponent<Bonus>();

        // The bonus panel: seven day icons with their "claimed" marks, the marker, gems, the week's prize.
        BonusPanel = Wire.Obj("Bonus", canvas, null, false);
        var bonusTitle = Wire.Lang(Wire.Obj("Title", BonusPanel), "DAILY BONUS", "ЕЖЕДНЕВНЫЙ БОНУС");
        Ikonki = new Transform[7];
        Solved = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            var day = Wire.Obj("Day" + (i + 1), BonusPanel);
            day.transform.localPosition = new Vector3(-420f + 140f * i, 200f, 0f);
            Ikonki[i] = day.transform;
            Solved[i] = Wire.Obj("Solved", day, null, false);
        }
        Pozdr = Wire.Obj("Pozdr", BonusPanel).transform;
        GemText = Wire.Obj("Gem", BonusPanel).AddComponent<Text>();
        NameEndBonus = Wire.Obj("NameEndBonus", BonusPanel).AddComponent<Text>();
        IkonkaPersonazha = Wire.Obj("IkonkaPersonazha", BonusPanel).AddComponent<Image>();

        Bon.Gem = GemText;
        Bon.Pozdr = Pozdr;
        Bon.Solved = Solved;
        Bon.Ikonki = Ikonki;
        Bon.Nagrada = new[] { 10, 15, 20, 25, 30, 40 }; // gems for days 1-6 of each week
        Bon.BonusGO = BonusPanel;
        Bon.NameEndBonus = NameEndBonus;
        Bon.IkonkaPersonazha = IkonkaPersonazha;
        Bon.IkonkiPersov = new[]
        {
            new Sprite { name = "NinjaBoy" }, new Sprite { name = "NinjaGirl" },
            new Sprite { name = "NinjaMaster" }, new Sprite { name = "Gems1000" }
        };
        Bon.Canv = Canv;

        // The first-launch language picker: ENG/RUS buttons call Vybor.ENG()/RUS(), the dropdown SelectedLang.Selected().
        var picker = Wire.Obj("VyborJazyka", canvas, null, false);
        Vybor = picker.AddComponent<VyborJazyka>();
        Vybor.Bon = Bon;
        Vybor.Menu = false;
        Bon.VyborJazyka = picker;
        var drop = Wire.Obj("Dropdown", picker);
        SelectedLang = drop.AddComponent<SelectedLangToZastavka>();
        SelectedLang.DropSelected = drop.AddComponent<Dropdown>();
        SelectedLang.Vyb = Vybor;
        SelectedLang.Lan = new[]
        {
            Wire.Lang(Wire.Obj("Title", picker), "CHOOSE LANGUAGE", "ВЫБЕРИТЕ ЯЗЫК"),
            bonusTitle
        };

        // Ads start-up, kept across scenes (the bottom banner lives in Menu and Game).
        Wire.Obj("Reklama").AddComponent<InicReklama>();

        Wire.Obj("AnalyticsTimeInGame").AddComponent<AnalyticsTimeInGame>();
        Wire.Obj("FireBaseAnalytics").AddComponent<FireBaseAnalyticsMy>();

        // Debug watcher of one PlayerPrefs value.
        Proverka = Wire.Obj("ProverkaPlayerPrefs").AddComponent<ProverkaPlayerPrefs>();
        Proverka.NamePlayerPrefs = "Gem";
        Proverka.Ints = true;
    }

    /// <summary>count numbers: start + step * (i / every).</summary>
    private static int[] Ramp(int count, int start, int every, int step = 1)
    {
        var a = new int[count];
        for (int i = 0; i < count; i++)
            a[i] = start + step * (i / every);
        return a;
    }
}
