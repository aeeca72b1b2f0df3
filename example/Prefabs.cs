using Com.cyriro.Climbninja;
using UnityEngine;
using UnityEngine.UI;

// The prefabs the scripts load from Resources (plus the spike prefabs the floor refers to).
// "MyPrefabFloor/Floor" is one floor of the tower: 958 canvas units tall, centred on its origin; the Game
// scene puts the first one under "RoditelFloor" at y 0 and each floor's NewFloorTrigger puts the next 958
// higher. Local layout (x: the player bounces at -120 / 122; items go in -90..90, y -350..300, heart 400):
//   Floor            RectTransform, GeneracijaFloor: gem, heart, bombs, switch, world items in Awake, the
//                    wall spikes (ShipyLeft1/2, ShipyRight1/2 with VysotaShipov) in Start, all as children
//     Fon            Image + ZatemnenieLevels (darkened from floor 16, black from 26)
//     StartShipy (0,-400), EndShipy (0,330)    the spikes fill this height
//     ShipyLeft (-120,0), ShipyRight (120,0)   the spike columns on the walls
//     TextEtazh      (0,-430) Text "Floor N"; trigger band (BoxCollider2D + ActColliderGorizont), white on the player
//     NewFloorTrigger (0,-300) trigger (BoxCollider2D + ActBoxCollider); Floor = this floor
//     Pila           (120,420) saw: tag/layer Enemy, CircleCollider2D + ActCircleCollider, Animator (off) + PilaVverVniz
//     Destroys       (0,479) tag "Destroys", BoxCollider2D, Destroyers.GODestroy = this floor
// Not in the floor (the Game scene has them): "RoditelFloor", "Player", "SsylkiForWorlds", the "Down" ground.
public static class Prefabs
{
    public static void Register()
    {
        // Pickups and bombs, spawned by GeneracijaFloor (Bomba also turns finished world targets into bombs).
        var gem = Item("Gem", "Gem");
        gem.AddComponent<Animator>();                 // plays "PodborGemAnimka" when picked up
        Engine.RegisterState("PodborGemAnimka", 1f, (picked, t) =>
        {
            // The pickup fades the gem's image from opaque to clear (the tutorial's gems too).
            var image = picked.GetComponent<Image>();
            var color = image.color;
            color.a = 1f - t;
            image.color = color;
        });
        var bonus = Ui("Bonus", gem);
        var plus = Ui("TextBonus", bonus);
        plus.AddComponent<Text>();                    // shows "+N" on pickup
        plus.AddComponent<DestroyGemEffect>();        // the pickup animation's events
        Add("Worlds/Gem", gem);
        Add("Worlds/Serdce", Item("Serdce", "Serdce"));
        Add("Worlds/Switch", Item("Switch", "Switch"));
        Add("Worlds/Bomba", Bomba("Bomba"));
        var red = Bomba("BombaRed");
        var warning = Ui("Izbegat", red, 0f, 120f);   // the warning shown with the first red bomb of a run
        warning.AddComponent<Image>().sprite = new Sprite { name = "Izbegat" };
        warning.SetActive(false);
        red.AddComponent<IzbegatOneBomba>().GO = warning;
        Add("Worlds/BombaRed", red);

        // World targets: the tag tells the player which target it is; the floor copies the sprite to the icons.
        foreach (var world in new[] { "AsianClassic", "NewEurope", "AmericanGold" })
            for (int i = 1; i <= 4; i++)
                Add("Worlds/" + world + i, Item(world + i, world + i));

        // Wall spikes (project prefabs outside Resources; registered only so they leave the scene).
        var left = new[] { Ship("ShipyLeft1", 100f, true), Ship("ShipyLeft2", 160f, false) };
        var right = new[] { Ship("ShipyRight1", 100f, true), Ship("ShipyRight2", 160f, false) };
        foreach (var s in left)
            Add("MyPrefabFloor/" + s.name, s);
        foreach (var s in right)
            Add("MyPrefabFloor/" + s.name, s);

        Add("MyPrefabFloor/Floor", Floor(left, right));
    }

    static GameObject Floor(GameObject[] left, GameObject[] right)
    {
        var floor = Ui("Floor", null);
        var gen = floor.AddComponent<GeneracijaFloor>();

        var fon = Ui("Fon", floor);
        fon.AddComponent<Image>().sprite = new Sprite { name = "Floor" };
        fon.AddComponent<ZatemnenieLevels>();

        gen.StartShipy = Ui("StartShipy", floor, 0f, -400f).transform;
        gen.EndShipy = Ui("EndShipy", floor, 0f, 330f).transform;
        gen.ShipyLeft = Ui("ShipyLeft", floor, -120f, 0f).transform;
        gen.ShipyRight = Ui("ShipyRight", floor, 120f, 0f).transform;
        gen.PrefabLeft = left;
        gen.PrefabRight = right;
        gen.Otstup = 270f;              // overwritten in Awake (350 - 3 per floor, clamped)
        gen.MinimalnyiOtstup = 150f;    // smallest gap, from floor 67
        gen.MaxElementsOneLine = 4;     // kept on floors 40..50
        gen.UslozhnenieShipov = 15;     // walls filled independently from floor 15
        gen.PojavlZhizni = 50;          // heart chance every tenth floor
        gen.MaxVerOtst = 60;            // gap chance 60% less 1 per floor, down to 20%
        gen.MinVerOtst = 20;

        var label = Ui("TextEtazh", floor, 0f, -430f);
        label.AddComponent<Text>().color = new Color32(255, 255, 255, 100);
        label.AddComponent<BoxCollider2D>();
        label.AddComponent<ActColliderGorizont>();
        label.AddComponent<TextEtazh>();

        var trigger = Ui("NewFloorTrigger", floor, 0f, -300f);
        trigger.AddComponent<BoxCollider2D>();
        trigger.AddComponent<ActBoxCollider>();
        trigger.AddComponent<NewFloorTrigger>().Floor = floor.transform;

        var pila = Ui("Pila", floor, 120f, 420f, "Enemy");
        pila.layer = LayerMask.NameToLayer("Enemy");
        pila.AddComponent<Image>().sprite = new Sprite { name = "Pila" };
        pila.AddComponent<CircleCollider2D>();
        pila.AddComponent<ActCircleCollider>();
        var anim = pila.AddComponent<Animator>();
        anim.enabled = false;           // moves up and down once PilaVverVniz turns it on
        pila.AddComponent<PilaVverVniz>().Anim = anim;

        var destroys = Ui("Destroys", floor, 0f, 479f, "Destroys");
        destroys.AddComponent<BoxCollider2D>();
        destroys.AddComponent<Destroyers>().GODestroy = floor;
        return floor;
    }

    /// <summary>A pickup: image, circle trigger switched by distance to the player.</summary>
    static GameObject Item(string name, string tag)
    {
        var go = Ui(name, null, 0f, 0f, tag);
        go.AddComponent<Image>().sprite = new Sprite { name = name };
        go.AddComponent<CircleCollider2D>();
        go.AddComponent<ActCircleCollider>();
        return go;
    }

    /// <summary>A bomb: an enemy that explodes (animation, DestroyBombaTime switched on by the player).</summary>
    static GameObject Bomba(string name)
    {
        var go = Item(name, "Enemy");
        go.layer = LayerMask.NameToLayer("Enemy");
        go.AddComponent<Animator>();
        var boom = go.AddComponent<AudioSource>();
        boom.clip = new AudioClip { name = "BoomSound", length = 1f };
        boom.playOnAwake = false;
        go.AddComponent<DestroyBombaTime>().enabled = false;
        return go;
    }

    /// <summary>A wall spike of the given height with a blinking eye; polygon (vertical check) or box (wall check).</summary>
    static GameObject Ship(string name, float height, bool polygon)
    {
        var go = Ui(name, null, 0f, 0f, "Enemy");
        go.layer = LayerMask.NameToLayer("Enemy");
        go.AddComponent<Image>().sprite = new Sprite { name = name };
        if (polygon)
        {
            go.AddComponent<PolygonCollider2D>();
            go.AddComponent<ActMeshCollider>();
        }
        else
        {
            go.AddComponent<BoxCollider2D>();
            go.AddComponent<ActBoxColliderStenka>();
        }
        go.AddComponent<VysotaShipov>().Vysota = height;
        var eye = Ui("Glaz", go);
        eye.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Glaz" };
        eye.AddComponent<EnemyCloseEye>();
        return go;
    }

    static GameObject Ui(string name, GameObject parent, float x = 0f, float y = 0f, string tag = null)
    {
        // Roots are built inactive so no script wakes before the prefab leaves the scene.
        var go = Wire.Obj(name, parent, tag, parent != null);
        go.AddComponent<RectTransform>();
        go.transform.localPosition = new Vector2(x, y);
        return go;
    }

    static void Add(string path, GameObject prefab)
    {
        Engine.RegisterPrefab(path, prefab);
        prefab.SetActive(true);
    }
}
