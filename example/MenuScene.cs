/*
 * Builds the menu scene's object tree in code. It creates each GameObject, adds the scripts and
 * wires their public fields to one another, then leaves the remaining panels to BuildPanels. Build
 * is the entry point and keeps handles in the static fields. Characters and Carousel are also
 * called by GameScene.Build, so the game scene's world shop reuses the same carousel setup. Steps
 * depend on earlier ones: Characters reads VybrannyiPers.Img, Carousel reads Ninja, and Unlock and
 * both OpenWorlds read Scroll. Calling Build again replaces every static handle with new objects.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene 1 "Menu", first half: the menu, the world menu, the character carousel, the shops, the
/// in-app purchases and the menu ads. BuildPanels (MenuScenePanels.cs) adds the other panels.
/// </summary>
public static partial class MenuScene
{
    // Objects and scripts a player (or a test) presses or reads.
    public static GameObject Canvas, ScriptShop;
    public static GameObject ButtonMenu, ButtonWorld, Shop, FonShop, SelectNinja, BuyPersy, Buy, BuySwitch;
    public static GameObject WindowNoADS, NoAdsButton;
    public static Text GemsText, BestScoreText;
    public static ScrollToButton Scroll;
    public static VyborNinja[] Ninja;                 // the five carousel characters, NumberNinja 1..5
    public static PometkaVybrPersWorlds PometkaMenu, PometkaWorlds;
    public static VybrannyiPersWorlds VybrannyiPers;
    public static UnlockPersonazhi Unlock;
    public static OpenWorlds OpenEurope, OpenAmerican;
    public static LoadLevel LoadAsian, LoadEurope, LoadAmerican;
    public static WorldsDannyeMenu DannyeAsian, DannyeEurope, DannyeAmerican;
    public static ShopSwitch Switches;
    public static CompleteProject.Purchaser20 Purchaser;
    public static FindShopScript ShopButtons;
    public static BuyNoADS NoAds;
    public static AnalyticsShop ShopAnalytics;
    public static StoGemZaVideo GemVideo;
    public static PokazReklamyPriOtkazeOtPokupkiPRO DeclineNoAds;
    public static ExitShop ShopExit;
    public static ButtonHome Home;
    public static SssylkiNaGOForMagaz MagazLinks;

    /// <summary>
    /// The order of the steps below matters, because several fields are filled from objects made a
    /// few lines earlier. For example, the shop Gems text must exist before the gem counter is
    /// wired at the end of the shop block, and Scroll must exist before Unlock and the world
    /// unlocks get it.
    /// </summary>
    public static void Build()
    {
        // With a null parent the canvas sits at the scene root and starts active, because of
        // Mk.Obj's default.
        Canvas = Mk.Obj("Canvas", null);
        var click = Mk.Obj("ZvukClick", Canvas).AddComponent<AudioSource>();
        click.clip = new AudioClip { name = "Click", length = 0.2f };
        // This one click source is shared by the carousel characters, Unlock, FindShopScript and
        // ShopSwitch. With playOnAwake off, it only sounds when one of them plays it.
        click.playOnAwake = false;

        // In-app purchases: the shop script lives in the scene, found by tag.
        ScriptShop = Wire.Obj("ScriptShop", null, "ScriptShop");
        // Purchaser.Scroll stays unset here and is filled once Carousel has made the
        // ScrollToButton.
        Purchaser = ScriptShop.AddComponent<CompleteProject.Purchaser20>();

        // Characters 1..10: sprite, extra lives and price (character 1 is free).
        var ninjaSpr = new Sprite[10];
        for (int i = 0; i < 10; i++)
            ninjaSpr[i] = new Sprite { name = "Ninja" + (i + 1) };
        // Both tables are indexed by character number minus one and have ten entries, like
        // ninjaSpr. Unlock gets all ten, while Characters reads only the first five lives. For
        // example, character 5 (index 4) brings 2 extra lives and costs 5000.
        int[] zhizni = { 0, 1, 1, 1, 2, 2, 2, 3, 3, 4 };
        int[] cenaPersy = { 0, 1000, 2000, 3000, 5000, 7500, 10000, 15000, 20000, 30000 };

        // Menu: gems (shown in the menu and the shop), best floor, buttons.
        GemsText = Mk.Text("Gems", Canvas);
        // The counter's txt and txt2 are assigned later, after the shop's own Gems text exists.
        // From then on the gem count shows in both places.
        var gems = GemsText.gameObject.AddComponent<Gems>();
        ButtonMenu = Mk.Obj("ButtonMenu", Canvas);
        BestScoreText = Mk.Text("BestScore", ButtonMenu);
        BestScoreText.gameObject.AddComponent<BestScore>();
        // Both PometkaVybrPersWorlds get the same Ninja array below. Only PometkaWorlds has truuu
        // set, which separates picking from the world menu from picking in the main menu.
        PometkaMenu = Mk.Obj("ButtonPlay", ButtonMenu).AddComponent<PometkaVybrPersWorlds>();
        ButtonWorld = Mk.Obj("ButtonWorld", ButtonMenu);
        ShopAnalytics = Mk.Obj("ButtonShop", ButtonMenu).AddComponent<AnalyticsShop>();
        ShopAnalytics.NameShop = "Menu";
        NoAdsButton = Mk.Obj("ButtonNoADS", ButtonMenu);
        NoAdsButton.AddComponent<NoAdsButtonInGame>();
        Mk.Obj("BanerDown", Canvas).AddComponent<BanerDown>();

        // 100 gems for a video: button with its text and timer, the message and the confirm window.
        var sprYes = new Sprite { name = "BonusYes" };
        // Mk.Image sets the sprite, so the bonus button starts with the same sprite that is stored
        // as SprYes.
        var bonus = Mk.Image("ButtonBonus", Canvas, sprYes).gameObject;
        Mk.Text("Text", bonus);
        GemVideo = bonus.AddComponent<StoGemZaVideo>();
        GemVideo.But = bonus;
        GemVideo.SprYes = sprYes;
        GemVideo.SprNo = new Sprite { name = "BonusNo" };
        GemVideo.TextTime = Mk.Text("Time", bonus);
        var noLoaded = Mk.Obj("MessegeNoLoaded", Canvas);
        GemVideo.MessegeNoLoaded = noLoaded.AddComponent<Animator>();
        GemVideo.MessegeError = Mk.Text("Text", noLoaded);
        GemVideo.MessegePokaz = Mk.Obj("MessegePokaz", Canvas, false);

        // Ad removal offer; declining it shows an ad.
        WindowNoADS = Mk.Obj("WindowNoADS", Canvas, false);
        DeclineNoAds = Mk.Obj("No", WindowNoADS).AddComponent<PokazReklamyPriOtkazeOtPokupkiPRO>();
        DeclineNoAds.GOOtkl = WindowNoADS;
        var restoreNoAds = Mk.Obj("Restore", WindowNoADS);

        // World menu: chosen character icon, three worlds (two bought with gems).
        var worlds = Mk.Obj("Worlds", Canvas);
        // The icon starts on character 1's sprite, and VybrannyiPers gets the whole ten-sprite
        // table to swap in.
        var iconPers = Mk.Image("IconPers", worlds, ninjaSpr[0]);
        VybrannyiPers = worlds.AddComponent<VybrannyiPersWorlds>();
        VybrannyiPers.Img = new[] { iconPers };
        VybrannyiPers.SprVybrPers = ninjaSpr;
        PometkaWorlds = Mk.Obj("ButtonSelectPers", worlds).AddComponent<PometkaVybrPersWorlds>();
        PometkaWorlds.truuu = true;
        // The maxLevel values 18, 21 and 40 are each one above the last-level indexes GameScene
        // gives PlayerController (17, 20, 39). The load keys are the same PlayerPrefs keys
        // GameScene checks to decide which world is running.
        DannyeAsian = Mk.World(Mk.Obj("AsianClassic", worlds), "AsianClasicLevel", "AsianClassic", 18, false, false, "AsianClassicLoad", out LoadAsian);
        var europe = Mk.Obj("NewEurope", worlds);
        // For the two paid worlds, the data panel and start button are built inside "Open", which
        // starts inactive, while "Closed" starts active. The OpenWorlds scripts below hold both
        // objects.
        var europeOpen = Mk.Obj("Open", europe, false);
        var europeClosed = Mk.Obj("Closed", europe);
        DannyeEurope = Mk.World(europeOpen, "NewEuropeLevel", "NewEurope", 21, true, false, "NewEuropeLoad", out LoadEurope);
        var american = Mk.Obj("AmericanGold", worlds);
        var americanOpen = Mk.Obj("Open", american, false);
        var americanClosed = Mk.Obj("Closed", american);
        DannyeAmerican = Mk.World(americanOpen, "AmericanGoldLevel", "AmericanGold", 40, false, true, "AmericanGoldLoad", out LoadAmerican);

        // Shop window (opens with "Enter", closes with "Exit") and its side background.
        Shop = Mk.Obj("Shop", Canvas, false);
        var shopAnim = Shop.AddComponent<Animator>();
        FonShop = Mk.Obj("FonShop", Shop);
        var fonAnim = FonShop.AddComponent<Animator>();
        var shopGems = Mk.Text("Gems", Shop);
        gems.txt = GemsText;
        gems.txt2 = shopGems;

        // Character carousel: choosing starts the game, or (from the world menu) only picks.
        SelectNinja = Mk.Obj("SelectNinja", Shop);
        var scroll = Mk.Obj("Scroll", SelectNinja);
        // Passing VybrannyiPers.Img means a character chosen in the carousel also updates the
        // world menu's icon.
        Ninja = Characters(scroll, ninjaSpr, zhizni, VybrannyiPers.Img, Shop, FonShop, click);
        PometkaMenu.VybNinja = Ninja;
        PometkaWorlds.VybNinja = Ninja;

        // Characters for sale: closed (price) or open.
        BuyPersy = Mk.Obj("BuyPersy", Shop, false);
        var persyUnlock = new GameObject[10];
        var persyOpen = new GameObject[10];
        var cenaText = new Text[10];
        var cenaTextClosed = new Text[10];
        // For each character, "Closed" (with the price text) is active for every entry but the
        // first, and "Open" only for the first, which matches the zero price at index 0. The lives
        // text hangs on the character itself, so it shows in both states.
        for (int i = 0; i < 10; i++)
        {
            var pers = Mk.Image("Pers" + (i + 1), BuyPersy, ninjaSpr[i]).gameObject;
            persyUnlock[i] = Mk.Obj("Closed", pers, i != 0);
            persyOpen[i] = Mk.Obj("Open", pers, i == 0);
            cenaText[i] = Mk.Text("Cena", persyUnlock[i]);
            cenaTextClosed[i] = Mk.Text("Zhizni", pers);
        }

        // Gem packs carousel; the first entry is the ad removal (hidden once bought).
        Buy = Mk.Obj("Buy", Shop, false);
        // Carousel fills this with nine pack objects, and the ad removal pack comes first.
        var scrollShop = Mk.Obj("ScrollShop", Buy);
        var messegeRestore = Mk.Obj("MessegeRestore", Buy, false);

        // Direction switches for gems.
        BuySwitch = Mk.Obj("BuySwitch", Shop, false);
        var scrollSwitch = Mk.Obj("ScrollSwitch", BuySwitch);
        var messegeBuy = Mk.Obj("MessegeBuy", BuySwitch, false);
        var noGems = Mk.Obj("NoGems", BuySwitch, false);

        // Shop buttons: home, to worlds, to characters, quick buy, exit.
        var downRamka = Mk.Obj("DownRamka", Shop);
        var homeImg = Mk.Image("ButtonHome", downRamka, null);
        Home = homeImg.gameObject.AddComponent<ButtonHome>();
        Home.Shop = Shop.transform;
        Home.Persy = scroll.transform;
        var toWorlds = Mk.Image("ToWorlds", downRamka, null);
        var toWorldsBut = toWorlds.gameObject.AddComponent<Button>();
        var toPersy = Mk.Obj("ToPersy", downRamka).AddComponent<Button>();
        var toPersyShop = Mk.Image("ToPersyShop", downRamka, null).gameObject;
        toPersyShop.AddComponent<Button>();
        // This inactive button object is shared by ExitShop, Unlock and SssylkiNaGOForMagaz.
        var butBuyShop = Mk.Obj("ButBuyShop", Shop, false);
        var buttonss = Mk.Obj("Buttonss", Shop);
        var but2 = Mk.Obj("But2", Shop);
        var exit = Mk.Image("ExitShop", Shop, null).gameObject;
        ShopExit = exit.AddComponent<ExitShop>();
        ShopExit.Shop = Shop;
        ShopExit.BuyPersy = BuyPersy;
        ShopExit.DownGranica = downRamka;
        ShopExit.Ninja = SelectNinja;
        ShopExit.Button = butBuyShop;
        ShopExit._animator = shopAnim;

        // Shop scripts on an object that stays active, so their touch tracking always runs.
        var magazine = Mk.Obj("Magazine", Canvas);
        // This single ScrollToButton instance goes to Purchaser, Unlock and both OpenWorlds, so
        // all of them move the same carousels.
        Scroll = Carousel(magazine, Ninja, scrollShop, scrollSwitch);
        Purchaser.Scroll = Scroll;

        Unlock = magazine.AddComponent<UnlockPersonazhi>();
        Unlock.PersyUnlock = persyUnlock;
        Unlock.PersyOpen = persyOpen;
        Unlock.CenaPersy = cenaPersy;
        Unlock.ZhizniPersy = zhizni;
        Unlock.CenaText = cenaText;
        Unlock.CenaTextClosed = cenaTextClosed;
        Unlock.Shop = Shop;
        Unlock.ButBuyShop = butBuyShop;
        Unlock._animator = shopAnim;
        Unlock.Scroll = Scroll;
        Unlock.ToPersy = toPersy;
        Unlock.ToPersyShop = toPersyShop;
        Unlock.FonShop = FonShop;
        Unlock.ButtonMenu = ButtonMenu;
        Unlock.ButtonWorld = ButtonWorld;
        Unlock.Aud = click;

        ShopButtons = magazine.AddComponent<FindShopScript>();
        ShopButtons.Aud = click;
        ShopButtons.MessegeRestore = messegeRestore;

        Switches = magazine.AddComponent<ShopSwitch>();
        // Cena and Nagrada are paired by index. Both have seven entries, matching the seven switch
        // items Carousel creates. For example, entry 2 costs 500 gems for 7 switches.
        Switches.Cena = new[] { 100, 250, 500, 1000, 2000, 4000, 8000 };
        Switches.Nagrada = new[] { 1, 3, 7, 15, 32, 70, 150 };
        Switches.Gem = shopGems;
        Switches.CenaMessege = Mk.Text("Cena", messegeBuy);
        Switches.OtnSp = Mk.Text("OtnSp", messegeBuy);
        Switches.MessegeBuy = messegeBuy;
        Switches.NoGems = noGems;
        Switches.Aud = click;

        NoAds = magazine.AddComponent<BuyNoADS>();
        NoAds.GO = WindowNoADS;
        NoAds.Restore = restoreNoAds;

        MagazLinks = magazine.AddComponent<SssylkiNaGOForMagaz>();
        MagazLinks.Shop = Shop;
        MagazLinks.Ninja = SelectNinja;
        MagazLinks.Button = butBuyShop;
        MagazLinks.BuySwitch = BuySwitch;
        MagazLinks.ScrollButton = magazine;
        MagazLinks._animator = shopAnim;

        // World unlocks: enough gems open the world, else the gem shop opens.
        OpenEurope = Mk.Obj("ButtonOpen", europeClosed).AddComponent<OpenWorlds>();
        OpenEurope.Open = europeOpen;
        OpenEurope.Closed = europeClosed;
        OpenEurope.NameLevel = "NewEuropeOpen";
        OpenEurope.Cena = 3000;
        OpenAmerican = Mk.Obj("ButtonOpen", americanClosed).AddComponent<OpenWorlds>();
        OpenAmerican.Open = americanOpen;
        OpenAmerican.Closed = americanClosed;
        OpenAmerican.NameLevel = "AmericanGoldOpen";
        OpenAmerican.Cena = 6000;
        foreach (var w in new[] { OpenEurope, OpenAmerican })
        {
            w.Shop = Shop;
            w.SelectNinja = SelectNinja;
            w.Buy = Buy;
            w.DownRamka = downRamka;
            w.Buttonss = buttonss;
            w.But2 = but2;
            w.BuySwitch = BuySwitch;
            w._animator = fonAnim;
            w.Shops = shopAnim;
            w.HomeButton = homeImg;
            w.ToWorlds = toWorlds;
            w.ToWorldsBut = toWorldsBut;
            w.Scroll = Scroll;
        }

        // BuildPanels runs last and gets the finished canvas as its parent.
        BuildPanels(Canvas);
    }

    /// <summary>Characters 1..5 under scroll (sprite, extra lives); choosing one shows it on icons and closes the shop.</summary>
    public static VyborNinja[] Characters(GameObject scroll, Sprite[] ninjaSpr, int[] zhizni, Image[] icons,
        GameObject shop, GameObject fonShop, AudioSource click)
    {
        // The count is fixed at five whatever the array lengths, so ninjaSpr and zhizni need at
        // least five entries; Build passes ten and GameScene passes five. Every character shares
        // the same icons, shop, background and click source, and NumberNinja runs from 1 to 5.
        var ninja = new VyborNinja[5];
        for (int i = 0; i < 5; i++)
        {
            var go = Mk.Image("Ninja" + (i + 1), scroll, ninjaSpr[i]).gameObject;
            var v = go.AddComponent<VyborNinja>();
            v.NumberNinja = i + 1;
            v.Zhizni = zhizni[i];
            v.txt = Mk.Text("Zhizni", go);
            v.ImgIconPers = icons;
            v.Shop = shop;
            v.FonShop = fonShop;
            v.Aud = click;
            ninja[i] = v;
        }
        return ninja;
    }

    /// <summary>
    /// The shop's carousels, laid out by a ScrollToButton on holder (an object that stays active): the
    /// characters (hidden while locked), the gem packs under scrollShop (first the ad removal) and the
    /// switch packs under scrollSwitch.
    /// </summary>
    public static ScrollToButton Carousel(GameObject holder, VyborNinja[] ninja, GameObject scrollShop, GameObject scrollSwitch)
    {
        // The nine names only set the pack objects' names, so trShop gets nine transforms with
        // "PackNoADS" first.
        string[] packs = { "NoADS", "100", "200", "500", "1000", "2500", "5000", "15000", "350000" };
        var trShop = new Transform[packs.Length];
        for (int i = 0; i < packs.Length; i++)
            trShop[i] = Mk.Obj("Pack" + packs[i], scrollShop).transform;
        var trSwitch = new Transform[7];
        for (int i = 0; i < 7; i++)
            trSwitch[i] = Mk.Obj("Switch" + (i + 1), scrollSwitch).transform;

        var scroll = holder.AddComponent<ScrollToButton>();
        // The carousel root is taken from the first character's parent, so ninja must be non-empty
        // with every character under one parent, as Characters builds them.
        scroll.Scroll = ninja[0].transform.parent;
        scroll.ScrollShop = scrollShop.transform;
        scroll.ScrollSwitch = scrollSwitch.transform;
        // ConvertAll keeps the order, so TrScroll[i] and GOScroll[i] both belong to ninja[i].
        scroll.TrScroll = System.Array.ConvertAll(ninja, n => n.transform);
        scroll.GOScroll = System.Array.ConvertAll(ninja, n => n.gameObject);
        scroll.TrShop = trShop;
        scroll.TrSwitch = trSwitch;
        scroll.NachaloScroll = 0;
        // The characters use a step of 400 canvas units, and the gem and switch packs use 600; all
        // three start at 0.
        scroll.OtstupScroll = 400;
        scroll.NachaloShop = 0;
        scroll.OtstupShop = 600;
        scroll.NachaloSwitch = 0;
        scroll.OtstupSwitch = 600;
        return scroll;
    }

    /// <summary>Small builders for this half of the scene.</summary>
    static class Mk
    {
        /// <summary>
        /// This wraps Wire.Obj with no tag; objects are active unless told otherwise.
        /// </summary>
        public static GameObject Obj(string name, GameObject parent, bool active = true)
        {
            return Wire.Obj(name, parent, null, active);
        }

        public static Text Text(string name, GameObject parent)
        {
            return Obj(name, parent).AddComponent<Text>();
        }

        public static Image Image(string name, GameObject parent, Sprite sprite)
        {
            var img = Obj(name, parent).AddComponent<Image>();
            img.sprite = sprite;
            return img;
        }

        /// <summary>
        /// One world's panel: level, the four targets and the reward (LevelLeght), the start
        /// button that loads the world's level in "Game" (Deact), and the all-done note (Completed).
        /// </summary>
        public static WorldsDannyeMenu World(GameObject panel, string nameWorld, string elementy, int maxLevel,
            bool two, bool three, string loadKey, out LoadLevel load)
        {
            // The two and three flags are copied as given. Build passes Europe with two set and
            // America with three set, and Asia with neither.
            var d = panel.AddComponent<WorldsDannyeMenu>();
            d.NameWorld = nameWorld;
            d.NameWorldForElementy = elementy;
            d.MaxLevel = maxLevel;
            d.TwoWorld = two;
            d.ThreeWorld = three;
            d.LevelLeght = Obj("LevelLeght", panel);
            d.TekLevel = Text("TekLevel", d.LevelLeght);
            d.NeedSobr1 = Text("NeedSobr1", d.LevelLeght);
            d.NeedSobr2 = Text("NeedSobr2", d.LevelLeght);
            d.NeedSobr3 = Text("NeedSobr3", d.LevelLeght);
            d.NeedSobr4 = Text("NeedSobr4", d.LevelLeght);
            d.Nagrada = Obj("Nagrada", d.LevelLeght);
            Text("Text", d.Nagrada);
            d.Deact = Obj("Deact", panel);
            var start = Obj("ButtonStart", d.Deact);
            d.ButtonStart = start.AddComponent<Button>();
            d.ButtonStartText = Text("Text", start);
            // The start button loads the "Game" scene with WorldsLevels set and the world's key in
            // Worlds. It is returned through load so Build can keep it as LoadAsian, LoadEurope or
            // LoadAmerican.
            load = start.AddComponent<LoadLevel>();
            load.NameLevel = "Game";
            load.Worlds = loadKey;
            load.WorldsLevels = true;
            // The all-done note starts hidden.
            d.Completed = Obj("Completed", panel, false);
            return d;
        }
    }
}
