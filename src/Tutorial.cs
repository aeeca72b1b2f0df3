/*
 * Runs a step-by-step tutorial as a per-frame state machine keyed on Shag. Pause freezes the
 * player controller and starts a fade-in of the overlay and highlight images. When the fade-in
 * ends, the Continued button appears, and Continue starts the reverse fade. When that fade ends,
 * Shag advances, the next description is shown, and progress for steps 3 to 5 is saved to
 * PlayerPrefs. While OtlavlivaniePryzhka is set, Update watches taps, collected gems and the
 * Switch and End flags to trigger the next pause. Awake restores a saved step, so reloading the
 * scene resumes partway through.
 */
using Com.cyriro.Climbninja;
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;

public class Tutorial : MonoBehaviour {

    public Image Vydelenie;
    public Image Zatemnenie;
    public Image Fon1;
    public Image Fon2;
    public Image Perelez;
    private Image Gem11;
    private Image Gem22;
    private Image Ship11;
    private Image Ship22;
    private Image Ship33;

    public Text Text1;
    public Text Text2;
    public Text Text3;

    public PlayerController PlayerControllers;
    /// <summary>
    /// Countdown in seconds before the first pause. Update subtracts deltaTime until it goes
    /// negative.
    /// </summary>
    public float Time1;
    /// <summary>
    /// Set once the initial countdown has fired, so the first pause happens once per scene load.
    /// </summary>
    private bool Time11;
    private bool ZatemnenieBool;
    private bool ProsvetlenieBool;
    private bool OtlavlivaniePryzhka;
    /// <summary>
    /// Guard reused across steps so that each step's trigger acts once. The required value changes
    /// by step: step 3 needs it true, step 4 false, step 5 true and step 7 false.
    /// </summary>
    private bool OneShot;
    private bool End;
    private bool Switch;

    /// <summary>
    /// Alpha shared by both fades. The fade-in raises it until it reaches at least 150, and the
    /// fade-out lowers it until it is 1 or less.
    /// </summary>
    private float ColZat;
    public GameObject Continued;

    public string[] Opisaneie;
    public string[] OpisanieRUS;

    /// <summary>
    /// Current step. It also indexes Opisaneie and OpisanieRUS, so those arrays need an entry for
    /// every step that is shown.
    /// </summary>
    public int Shag;

    /// <summary>
    /// Counts taps during step 3. The 8th tap, with OneShot set, ends the step.
    /// </summary>
    public int KolTups;
    public GameObject Gem1;
    public GameObject Gem2;
    public GameObject GemChildr1;
    public GameObject GemChildr2;
    public GameObject Ship1;
    public GameObject Ship2;
    public GameObject Ship3;
    public GameObject TheEND;
    public GameObject Pozdravlenie;
    public GameObject Porazhenie;
    public GameObject ButtonSwitch;
    public GameObject BigShipy;
    public Transform RoditelForGems;
    public Transform TextCont;
    public Transform ImgCont;
    public Transform PlayerTr;
    public GameObject EndEndMesssege;
    public GameObject Tesxt1;
    public GameObject Playerss;
   
    

    /// <summary>
    /// Sets End so that Update can show the final message once Shag reaches 7.
    /// </summary>
    public void Endd()
    {
        PlayerPrefs.SetInt("SwitchSave", 10);
        End = true;
    }
    /// <summary>
    /// Skip path: logs Skip analytics, records TutorialEnd so the tutorial counts as finished, and
    /// returns to Menu.
    /// </summary>
    public void ClosedTutorial()
    {
        FirebaseAnalytics.LogEvent("SkipTutorial", "Skip", 1);
        FirebaseAnalytics.SetUserProperty("SkipTutorial", "Skip");

        PlayerPrefs.SetInt("TutorialEnd", 1);
        PlayerPrefs.SetInt("SwitchSave", 10);
        Application.LoadLevel("Menu");
    }
    /// <summary>
    /// Sets Switch. With Shag at 5 and OneShot true, this makes Update show BigShipy and pause.
    /// </summary>
    public void SwitchSmena()
    {
        Switch = true;
    }
    /// <summary>
    /// Starts the fade-out directly. TutorialSwitchContinued calls this once the player's x scale
    /// becomes 1.
    /// </summary>
    public void Pros()
    {
        ProsvetlenieBool = true;
    }
    void Awake()
    {
        // SwitchSave is forced to 10 on every load of this scene.
        PlayerPrefs.SetInt("SwitchSave", 10);
        // ShotTutor can only set OneShot to true here, and a Shag case below may overwrite it.
        if (PlayerPrefs.GetInt("ShotTutor")==1)
        {
            OneShot = true;
        }
        // ShagTutor holds the last step saved by the fade-out branch, which is 3, 4 or 5. Any
        // other value leaves the scene in its starting layout.
        Shag = PlayerPrefs.GetInt("ShagTutor");
        if (Shag == 3)
        {
            // Step 3 restore repeats the live setup: the gems are placed above the player
            // controller and reparented, and the defeat panel is shown at the centre.
            Fon1.transform.localPosition = new Vector2(Fon1.transform.localPosition.x, -136);
            PlayerTr.localPosition = new Vector2(PlayerPrefs.GetFloat("PlayerTutorX"), PlayerPrefs.GetFloat("PlayerTutorY"));
            Gem1.transform.localPosition = new Vector2(-80, PlayerControllers.gameObject.transform.localPosition.y + 240);
            Gem2.transform.localPosition = new Vector2(70, PlayerControllers.gameObject.transform.localPosition.y + 220);
            Gem1.transform.SetParent(RoditelForGems);
            Gem2.transform.SetParent(RoditelForGems);
            Porazhenie.transform.localPosition = new Vector2(0, 0);
            Porazhenie.SetActive(true);
        }
        else if (Shag == 4)
        {
            // Step 4 restore mirrors the gem-collected branch in Update. Gems are hidden, the
            // ships and TheEND are placed above the player, and OneShot is set so that branch does
            // not run again.
            Gem1.SetActive(false);
            Gem2.SetActive(false);
            PlayerTr.localPosition = new Vector2(PlayerPrefs.GetFloat("PlayerTutorX"), PlayerPrefs.GetFloat("PlayerTutorY"));
            Ship1.transform.localPosition = new Vector2(Ship1.transform.localPosition.x, PlayerControllers.gameObject.transform.localPosition.y + 350);
            Ship2.transform.localPosition = new Vector2(Ship2.transform.localPosition.x, PlayerControllers.gameObject.transform.localPosition.y + 120);
            Ship3.transform.localPosition = new Vector2(Ship3.transform.localPosition.x, PlayerControllers.gameObject.transform.localPosition.y + 260);
            TheEND.transform.localPosition = new Vector2(TheEND.transform.localPosition.x, PlayerControllers.gameObject.transform.localPosition.y + 600);
            Porazhenie.SetActive(false);
            OneShot = true;
        }
        else if (Shag == 5)
        {
            // Step 5 restore mirrors the Switch branch in Update. It also flags
            // EndTutorialTrigger.Ends and puts TheEND at a fixed local y of 2240.
            OneShot = false;
            PlayerTr.localPosition = new Vector2(PlayerPrefs.GetFloat("PlayerTutorX"), PlayerPrefs.GetFloat("PlayerTutorY"));
            TheEND.transform.SetParent(RoditelForGems);
            TheEND.transform.localPosition = new Vector2(0, 2240);
            TheEND.GetComponent<EndTutorialTrigger>().Ends = true;
            Fon1.transform.localPosition = new Vector2(Fon1.transform.localPosition.x, 240);
            TextCont.localPosition = new Vector2(TextCont.localPosition.x, TextCont.localPosition.y + 160);
            ImgCont.localPosition = new Vector2(ImgCont.localPosition.x, ImgCont.localPosition.y + 160);
            // This uses the world position with a 1230 offset from the player, whereas the live
            // branch uses a local position 300 above Ship1.
            BigShipy.transform.position = new Vector2(BigShipy.transform.position.x, PlayerTr.position.y + 1230);
            BigShipy.SetActive(true);
            
            

           
        }
      
    }
    void Start () {
        PlayerPrefs.SetInt("Zhizni", 0);
        PlayerPrefs.SetInt("ZhizniUI", 0);
        // These Image lookups are cached here and used by both fades in Update.
        Gem11 = Gem1.GetComponent<Image>();
        Gem22 = Gem2.GetComponent<Image>();
        Ship11 = Ship1.GetComponent<Image>();
        Ship22 = Ship2.GetComponent<Image>();
        Ship33 = Ship3.GetComponent<Image>();


        
        
    }
	
	void Update () {
        // When Time1 drops below zero, the tutorial pauses once and shows the current description.
        if(Time11 == false && Time1<0)
        {
            Time11 = true;
            ZatemnenieBool = true;
            Pause();
            // On a fresh run (ShagTutor 0), the text for Shag is shown and Shag advances, so Shag
            // 0 shows entry 0 and becomes 1. On a restored run, Shag 3 shows entry 2 and stays at
            // 3.
            if (PlayerPrefs.GetInt("ShagTutor") == 0)
            {
                // Any Language value other than ENG selects OpisanieRUS.
                if (PlayerPrefs.GetString("Language") == "ENG")
                    Text1.text = Opisaneie[Shag];
                else
                    Text1.text = OpisanieRUS[Shag];
            }
            else
            {
                if (PlayerPrefs.GetString("Language") == "ENG")
                    Text1.text = Opisaneie[Shag-1];
                else
                    Text1.text = OpisanieRUS[Shag-1];
            }
               

            if (PlayerPrefs.GetInt("ShagTutor") == 0)
            {
                Shag++;
                
            }
        }
        else
        {
            // This also runs every frame after the countdown has fired, but Time1 is not checked
            // again by then.
            Time1 = Time1 - Time.deltaTime;
        }
        // The fade-in adds 300 per second. At 60 fps that is 5 per frame, so reaching 150 takes
        // about 30 frames.
        if(ZatemnenieBool == true)
        {
            if(ColZat<150)
            {
                ColZat = ColZat + 300 * Time.deltaTime;
                // The overlay is black and every highlight image and text is white, all sharing
                // one alpha so they fade together.
                Zatemnenie.color = new Color32(0, 0, 0, (byte)ColZat);
                Vydelenie.color = new Color32(255, 255, 255, (byte)ColZat);
                Fon1.color = new Color32(255, 255, 255, (byte)ColZat);
                Text1.color = new Color32(255, 255, 255, (byte)ColZat);


                Gem11.color = new Color32(255, 255, 255, (byte)ColZat);
                Gem22.color = new Color32(255, 255, 255, (byte)ColZat);
                Ship11.color = new Color32(255, 255, 255, (byte)ColZat);
                Ship22.color = new Color32(255, 255, 255, (byte)ColZat);
                Ship33.color = new Color32(255, 255, 255, (byte)ColZat);
                Fon2.color = new Color32(255, 255, 255, (byte)ColZat);
                Text2.color = new Color32(255, 255, 255, (byte)ColZat);
                Perelez.color = new Color32(255, 255, 255, (byte)ColZat);
                Text3.color = new Color32(255, 255, 255, (byte)ColZat);
            }
            else
            {
                // Once alpha reaches 150, the fade stops and the Continued button is shown and
                // enabled. Pressing it calls Continue, which starts the fade-out.
                ZatemnenieBool = false;
                Continued.SetActive(true);
                Continued.GetComponent<Button>().enabled = true;
            }
        }
        // The fade-out runs at the same rate, and the clamp keeps ColZat between 0 and 150 before
        // the byte cast.
        if (ProsvetlenieBool == true)
        {
            if (ColZat > 1)
            {
                ColZat = ColZat - 300 * Time.deltaTime;
                ColZat = Mathf.Clamp(ColZat, 0, 150);
                Zatemnenie.color = new Color32(0, 0, 0, (byte)ColZat);
                Vydelenie.color = new Color32(255, 255, 255, (byte)ColZat);
                Fon1.color = new Color32(255, 255, 255, (byte)ColZat);
                Text1.color = new Color32(255, 255, 255, (byte)ColZat);


                Gem11.color = new Color32(255, 255, 255, (byte)ColZat);
                Gem22.color = new Color32(255, 255, 255, (byte)ColZat);
                Ship11.color = new Color32(255, 255, 255, (byte)ColZat);
                Ship22.color = new Color32(255, 255, 255, (byte)ColZat);
                Ship33.color = new Color32(255, 255, 255, (byte)ColZat);
                Fon2.color = new Color32(255, 255, 255, (byte)ColZat);
                Text2.color = new Color32(255, 255, 255, (byte)ColZat);
                Perelez.color = new Color32(255, 255, 255, (byte)ColZat);
                Text3.color = new Color32(255, 255, 255, (byte)ColZat);
            }
            else
            {
                // When alpha falls to 1 or below, the player regains control and the next text is
                // shown. Setup then runs for the current Shag, and Shag advances by one.
                PlayerControllers.enabled = true;
                ProsvetlenieBool = false;
                Continued.GetComponent<Button>().enabled = false;
                if (PlayerPrefs.GetString("Language") == "ENG")
                    Text1.text = Opisaneie[Shag];
                else
                    Text1.text = OpisanieRUS[Shag];
                if (Shag == 2)
                {
                    Vydelenie.gameObject.SetActive(false);
                }
                if (Shag == 3)
                {
                    Gem1.transform.SetParent(RoditelForGems);
                    Gem2.transform.SetParent(RoditelForGems);
                    Porazhenie.transform.localPosition = new Vector2(0, 0);
                    Porazhenie.SetActive(true);
                    // Progress and player position are written only when the stored step differs,
                    // so a restored run does not save them again.
                    if (PlayerPrefs.GetInt("ShagTutor") != 3)
                    {
                        PlayerPrefs.SetInt("ShagTutor", 3);
                        PlayerPrefs.SetFloat("PlayerTutorX", PlayerTr.localPosition.x);
                        PlayerPrefs.SetFloat("PlayerTutorY", PlayerTr.localPosition.y);
                    }
                }
                if (Shag == 4)
                {
                    Ship1.transform.SetParent(RoditelForGems);
                    Ship2.transform.SetParent(RoditelForGems);
                    Ship3.transform.SetParent(RoditelForGems);
                    TheEND.transform.SetParent(RoditelForGems);
                    if (PlayerPrefs.GetInt("ShagTutor") != 4)
                    {
                        PlayerPrefs.SetInt("ShagTutor", 4);
                        PlayerPrefs.SetFloat("PlayerTutorX", PlayerTr.localPosition.x);
                        PlayerPrefs.SetFloat("PlayerTutorY", PlayerTr.localPosition.y);
                    }
                }
                if (Shag == 5)
                {
                    if (PlayerPrefs.GetInt("ShagTutor") != 5)
                    {
                        PlayerPrefs.SetInt("ShagTutor", 5);
                        PlayerPrefs.SetFloat("PlayerTutorX", PlayerTr.localPosition.x);
                        PlayerPrefs.SetFloat("PlayerTutorY", PlayerTr.localPosition.y);
                    }
                }
                Shag++;
            }
            
        }
        // Input and progress checks run only while this flag is set. Continue turns it on; the
        // step 2 tap and the end of step 3 turn it off.
        if (OtlavlivaniePryzhka == true)
        {
            if(Shag == 4)
            {
                // Step 4 completes when both GemChildr objects are destroyed, since destroyed
                // Unity objects compare equal to null. The ships and TheEND then move above the
                // player and the tutorial pauses.
                if(GemChildr1 == null && GemChildr2 == null && OneShot == false)
                {
                    Gem1.SetActive(false);
                    Gem2.SetActive(false);
                    Ship1.transform.localPosition = new Vector2(Ship1.transform.localPosition.x, PlayerControllers.gameObject.transform.localPosition.y + 350);
                    Ship2.transform.localPosition = new Vector2(Ship2.transform.localPosition.x, PlayerControllers.gameObject.transform.localPosition.y + 120);
                    Ship3.transform.localPosition = new Vector2(Ship3.transform.localPosition.x, PlayerControllers.gameObject.transform.localPosition.y + 260);
                    TheEND.transform.localPosition = new Vector2(TheEND.transform.localPosition.x, PlayerControllers.gameObject.transform.localPosition.y + 600);
                    Porazhenie.SetActive(false);
                    OneShot = true;
                    Pause();
                }

            }
            // Step 5 waits for SwitchSmena. It then raises the background and containers by 160,
            // shows BigShipy 300 above Ship1 and pauses; clearing OneShot makes it fire once.
            if((Shag == 5) && (Switch == true) && (OneShot == true))
            {
                OneShot = false;
                Fon1.transform.localPosition = new Vector2(Fon1.transform.localPosition.x, 240);
                TextCont.localPosition = new Vector2(TextCont.localPosition.x, TextCont.localPosition.y + 160);
                ImgCont.localPosition = new Vector2(ImgCont.localPosition.x, ImgCont.localPosition.y + 160);
                BigShipy.transform.localPosition = new Vector2(BigShipy.transform.localPosition.x, Ship1.gameObject.transform.localPosition.y + 300);
                BigShipy.SetActive(true);
                Pause();
            }
            // With Shag at 7 and Endd called, the switch button and player are hidden, TutorialEnd
            // is recorded and the final message is shown.
            if (Shag == 7 && End == true && OneShot == false)
            {
                ButtonSwitch.SetActive(false);
                OneShot = true;
                PlayerPrefs.SetInt("TutorialEnd", 1);
                EndEndMesssege.SetActive(true);
                Tesxt1.SetActive(false);
                Playerss.SetActive(false);
                Pause();
            }
            if (Input.GetMouseButtonDown(0))
            {
                // Step 2 ends on the first tap. The pause is deferred by 0.3 s through Invoke
                // instead of being applied in this frame.
                if (Shag == 2 && OneShot == false)
                {
                    OtlavlivaniePryzhka = false;
                    Invoke("Pause", 0.3f);
                    OneShot = true;
                }

                if (Shag == 3)
                {
                    KolTups++;
                    // KolTups above 7 means the 8th tap. The gems are then repositioned above the
                    // player and input checks stop until the next Continue.
                    if(KolTups > 7 && OneShot == true)
                    {
                        Fon1.transform.localPosition = new Vector2(Fon1.transform.localPosition.x, -136);
                        Gem1.transform.localPosition = new Vector2(-80, PlayerControllers.gameObject.transform.localPosition.y + 240);
                        Gem2.transform.localPosition = new Vector2(70, PlayerControllers.gameObject.transform.localPosition.y + 220);
                        OtlavlivaniePryzhka = false;
                        Pause();
                        OneShot = false;
                    }
                }
            }
        }
        
    }
    /// <summary>
    /// Freezes the player and starts the fade-in. It is called from Update, from the trigger
    /// components and through a delayed Invoke.
    /// </summary>
    public void Pause()
    {
        PlayerControllers.enabled = false;
        ZatemnenieBool = true;
    }
    /// <summary>
    /// Shag 6 to 8 exits to Menu. Shag 10, which TutorialPerelezTrigger sets, reloads the Tutorial
    /// scene. Any other value starts the fade-out and turns input checks back on.
    /// </summary>
    public void Continue()
    {
        if ((Shag > 5) && (Shag < 9))
        {
            PlayerPrefs.SetInt("SwitchSave", 10);
            Application.LoadLevel("Menu");
        }
        else if (Shag == 10)
            Application.LoadLevel("Tutorial");
        else if (Shag == 5)
        {
            ProsvetlenieBool = true;
            Continued.SetActive(false);
            OtlavlivaniePryzhka = true;
        }
        else
        {
            ProsvetlenieBool = true;
            Continued.SetActive(false);
            OtlavlivaniePryzhka = true;
        }
    }

}
