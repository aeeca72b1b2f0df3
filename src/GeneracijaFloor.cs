/*
 * Builds one floor of the level once, at scene start. Awake reads the saved floor number and the
 * persistent counters from PlayerPrefs, derives the gap chance, gap size and run length, loads the
 * theme prefabs from Resources, and scatters pickups, bombs and decorations under this object.
 * Start then stacks spike prefabs up the left and right walls between two marker transforms. Awake
 * must run first, because Start reads Tek, Max, Otstup and the other values it sets. The spike
 * steps call themselves recursively and share Tek, VysotaPredGO, KolOtstup and Otst, so each step
 * builds on the position the previous step left behind.
 */
using UnityEngine;
using UnityEngine.UI;

public class GeneracijaFloor : MonoBehaviour
{
    [Tooltip("ГО расположенные в сарте уровня и в конце, используются для определения старта расстановки шипов и окончания расположения шипов, так же указывают координаты для правых ГО и левых ГО")]
    public Transform StartShipy;
    [Tooltip("ГО расположенные в сарте уровня и в конце, используются для определения старта расстановки шипов и окончания расположения шипов, так же указывают координаты для правых ГО и левых ГО")]
    public Transform EndShipy;
    [Tooltip("ГО расположенные в сарте уровня и в конце, используются для определения старта расстановки шипов и окончания расположения шипов, так же указывают координаты для правых ГО и левых ГО")]
    public Transform ShipyLeft;
    [Tooltip("ГО расположенные в сарте уровня и в конце, используются для определения старта расстановки шипов и окончания расположения шипов, так же указывают координаты для правых ГО и левых ГО")]
    public Transform ShipyRight;
    [Tooltip("Массив префабов левой стороны шипов и правой стороны шипов")]
    public GameObject[] PrefabLeft;
    [Tooltip("Массив префабов левой стороны шипов и правой стороны шипов")]
    public GameObject[] PrefabRight;
    /// <summary>
    /// Read once in Awake and never changed afterwards.
    /// </summary>
    private float Max;               //Координата Y конца расположения шипов
    /// <summary>
    /// Advanced by every gap and placement and then read back from the placed spike, so between
    /// steps it holds the centre Y of the latest spike, or the start marker right after a reset.
    /// </summary>
    private float Tek;               //Координата Y текущая
    private float LeftZone;          //Координата X левой части
    private float RightZone;         //Координата Х правлой части
    /// <summary>
    /// Holds half of the latest spike's Vysota. It is added to the next spike's offset so
    /// neighbouring spikes touch edge to edge. It is zeroed only before the right-wall pass in the
    /// harder mode.
    /// </summary>
    private float VysotaPredGO;      //Высота предыдущего шипастого обьекта
    [Tooltip("Расстояние которое будет отступленно при отступе между парами шипов и минимальный допустимый отступ на самых сложных уровнях")]
    public float Otstup;              //Отступ между двумя объектами
    [Tooltip("Расстояние которое будет отступленно при отступе между парами шипов и минимальный допустимый отступ на самых сложных уровнях")]
    public float MinimalnyiOtstup;    //минималный отступ между двумя объектами
    /// <summary>
    /// Awake overwrites this for floors below 40 and above 50. Floors 40 to 50 keep the Inspector
    /// value.
    /// </summary>
    public int MaxElementsOneLine;    //Максильное кол-во ГО в линии до отступа
    /// <summary>
    /// Counts steps since the last gap. When it reaches MaxElementsOneLine, the next step forces a
    /// gap. In the harder mode it is not reset between the left chain and the right chain.
    /// </summary>
    private int KolOtstup;            //счетчик отступа
    /// <summary>
    /// Holds only the spike just created and is overwritten on each placement.
    /// </summary>
    private GameObject NewGO;         //Временная переменная для "кидания" в нее рандомного объекта из массива
    /// <summary>
    /// Percent chance that Start picks the left wall. Each left pick adds 10, up to 70, and each
    /// right pick subtracts 10, down to 30, so a wall picked once becomes more likely to be picked
    /// again. Example: starting at 50, picking left twice makes it 60 and then 70.
    /// </summary>
    private int VyborSteny = 50;      //Вероятность выбора левой стены
    /// <summary>
    /// True only between a random gap roll and the next placement. It makes that spike centre
    /// exactly at Tek instead of stacking on the previous spike, and each placement clears it. A
    /// forced gap, taken when the counter is full, does not set it.
    /// </summary>
    private bool Otst;
    /// <summary>
    /// In Start this is true exactly when the latest spike went on the right wall: right placements
    /// set it, and left placements leave it false. A left pick while it is true adds an extra
    /// Otstup before the spike.
    /// </summary>
    private bool LeftSide;            //Шипа слева был?
    /// <summary>
    /// In Start this is true exactly when the latest spike went on the left wall: left placements
    /// set it, and right placements leave it false. A right pick while it is true adds an extra
    /// Otstup before the spike.
    /// </summary>
    private bool RightSide;           //Шипа справа был?
    [Tooltip("вероятность отступа между шипами, 0 нету шанса, 100 после каждого ГО будет отступать"), Range(0, 100)]
    private int VerojatnostOtstupa;
    /// <summary>
    /// Advances by 200 for each world element actually placed, so up to four elements sit near
    /// -300, -100, 100 and 300.
    /// </summary>
    private float Vysota = -300f;     //Координата У первого создания на WorldsElements
    [Tooltip("Указываем после какого этажа пойдет усложнение шипов т.е. шипы будут респауниться на каждой стенке независимо друг от друга")]
    public int UslozhnenieShipov;     //После какого этажа начнет функционировать методы LeftSideProschet и RightSideProschet, условие на проверку уровня для усложнения
    /// <summary>
    /// The decoration loops run KolWorldElements - 1 times, which is four passes with the value 5.
    /// </summary>
    private int KolWorldElements = 5; //количество владок принимаемых участи в генерации
    [Tooltip("Вероятность с какой будет появляться сердечко жизней на N-ом этаже"), Range(0, 100)]
    public int PojavlZhizni;        //Вероятность появления жизней на N-ом этаже
    [Tooltip("НАчальный отступ во время отступа и минимальный отступ при более высоком этаже1")]
    public int MaxVerOtst;
    [Tooltip("НАчальный отступ во время отступа и минимальный отступ при более высоком этаже1")]
    public int MinVerOtst;

    /// <summary>
    /// Awake reassigns all five from Resources, so any Inspector references here are replaced.
    /// </summary>
    public GameObject Gem, Serdce, Bombas, BombasRed, Switch;
    /// <summary>
    /// Set only by the theme branch in Awake. If no theme flag equals 1, they stay null.
    /// </summary>
    private GameObject WorldsElement1, WorldsElement2, WorldsElement3, WorldsElement4;
    /// <summary>
    /// Overwritten with a fresh 0–99 roll on each pass of the decoration loops. The ranges 0–39,
    /// 40–69, 70–89 and 90–99 pick world elements 1 to 4, giving 40, 30, 20 and 10 percent.
    /// </summary>
    public int Obj; //Потоковая переменная для "кидания" ГО в WORLDSELEMENTS
    /// <summary>
    /// Four Image references copied from the tagged object's SsylkiNaGOForWorlds.Img. Awake sets
    /// their sprites to match the loaded theme.
    /// </summary>
    private Image[] IconkiWorlds;
    /// <summary>
    /// Set when the bomb cadence counter fires on this floor. It is not cleared in this class, and
    /// Awake runs once per instance.
    /// </summary>
    private bool Boombachka;
    /// <summary>
    /// Does everything except spike placement: tuning from the floor number, asset loading and
    /// theme icons, then one of two spawn paths chosen by OsnLevel. The PlayerPrefs counters
    /// Switch, SerdceEtazh and BombaOchered are read, incremented and written back here, so each
    /// floor that reaches a counter's branch advances it by one.
    /// </summary>
    void Awake()
    {
        // The gap chance drops one point per floor. Example: with MaxVerOtst 50 and MinVerOtst 15,
        // floor 20 gives 30, floor 40 gives 10, which is clamped up to 15, and floor 0 gives 50.
        VerojatnostOtstupa = MaxVerOtst - PlayerPrefs.GetInt("NumberEtazha");
        VerojatnostOtstupa = Mathf.Clamp(VerojatnostOtstupa, MinVerOtst, MaxVerOtst);        //нижней границей можно сделать 20, а верхней 60

        // The gap shrinks by 3 per floor from 350, but the clamp caps it at 270, so floors up to
        // 26 all get 270 (floor 26: 272 becomes 270; floor 27: 269). Floor 60 gives 170 unless
        // MinimalnyiOtstup is higher.
        Otstup = 350 - PlayerPrefs.GetInt("NumberEtazha") * 3;
        Otstup = Mathf.Clamp(Otstup, MinimalnyiOtstup, 270);

        // The run allowed before a forced gap grows with the floor. Example: floor 25 gives 3, so
        // after three steps without a gap the fourth step forces one.
        if (PlayerPrefs.GetInt("NumberEtazha") < 20)
            MaxElementsOneLine = 2;
        else if (PlayerPrefs.GetInt("NumberEtazha") < 30) //Если выше условия не прошли, тогда усложнение
            MaxElementsOneLine = 3;
        else if (PlayerPrefs.GetInt("NumberEtazha") < 40) //Если выше условия не прошли, тогда усложнение
            MaxElementsOneLine = 4;
        else if (PlayerPrefs.GetInt("NumberEtazha") > 50) //Если выше условия не прошли, тогда усложнение
            MaxElementsOneLine = 5;

        // Local positions are used because the spikes are parented to this object and placed in
        // its local space.
        Max = EndShipy.localPosition.y;   //Координата Y одного конца
        Tek = StartShipy.localPosition.y; //Координата Y другого конца
        LeftZone = ShipyLeft.localPosition.x;   //Координата Х левой стороны уровня
        RightZone = ShipyRight.localPosition.x; //Координата Х правой стороны уровня

        //  ГО которые находятся в папке RESOURCES
        Gem = Resources.Load("Worlds/Gem") as GameObject;
        // Paths are relative to a Resources folder. A load that finds nothing leaves the field
        // null.
        Serdce = Resources.Load("Worlds/Serdce") as GameObject;
        Bombas = Resources.Load("Worlds/Bomba") as GameObject;
        BombasRed = Resources.Load("Worlds/BombaRed") as GameObject;
        Switch = Resources.Load("Worlds/Switch") as GameObject;
        // Needs an object tagged SsylkiForWorlds that carries SsylkiNaGOForWorlds with at least
        // four Img entries. The loop copies the first four.
        GameObject Nas = GameObject.FindGameObjectWithTag("SsylkiForWorlds");
        IconkiWorlds = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            IconkiWorlds[i] = Nas.GetComponent<SsylkiNaGOForWorlds>().Img[i];
        }

        // Theme flags are checked in this order, and the first one equal to 1 wins. Each of the
        // four prefabs must carry an Image, whose sprite becomes the matching icon.
        if (PlayerPrefs.GetInt("AsianClassicLoad") == 1)
        {
            WorldsElement1 = Resources.Load("Worlds/AsianClassic1") as GameObject;
            WorldsElement2 = Resources.Load("Worlds/AsianClassic2") as GameObject;
            WorldsElement3 = Resources.Load("Worlds/AsianClassic3") as GameObject;
            WorldsElement4 = Resources.Load("Worlds/AsianClassic4") as GameObject;
            IconkiWorlds[0].sprite = WorldsElement1.GetComponent<Image>().sprite;
            IconkiWorlds[1].sprite = WorldsElement2.GetComponent<Image>().sprite;
            IconkiWorlds[2].sprite = WorldsElement3.GetComponent<Image>().sprite;
            IconkiWorlds[3].sprite = WorldsElement4.GetComponent<Image>().sprite;
        }
        else if (PlayerPrefs.GetInt("NewEuropeLoad") == 1)
        {
            WorldsElement1 = Resources.Load("Worlds/NewEurope1") as GameObject;
            WorldsElement2 = Resources.Load("Worlds/NewEurope2") as GameObject;
            WorldsElement3 = Resources.Load("Worlds/NewEurope3") as GameObject;
            WorldsElement4 = Resources.Load("Worlds/NewEurope4") as GameObject;
            IconkiWorlds[0].sprite = WorldsElement1.GetComponent<Image>().sprite;
            IconkiWorlds[1].sprite = WorldsElement2.GetComponent<Image>().sprite;
            IconkiWorlds[2].sprite = WorldsElement3.GetComponent<Image>().sprite;
            IconkiWorlds[3].sprite = WorldsElement4.GetComponent<Image>().sprite;
        }
        else if (PlayerPrefs.GetInt("AmericanGoldLoad") == 1)
        {
            WorldsElement1 = Resources.Load("Worlds/AmericanGold1") as GameObject;
            WorldsElement2 = Resources.Load("Worlds/AmericanGold2") as GameObject;
            WorldsElement3 = Resources.Load("Worlds/AmericanGold3") as GameObject;
            WorldsElement4 = Resources.Load("Worlds/AmericanGold4") as GameObject;
            IconkiWorlds[0].sprite = WorldsElement1.GetComponent<Image>().sprite;
            IconkiWorlds[1].sprite = WorldsElement2.GetComponent<Image>().sprite;
            IconkiWorlds[2].sprite = WorldsElement3.GetComponent<Image>().sprite;
            IconkiWorlds[3].sprite = WorldsElement4.GetComponent<Image>().sprite;
        }

        //Выбавляем ГО на каждый новый этаж
        if (PlayerPrefs.GetInt("NumberEtazha") > 10)        //Анимированый обьект
        {
            // The Switch counter advances only on floors 10 and above. Each time it reaches 5 it
            // resets, and on floors above 10 a switch then spawns with a 50 percent chance.
            // Example: a counter at 4 on floor 12 becomes 5, resets to 0, and a roll of 0–49
            // spawns the switch.
            PlayerPrefs.SetInt("Switch", PlayerPrefs.GetInt("Switch") + 1);
            if (PlayerPrefs.GetInt("Switch") >= 5)
            {
                PlayerPrefs.SetInt("Switch", 0);

                // A roll of 0–49 out of 0–99 gives the 50 percent chance.
                int randomSwitch = Random.Range(0, 100);
                if (randomSwitch < 50)
                {
                    GameObject Switch1 = Instantiate(Switch, new Vector2(0, 0), Quaternion.identity);
                    Switch1.transform.SetParent(gameObject.transform);
                    // The float overload gives X in [-90, 90] inclusive. The integer overload
                    // gives Y from -350 to 299, which is converted to float.
                    Switch1.transform.localPosition = new Vector2(Random.Range(-90f, 90f), Random.Range(-350, 300));
                    // Scale is set after parenting, because SetParent keeps the world scale by
                    // default and would otherwise alter the local scale.
                    Switch1.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
                }
            }
        }
        else if (PlayerPrefs.GetInt("NumberEtazha") == 10)
        {
            // On floor exactly 10 the same counter runs, but a due spawn is certain.
            PlayerPrefs.SetInt("Switch", PlayerPrefs.GetInt("Switch") + 1);
            if (PlayerPrefs.GetInt("Switch") >= 5)
            {
                PlayerPrefs.SetInt("Switch", 0);

                // There is no roll here, so floor 10 always spawns when the counter is due.
                GameObject Switch1 = Instantiate(Switch, new Vector2(0, 0), Quaternion.identity);
                Switch1.transform.SetParent(gameObject.transform);
                Switch1.transform.localPosition = new Vector2(Random.Range(-90f, 90f), Random.Range(-350, 300));
                Switch1.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
            }
        }

        // OsnLevel equal to 1 takes the gem path: a gem always spawns, followed by the heart and
        // bomb checks. World elements are placed only in the other path.
        if (PlayerPrefs.GetInt("OsnLevel") == 1)
        {
            GameObject GemGO = Instantiate(Gem, new Vector2(0, 0), Quaternion.identity);
            GemGO.transform.SetParent(gameObject.transform);
            GemGO.transform.localPosition = new Vector2(Random.Range(-90f, 90f), Random.Range(-350, 300));
            GemGO.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);

            // Counted on every floor of this path. The roll happens when the counter reaches 10,
            // and the counter resets afterwards whether or not the heart spawned.
            PlayerPrefs.SetInt("SerdceEtazh", PlayerPrefs.GetInt("SerdceEtazh") + 1);
            if (PlayerPrefs.GetInt("SerdceEtazh") >= 10)
            {
                // The 0–99 roll is compared against PojavlZhizni. Example: a value of 30 gives a
                // 30 percent chance.
                int r = Random.Range(0, 100);
                if (r < PojavlZhizni)
                {
                    GameObject Serd = Instantiate(Serdce, new Vector2(0, 0), Quaternion.identity);
                    Serd.transform.parent = gameObject.transform;
                    // Hearts sit at a fixed local Y of 400, above the -350 to 299 band used for
                    // the other pickups.
                    Serd.transform.localPosition = new Vector2(Random.Range(-90f, 90f), 400);
                    Serd.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
                }
                PlayerPrefs.SetInt("SerdceEtazh", 0);
            }

            // Bomb cadence: BombaOchered advances on each floor from 20 on. It fires at 4 below
            // floor 35, at 3 below 50, at 2 below 80, and on every floor from 80. When it fires,
            // it resets to 0.
            if (PlayerPrefs.GetInt("NumberEtazha") >= 20)//Бонус
            {
                PlayerPrefs.SetInt("BombaOchered", PlayerPrefs.GetInt("BombaOchered") + 1);

                // The counter persists across floors, so entering a band with a lower threshold
                // can fire at once. Example: a counter that reaches 3 on floor 35 fires there,
                // although it would not have fired below 35.
                if (PlayerPrefs.GetInt("NumberEtazha") < 35)
                {
                    if (PlayerPrefs.GetInt("BombaOchered") >= 4)
                    {
                        PlayerPrefs.SetInt("BombaOchered", 0);
                        Boombachka = true;
                    }
                }
                else if (PlayerPrefs.GetInt("NumberEtazha") < 50)
                {
                    if (PlayerPrefs.GetInt("BombaOchered") >= 3)
                    {
                        PlayerPrefs.SetInt("BombaOchered", 0);
                        Boombachka = true;
                    }
                }
                else if (PlayerPrefs.GetInt("NumberEtazha") < 80)
                {
                    if (PlayerPrefs.GetInt("BombaOchered") >= 2)
                    {
                        PlayerPrefs.SetInt("BombaOchered", 0);
                        Boombachka = true;
                    }
                }
                else if (PlayerPrefs.GetInt("BombaOchered") >= 1)
                {
                    PlayerPrefs.SetInt("BombaOchered", 0);
                    Boombachka = true;
                }

                if (Boombachka)
                {
                    // Red-bomb choice on this path. Below floor 50 the bomb is always normal. From
                    // 50 to 79 it is normal when r1 is 0–49, about half the time. From 80, r1 is
                    // forced to 100, so it is always red.
                    int r1 = Random.Range(0, 100);
                    if (PlayerPrefs.GetInt("NumberEtazha") > 79)
                        r1 = 100;

                    // Below floor 50 the second test alone selects the normal bomb, whatever r1
                    // is.
                    if (r1 < 50 || PlayerPrefs.GetInt("NumberEtazha") < 50)
                    {
                        int ran = Random.Range(0, 100);
                        // Each bomb goes to one of two side bands, X -90..-50 or 50..90, chosen
                        // 50/50, so no bomb lands between -50 and 50. The 0.625 scale is applied
                        // after parenting.
                        if (ran < 50)
                        {
                            GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                            Bomba.transform.SetParent(gameObject.transform);
                            Bomba.transform.localPosition = new Vector2(Random.Range(-90f, -50f), Random.Range(-350, 300));
                            Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                        }
                        else
                        {
                            GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                            Bomba.transform.SetParent(gameObject.transform);
                            Bomba.transform.localPosition = new Vector2(Random.Range(50f, 90f), Random.Range(-350, 300));
                            Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                        }
                    }
                    else
                    {
                        int ran = Random.Range(0, 100);
                        if (ran < 50)
                        {
                            GameObject Bomba = Instantiate(BombasRed, new Vector2(0, 0), Quaternion.identity);
                            Bomba.transform.SetParent(gameObject.transform);
                            Bomba.transform.localPosition = new Vector2(Random.Range(-90f, -50f), Random.Range(-350, 300));
                            Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                        }
                        else
                        {
                            GameObject Bomba = Instantiate(BombasRed, new Vector2(0, 0), Quaternion.identity);
                            Bomba.transform.SetParent(gameObject.transform);
                            Bomba.transform.localPosition = new Vector2(Random.Range(50f, 90f), Random.Range(-350, 300));
                            Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                        }
                    }
                }
            }
        }
        else
        {
            // Same cadence counter and thresholds as the gem path, but the red-bomb rule below
            // differs.
            if (PlayerPrefs.GetInt("NumberEtazha") >= 20)//Бонус
            {
                PlayerPrefs.SetInt("BombaOchered", PlayerPrefs.GetInt("BombaOchered") + 1);

                if (PlayerPrefs.GetInt("NumberEtazha") < 35)
                {
                    if (PlayerPrefs.GetInt("BombaOchered") >= 4)
                    {
                        PlayerPrefs.SetInt("BombaOchered", 0);
                        Boombachka = true;
                    }
                }
                else if (PlayerPrefs.GetInt("NumberEtazha") < 50)
                {
                    if (PlayerPrefs.GetInt("BombaOchered") >= 3)
                    {
                        PlayerPrefs.SetInt("BombaOchered", 0);
                        Boombachka = true;
                    }
                }
                else if (PlayerPrefs.GetInt("NumberEtazha") < 80)
                {
                    if (PlayerPrefs.GetInt("BombaOchered") >= 2)
                    {
                        PlayerPrefs.SetInt("BombaOchered", 0);
                        Boombachka = true;
                    }
                }
                else if (PlayerPrefs.GetInt("BombaOchered") >= 1)
                {
                    PlayerPrefs.SetInt("BombaOchered", 0);
                    Boombachka = true;
                }

                if (Boombachka)
                {
                    // On this path the rule runs the other way. Below floor 60 the bomb is always
                    // normal. From 60 to 79, r1 is forced to 100, so it is always red. From 80, r1
                    // of 0–69 gives a normal bomb, about 70 percent normal and 30 percent red.
                    int r1 = Random.Range(0, 100);
                    if (PlayerPrefs.GetInt("NumberEtazha") < 80)
                        r1 = 100;

                    if (r1 < 70 || PlayerPrefs.GetInt("NumberEtazha") < 60)
                    {
                        int ran = Random.Range(0, 100);
                        if (ran < 50)
                        {
                            GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                            Bomba.transform.SetParent(gameObject.transform);
                            Bomba.transform.localPosition = new Vector2(Random.Range(-90f, -50f), Random.Range(-350, 300));
                            Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                        }
                        else
                        {
                            GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                            Bomba.transform.SetParent(gameObject.transform);
                            Bomba.transform.localPosition = new Vector2(Random.Range(50f, 90f), Random.Range(-350, 300));
                            Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                        }
                    }
                    else
                    {
                        int ran = Random.Range(0, 100);
                        if (ran < 50)
                        {
                            GameObject Bomba = Instantiate(BombasRed, new Vector2(0, 0), Quaternion.identity);
                            Bomba.transform.SetParent(gameObject.transform);
                            Bomba.transform.localPosition = new Vector2(Random.Range(-90f, -50f), Random.Range(-350, 300));
                            Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                        }
                        else
                        {
                            GameObject Bomba = Instantiate(BombasRed, new Vector2(0, 0), Quaternion.identity);
                            Bomba.transform.SetParent(gameObject.transform);
                            Bomba.transform.localPosition = new Vector2(Random.Range(50f, 90f), Random.Range(-350, 300));
                            Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                        }
                    }
                }
            }

            // In this path the heart counter is updated after the bombs. All three outcomes below
            // (heart spawned, heart roll missed, counter not yet 10) run the same four-pass world
            // element loop.
            PlayerPrefs.SetInt("SerdceEtazh", PlayerPrefs.GetInt("SerdceEtazh") + 1);
            if (PlayerPrefs.GetInt("SerdceEtazh") >= 10)
            {
                int r = Random.Range(0, 100);
                if (r < PojavlZhizni)       //процент появления сердечка
                {
                    GameObject Serd = Instantiate(Serdce, new Vector2(0, 0), Quaternion.identity);
                    Serd.transform.parent = gameObject.transform;
                    Serd.transform.localPosition = new Vector2(Random.Range(-90f, 90f), 400);
                    Serd.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
                    // Four passes, each choosing one of the four world elements through the Obj
                    // ranges.
                    for (int i = 0; i < (KolWorldElements - 1); i++)
                    {
                        Obj = Random.Range(0, 100);
                        if (Obj < 40)
                        {
                            // A WE flag of 1 swaps that element for a normal bomb. The swap leaves
                            // Vysota unchanged, so the next placed element takes the same height
                            // slot.
                            if (PlayerPrefs.GetInt("WE1") != 1)
                            {
                                GameObject WE = Instantiate(WorldsElement1, new Vector2(0, 0), Quaternion.identity);
                                WE.transform.SetParent(gameObject.transform);
                                // X uses the integer overload, so it runs from -90 to 89. Y is a
                                // float within 50 of the current slot. Example: the first placed
                                // element lands between -350 and -250, the second between -150 and
                                // -50.
                                WE.transform.localPosition = new Vector2(Random.Range(-90, 90), Random.Range(Vysota - 50, Vysota + 50));
                                WE.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
                                // Each placed element moves the next slot up by 200.
                                Vysota += 200;
                            }
                            else
                            {
                                // The replacement bomb uses the same side bands and scale as the
                                // cadence bombs and always uses the normal prefab.
                                int ran = Random.Range(0, 100);
                                if (ran < 50)
                                {
                                    GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                    Bomba.transform.SetParent(gameObject.transform);
                                    Bomba.transform.localPosition = new Vector2(Random.Range(-90f, -50f), Random.Range(-350, 300));
                                    Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                                }
                                else
                                {
                                    GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                    Bomba.transform.SetParent(gameObject.transform);
                                    Bomba.transform.localPosition = new Vector2(Random.Range(50f, 90f), Random.Range(-350, 300));
                                    Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                                }
                            }
                        }
                        else if (Obj >= 40 && Obj < 70)
                        {
                            if (PlayerPrefs.GetInt("WE2") != 1)
                            {
                                GameObject WE = Instantiate(WorldsElement2, new Vector2(0, 0), Quaternion.identity);
                                WE.transform.SetParent(gameObject.transform);
                                WE.transform.localPosition = new Vector2(Random.Range(-90, 90), Random.Range(Vysota - 50, Vysota + 50));
                                WE.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
                                Vysota += 200;
                            }
                            else
                            {
                                int ran = Random.Range(0, 100);
                                if (ran < 50)
                                {
                                    GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                    Bomba.transform.SetParent(gameObject.transform);
                                    Bomba.transform.localPosition = new Vector2(Random.Range(-90f, -50f), Random.Range(-350, 300));
                                    Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                                }
                                else
                                {
                                    GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                    Bomba.transform.SetParent(gameObject.transform);
                                    Bomba.transform.localPosition = new Vector2(Random.Range(50f, 90f), Random.Range(-350, 300));
                                    Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                                }
                            }
                        }
                        else if (Obj >= 70 && Obj < 90)
                        {
                            if (PlayerPrefs.GetInt("WE3") != 1)
                            {
                                GameObject WE = Instantiate(WorldsElement3, new Vector2(0, 0), Quaternion.identity);
                                WE.transform.SetParent(gameObject.transform);
                                WE.transform.localPosition = new Vector2(Random.Range(-90, 90), Random.Range(Vysota - 50, Vysota + 50));
                                WE.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
                                Vysota += 200;
                            }
                            else
                            {
                                int ran = Random.Range(0, 100);
                                if (ran < 50)
                                {
                                    GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                    Bomba.transform.SetParent(gameObject.transform);
                                    Bomba.transform.localPosition = new Vector2(Random.Range(-90f, -50f), Random.Range(-350, 300));
                                    Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                                }
                                else
                                {
                                    GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                    Bomba.transform.SetParent(gameObject.transform);
                                    Bomba.transform.localPosition = new Vector2(Random.Range(50f, 90f), Random.Range(-350, 300));
                                    Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                                }
                            }
                        }
                        else
                        {
                            if (PlayerPrefs.GetInt("WE4") != 1)
                            {
                                GameObject WE = Instantiate(WorldsElement4, new Vector2(0, 0), Quaternion.identity);
                                WE.transform.SetParent(gameObject.transform);
                                WE.transform.localPosition = new Vector2(Random.Range(-90, 90), Random.Range(Vysota - 50, Vysota + 50));
                                WE.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
                                Vysota += 200;
                            }
                            else
                            {
                                int ran = Random.Range(0, 100);
                                if (ran < 50)
                                {
                                    GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                    Bomba.transform.SetParent(gameObject.transform);
                                    Bomba.transform.localPosition = new Vector2(Random.Range(-90f, -50f), Random.Range(-350, 300));
                                    Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                                }
                                else
                                {
                                    GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                    Bomba.transform.SetParent(gameObject.transform);
                                    Bomba.transform.localPosition = new Vector2(Random.Range(50f, 90f), Random.Range(-350, 300));
                                    Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Heart roll missed: the same loop runs without a heart.
                    for (int i = 0; i < (KolWorldElements - 1); i++)
                    {
                        Obj = Random.Range(0, 100);
                        if (Obj < 40)
                        {
                            if (PlayerPrefs.GetInt("WE1") != 1)
                            {
                                GameObject WE = Instantiate(WorldsElement1, new Vector2(0, 0), Quaternion.identity);
                                WE.transform.SetParent(gameObject.transform);
                                WE.transform.localPosition = new Vector2(Random.Range(-90, 90), Random.Range(Vysota - 50, Vysota + 50));
                                WE.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
                                Vysota += 200;
                            }
                            else
                            {
                                int ran = Random.Range(0, 100);
                                if (ran < 50)
                                {
                                    GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                    Bomba.transform.SetParent(gameObject.transform);
                                    Bomba.transform.localPosition = new Vector2(Random.Range(-90f, -50f), Random.Range(-350, 300));
                                    Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                                }
                                else
                                {
                                    GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                    Bomba.transform.SetParent(gameObject.transform);
                                    Bomba.transform.localPosition = new Vector2(Random.Range(50f, 90f), Random.Range(-350, 300));
                                    Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                                }
                            }
                        }
                        else if (Obj >= 40 && Obj < 70)
                        {
                            if (PlayerPrefs.GetInt("WE2") != 1)
                            {
                                GameObject WE = Instantiate(WorldsElement2, new Vector2(0, 0), Quaternion.identity);
                                WE.transform.SetParent(gameObject.transform);
                                WE.transform.localPosition = new Vector2(Random.Range(-90, 90), Random.Range(Vysota - 50, Vysota + 50));
                                WE.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
                                Vysota += 200;
                            }
                            else
                            {
                                int ran = Random.Range(0, 100);
                                if (ran < 50)
                                {
                                    GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                    Bomba.transform.SetParent(gameObject.transform);
                                    Bomba.transform.localPosition = new Vector2(Random.Range(-90f, -50f), Random.Range(-350, 300));
                                    Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                                }
                                else
                                {
                                    GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                    Bomba.transform.SetParent(gameObject.transform);
                                    Bomba.transform.localPosition = new Vector2(Random.Range(50f, 90f), Random.Range(-350, 300));
                                    Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                                }
                            }
                        }
                        else if (Obj >= 70 && Obj < 90)
                        {
                            if (PlayerPrefs.GetInt("WE3") != 1)
                            {
                                GameObject WE = Instantiate(WorldsElement3, new Vector2(0, 0), Quaternion.identity);
                                WE.transform.SetParent(gameObject.transform);
                                WE.transform.localPosition = new Vector2(Random.Range(-90, 90), Random.Range(Vysota - 50, Vysota + 50));
                                WE.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
                                Vysota += 200;
                            }
                            else
                            {
                                int ran = Random.Range(0, 100);
                                if (ran < 50)
                                {
                                    GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                    Bomba.transform.SetParent(gameObject.transform);
                                    Bomba.transform.localPosition = new Vector2(Random.Range(-90f, -50f), Random.Range(-350, 300));
                                    Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                                }
                                else
                                {
                                    GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                    Bomba.transform.SetParent(gameObject.transform);
                                    Bomba.transform.localPosition = new Vector2(Random.Range(50f, 90f), Random.Range(-350, 300));
                                    Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                                }
                            }
                        }
                        else
                        {
                            if (PlayerPrefs.GetInt("WE4") != 1)
                            {
                                GameObject WE = Instantiate(WorldsElement4, new Vector2(0, 0), Quaternion.identity);
                                WE.transform.SetParent(gameObject.transform);
                                WE.transform.localPosition = new Vector2(Random.Range(-90, 90), Random.Range(Vysota - 50, Vysota + 50));
                                WE.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
                                Vysota += 200;
                            }
                            else
                            {
                                int ran = Random.Range(0, 100);
                                if (ran < 50)
                                {
                                    GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                    Bomba.transform.SetParent(gameObject.transform);
                                    Bomba.transform.localPosition = new Vector2(Random.Range(-90f, -50f), Random.Range(-350, 300));
                                    Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                                }
                                else
                                {
                                    GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                    Bomba.transform.SetParent(gameObject.transform);
                                    Bomba.transform.localPosition = new Vector2(Random.Range(50f, 90f), Random.Range(-350, 300));
                                    Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                                }
                            }
                        }
                    }
                }
                // Reset after the roll, so the next heart check comes after ten more counted
                // floors.
                PlayerPrefs.SetInt("SerdceEtazh", 0);
            }
            else
            {
                // Counter below 10: the loop runs with no heart check.
                for (int i = 0; i < (KolWorldElements - 1); i++)
                {
                    Obj = Random.Range(0, 100);
                    if (Obj < 40)
                    {
                        if (PlayerPrefs.GetInt("WE1") != 1)
                        {
                            GameObject WE = Instantiate(WorldsElement1, new Vector2(0, 0), Quaternion.identity);
                            WE.transform.SetParent(gameObject.transform);
                            WE.transform.localPosition = new Vector2(Random.Range(-90, 90), Random.Range(Vysota - 50, Vysota + 50));
                            WE.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
                            Vysota += 200;
                        }
                        else
                        {
                            int ran = Random.Range(0, 100);
                            if (ran < 50)
                            {
                                GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                Bomba.transform.SetParent(gameObject.transform);
                                Bomba.transform.localPosition = new Vector2(Random.Range(-90f, -50f), Random.Range(-350, 300));
                                Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                            }
                            else
                            {
                                GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                Bomba.transform.SetParent(gameObject.transform);
                                Bomba.transform.localPosition = new Vector2(Random.Range(50f, 90f), Random.Range(-350, 300));
                                Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                            }
                        }
                    }
                    else if (Obj >= 40 && Obj < 70)
                    {
                        if (PlayerPrefs.GetInt("WE2") != 1)
                        {
                            GameObject WE = Instantiate(WorldsElement2, new Vector2(0, 0), Quaternion.identity);
                            WE.transform.SetParent(gameObject.transform);
                            WE.transform.localPosition = new Vector2(Random.Range(-90, 90), Random.Range(Vysota - 50, Vysota + 50));
                            WE.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
                            Vysota += 200;
                        }
                        else
                        {
                            int ran = Random.Range(0, 100);
                            if (ran < 50)
                            {
                                GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                Bomba.transform.SetParent(gameObject.transform);
                                Bomba.transform.localPosition = new Vector2(Random.Range(-90f, -50f), Random.Range(-350, 300));
                                Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                            }
                            else
                            {
                                GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                Bomba.transform.SetParent(gameObject.transform);
                                Bomba.transform.localPosition = new Vector2(Random.Range(50f, 90f), Random.Range(-350, 300));
                                Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                            }
                        }
                    }
                    else if (Obj >= 70 && Obj < 90)
                    {
                        if (PlayerPrefs.GetInt("WE3") != 1)
                        {
                            GameObject WE = Instantiate(WorldsElement3, new Vector2(0, 0), Quaternion.identity);
                            WE.transform.SetParent(gameObject.transform);
                            WE.transform.localPosition = new Vector2(Random.Range(-90, 90), Random.Range(Vysota - 50, Vysota + 50));
                            WE.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
                            Vysota += 200;
                        }
                        else
                        {
                            int ran = Random.Range(0, 100);
                            if (ran < 50)
                            {
                                GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                Bomba.transform.SetParent(gameObject.transform);
                                Bomba.transform.localPosition = new Vector2(Random.Range(-90f, -50f), Random.Range(-350, 300));
                                Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                            }
                            else
                            {
                                GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                Bomba.transform.SetParent(gameObject.transform);
                                Bomba.transform.localPosition = new Vector2(Random.Range(50f, 90f), Random.Range(-350, 300));
                                Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                            }
                        }
                    }
                    else
                    {
                        if (PlayerPrefs.GetInt("WE4") != 1)
                        {
                            GameObject WE = Instantiate(WorldsElement4, new Vector2(0, 0), Quaternion.identity);
                            WE.transform.SetParent(gameObject.transform);
                            WE.transform.localPosition = new Vector2(Random.Range(-90, 90), Random.Range(Vysota - 50, Vysota + 50));
                            WE.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
                            Vysota += 200;
                        }
                        else
                        {
                            int ran = Random.Range(0, 100);
                            if (ran < 50)
                            {
                                GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                Bomba.transform.SetParent(gameObject.transform);
                                Bomba.transform.localPosition = new Vector2(Random.Range(-90f, -50f), Random.Range(-350, 300));
                                Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                            }
                            else
                            {
                                GameObject Bomba = Instantiate(Bombas, new Vector2(0, 0), Quaternion.identity);
                                Bomba.transform.SetParent(gameObject.transform);
                                Bomba.transform.localPosition = new Vector2(Random.Range(50f, 90f), Random.Range(-350, 300));
                                Bomba.GetComponent<RectTransform>().localScale = new Vector2(0.625f, 0.625f);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unity calls this once after Awake. Below UslozhnenieShipov it places one spike and calls
    /// itself until Tek reaches Max, building a single chain that hops between walls, so the
    /// recursion depth equals the number of spikes. Otherwise it hands off to the two wall-by-wall
    /// chains.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.GetInt("NumberEtazha") < UslozhnenieShipov)
        {
            // While the run counter is below MaxElementsOneLine, a roll under VerojatnostOtstupa
            // opens a gap: it raises Tek by Otstup, resets the counter and sets Otst. A failed
            // roll only grows the counter.
            if (KolOtstup < MaxElementsOneLine)
            {
                int r = Random.Range(0, 100);
                // Example: with VerojatnostOtstupa 35, a roll of 20 opens a gap and a roll of 35
                // does not.
                if (r < VerojatnostOtstupa)
                {
                    Tek += Otstup;
                    KolOtstup = 0;
                    Otst = true;
                }
                else
                    KolOtstup++;
            }
            else
            {
                // Forced gap after MaxElementsOneLine steps without one. Otst stays false, so the
                // spike still stacks with half-heights on top of the added Otstup.
                Tek += Otstup;
                KolOtstup = 0;
            }

            int rr = Random.Range(0, 100);
            // A roll rr from 0 to 99 below VyborSteny picks the left wall.
            if (rr < VyborSteny)        //Левая сторона
            {
                // Picking left raises the left chance by 10, capped at 70.
                if (VyborSteny < 70)
                {
                    VyborSteny += 10;
                }

                // LeftSide false means the previous spike was on the left or there was none, so
                // this spike stays on the same wall with no extra spacing.
                if (!LeftSide)            //Шипа слева не было - создает
                {
                    int r = Random.Range(0, PrefabLeft.Length);
                    NewGO = Instantiate(PrefabLeft[r], new Vector2(0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
                    NewGO.transform.SetParent(gameObject.transform);
                    // Stacking puts the centre at Tek plus half the new height plus half the
                    // previous height, so the edges touch. Example: previous centre 100 with
                    // Vysota 80 and new Vysota 60 gives 100 + 30 + 40 = 170, so the bottom edge at
                    // 140 meets the previous top edge at 140.
                    if (!Otst)
                    {
                        NewGO.transform.localPosition = new Vector2(LeftZone, Tek + NewGO.GetComponent<VysotaShipov>().Vysota / 2 + VysotaPredGO);
                        NewGO.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
                        // Reading the Y back stores the new centre, which the next step builds on.
                        Tek = NewGO.transform.localPosition.y;
                    }
                    else
                    {
                        // After a random gap the centre sits at Tek, already raised by Otstup,
                        // without the half-height offsets.
                        NewGO.transform.localPosition = new Vector2(LeftZone, Tek);
                        NewGO.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
                        Tek = NewGO.transform.localPosition.y;
                    }
                    // Half-height saved for the next step's offset.
                    VysotaPredGO = NewGO.GetComponent<VysotaShipov>().Vysota / 2;
                    // Marks the latest spike as left, so a following right pick adds the switch
                    // spacing.
                    RightSide = true;
                }
                else                    //Или ставим сами шипы
                {
                    // Switching from the right wall to the left adds an extra Otstup and counts
                    // one step toward the run before stacking. This comes on top of any gap taken
                    // above.
                    Tek += Otstup;
                    KolOtstup++;
                    int r = Random.Range(0, PrefabLeft.Length);
                    NewGO = Instantiate(PrefabLeft[r], new Vector2(0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
                    NewGO.transform.SetParent(gameObject.transform);
                    if (!Otst)
                    {
                        NewGO.transform.localPosition = new Vector2(LeftZone, Tek + NewGO.GetComponent<VysotaShipov>().Vysota / 2 + VysotaPredGO);
                        NewGO.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
                        Tek = NewGO.transform.localPosition.y;
                    }
                    else
                    {
                        NewGO.transform.localPosition = new Vector2(LeftZone, Tek);
                        NewGO.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
                        Tek = NewGO.transform.localPosition.y;
                    }
                    VysotaPredGO = NewGO.GetComponent<VysotaShipov>().Vysota / 2;
                    RightSide = true;
                    // Cleared so further left picks stack without the switch spacing.
                    LeftSide = false;
                }
            }
            else                    //Правая сторона 
            {
                // Picking right lowers the left chance by 10, with a floor of 30.
                if (VyborSteny > 30)
                {
                    VyborSteny -= 10;
                }
                // RightSide false means the previous spike was on the right or there was none, so
                // no extra spacing is added.
                if (!RightSide)          //Если по создавали шипы в левой стороне
                {
                    int r = Random.Range(0, PrefabRight.Length);
                    NewGO = Instantiate(PrefabRight[r], new Vector2(0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
                    NewGO.transform.SetParent(gameObject.transform);
                    if (!Otst)
                    {
                        NewGO.transform.localPosition = new Vector2(RightZone, Tek + NewGO.GetComponent<VysotaShipov>().Vysota / 2 + VysotaPredGO);
                        NewGO.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
                        Tek = NewGO.transform.localPosition.y;
                    }
                    else
                    {
                        NewGO.transform.localPosition = new Vector2(RightZone, Tek);
                        NewGO.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
                        Tek = NewGO.transform.localPosition.y;
                    }
                    VysotaPredGO = NewGO.GetComponent<VysotaShipov>().Vysota / 2;
                    // Marks the latest spike as right, so a following left pick adds the switch
                    // spacing.
                    LeftSide = true;
                }
                else                    //и выше условие не подошло = мы лепим все равно шипы 
                {
                    // Switching from the left wall to the right adds the same extra Otstup and
                    // counter step as the left branch.
                    Tek += Otstup;
                    KolOtstup++;
                    int r = Random.Range(0, PrefabRight.Length);
                    NewGO = Instantiate(PrefabRight[r], new Vector2(0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
                    NewGO.transform.SetParent(gameObject.transform);
                    if (!Otst)
                    {
                        NewGO.transform.localPosition = new Vector2(RightZone, Tek + NewGO.GetComponent<VysotaShipov>().Vysota / 2 + VysotaPredGO);
                        NewGO.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
                        Tek = NewGO.transform.localPosition.y;
                    }
                    else
                    {
                        NewGO.transform.localPosition = new Vector2(RightZone, Tek);
                        NewGO.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
                        Tek = NewGO.transform.localPosition.y;
                    }
                    VysotaPredGO = NewGO.GetComponent<VysotaShipov>().Vysota / 2;
                    LeftSide = true;
                    RightSide = false;
                }
            }
            // Cleared so a random gap affects only the spike just placed.
            Otst = false;
            // Checked after placing, so the last spike's centre can reach or pass Max. Each step
            // raises Tek by the stacked half-heights, plus Otstup wherever a gap or a wall switch
            // applies.
            if (Tek < Max)        //Если текущая координата не вышла за барьер то
            {
                Start();         //По новой все проверяем и создаем
            }
        }
        else
        {
            // Harder mode starts from the bottom marker with VysotaPredGO and KolOtstup still at
            // their initial zero, because no spike has been placed on this path yet.
            Tek = StartShipy.localPosition.y;    //Опять берем начальную точку
            // The left chain runs to the end and then starts the right chain itself.
            LeftSideProschet();
        }
    }
    /// <summary>
    /// Places one left-wall spike per call, with the same gap and stacking rules as Start but no
    /// wall choice, and calls itself until Tek reaches Max. It then zeroes the half-height, resets
    /// Tek to the start marker and runs RightSideProschet, so one call builds both walls. KolOtstup
    /// carries into the right chain, so a run begun on the left can force an early gap on the
    /// right.
    /// </summary>
    public void LeftSideProschet()      //Генирация левого пика
    {

        // Same gap step as in Start: a random gap sets Otst so the spike centres at Tek, while a
        // forced gap only adds Otstup.
        if (KolOtstup < MaxElementsOneLine)
        {
            int r = Random.Range(0, 100);
            if (r < VerojatnostOtstupa)
            {
                // Random gap: Tek rises by Otstup, and the next spike is centred at Tek.
                Tek += Otstup;
                KolOtstup = 0;
                Otst = true;
            }
            else
                KolOtstup++;
        }
        else
        {
            // Forced gap: Otstup is added, but the spike still stacks with half-heights.
            Tek += Otstup;
            KolOtstup = 0;
        }
        // The prefab is picked uniformly. Quaternion.identity equals the zero Euler rotation used
        // in Start.
        int rr = Random.Range(0, PrefabLeft.Length);
        NewGO = Instantiate(PrefabLeft[rr], new Vector2(0, 0), Quaternion.identity);
        NewGO.transform.SetParent(gameObject.transform);
        if (!Otst)
        {
            // Stacks from the previous centre as in Start. VysotaPredGO is zero for the very first
            // left spike.
            NewGO.transform.localPosition = new Vector2(LeftZone, Tek + NewGO.GetComponent<VysotaShipov>().Vysota / 2 + VysotaPredGO);
            NewGO.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
            Tek = NewGO.transform.localPosition.y;
        }
        else
        {
            NewGO.transform.localPosition = new Vector2(LeftZone, Tek);
            NewGO.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
            Tek = NewGO.transform.localPosition.y;
        }

        // Saved for the next left spike's offset.
        VysotaPredGO = NewGO.GetComponent<VysotaShipov>().Vysota / 2;
        Otst = false;
        if (Tek < Max)        //Если текущая координата не вышла за барьер то
        {
            LeftSideProschet();         //По новой все проверяем и создаем
        }
        else
        {
            // Zeroed so the first right spike is offset from the start marker only by its own
            // half-height.
            VysotaPredGO = 0;
            Tek = StartShipy.localPosition.y;    //Опять берем начальную точку
            RightSideProschet();
        }

    }
    /// <summary>
    /// Mirror of LeftSideProschet for the right wall, centred at RightZone. It ends when Tek
    /// reaches Max and starts nothing afterwards.
    /// </summary>
    public void RightSideProschet()      //Генирация правого шипа
    {
        // Continues KolOtstup from where the left chain left it.
        if (KolOtstup < MaxElementsOneLine)            //ОТСТУПАЕМ
        {
            int r = Random.Range(0, 100);
            if (r < VerojatnostOtstupa)
            {
                Tek += Otstup;
                KolOtstup = 0;
                Otst = true;
            }
            else
                KolOtstup++;
        }
        else
        {
            // Forced gap: Otstup is added, but the spike still stacks with half-heights.
            Tek += Otstup;
            KolOtstup = 0;
        }
        // PrefabRight must be non-empty for this pick.
        int rr = Random.Range(0, PrefabRight.Length);
        NewGO = Instantiate(PrefabRight[rr], new Vector2(0, 0), Quaternion.identity);
        NewGO.transform.SetParent(gameObject.transform);
        if (!Otst)
        {
            // Example: from the start marker at Tek 0 with VysotaPredGO 0, no gap and a new Vysota
            // of 50, the first centre is at 25, so the spike's bottom edge sits on the marker.
            NewGO.transform.localPosition = new Vector2(RightZone, Tek + NewGO.GetComponent<VysotaShipov>().Vysota / 2 + VysotaPredGO);
            NewGO.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
            Tek = NewGO.transform.localPosition.y;
        }
        else
        {
            // After a random gap the centre is placed exactly at the raised Tek.
            NewGO.transform.localPosition = new Vector2(RightZone, Tek);
            NewGO.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
            Tek = NewGO.transform.localPosition.y;
        }

        // Saved for the next right spike's offset.
        VysotaPredGO = NewGO.GetComponent<VysotaShipov>().Vysota / 2;
        Otst = false;
        // Stops after the spike whose centre reaches Max, which ends all spike generation for this
        // floor.
        if (Tek < Max)        //Если текущая координата не вышла за барьер то
        {
            RightSideProschet();         //По новой все проверяем и создаем
        }
    }
}
