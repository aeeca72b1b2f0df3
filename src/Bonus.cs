/*
 * Runs the daily login bonus screen. Awake compares the date saved in PlayerPrefs with today and
 * then advances, keeps or resets a 28-day streak, and Start grants the reward for the day just
 * reached. Two PlayerPrefs counters carry the streak: BonusStalo is the day the player has now
 * earned and BonusBylo is the last day already paid out, so Start pays only when BonusBylo lags
 * behind. Days 7, 14 and 21 unlock a character, day 28 pays 1000 gems and every other day pays
 * from Nagrada, while Pluss and Update animate the gem label up to the new total. When no date has
 * been saved yet, the language chooser is shown instead, and when nothing is due the scene moves
 * on to the menu or tutorial after seven seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bonus : MonoBehaviour
{
    public Text Gem;
    public Transform Pozdr;
    public GameObject[] Solved;
    public Transform[] Ikonki;
    public int[] Nagrada;
    /// <summary>
    /// Gem total the label animation in Update climbs to: the saved Gem value read in Awake plus
    /// the reward paid in Start.
    /// </summary>
    int NagradaPlus;
    /// <summary>
    /// Gem count currently shown; it starts at the saved Gem value and Update raises it step by
    /// step.
    /// </summary>
    int NagradaEst;
    /// <summary>
    /// Set by Pluss and cleared by Update once the shown count reaches NagradaPlus.
    /// </summary>
    bool Plus;
    public GameObject BonusGO;
    public Text NameEndBonus;
    public Image IkonkaPersonazha;
    public Sprite[] IkonkiPersov;
    public GameObject VyborJazyka;
    public bool VybJaz;
    public Canvas Canv;

    /// <summary>
    /// Countdown between counter steps. It starts barely above zero, so one frame's deltaTime makes
    /// it negative, and Update adds one step every second frame.
    /// </summary>
    float SpeedNachislenija = 0.00001f;

    /// <summary>
    /// Invoked seven seconds after the scene starts. It enables the canvas in both cases, but opens
    /// the bonus panel only when the language chooser is not up.
    /// </summary>
    public void Zastavka()
    {
        if (VybJaz == true)
        {
            Canv.enabled = true;
        }
        else
        {
            Canv.enabled = true;
            BonusGO.SetActive(true);
        }
    }
	// Use this for initialization
	void Awake ()
    {
        // Runs on every load of this scene: AutGood is cleared and Ocenka counts the loads.
        PlayerPrefs.SetInt("AutGood", 0);
        PlayerPrefs.SetInt("Ocenka", PlayerPrefs.GetInt("Ocenka") + 1);
        // A saved day of 0 means no date has been stored yet. Today is recorded, Zastavka is timed
        // and the language chooser opens, but BonusStalo is not raised, so on a fresh install
        // Start finds nothing to pay.
        if(PlayerPrefs.GetInt("Days")==0 && PlayerPrefs.GetInt("BonusBylo")<28)
        {
            PlayerPrefs.SetInt("Yers", System.DateTime.Now.Year);
            PlayerPrefs.SetInt("Month", System.DateTime.Now.Month);
            PlayerPrefs.SetInt("Days", System.DateTime.Now.Day);
            Invoke("Zastavka", 7);
            VyborJazyka.SetActive(true);
            PlayerPrefs.SetInt("SelLang", 1);
            // VybJaz tells Zastavka and Start that the chooser owns the screen, so neither the
            // bonus panel nor the automatic scene change is started.
            VybJaz = true;
        }
        else if (PlayerPrefs.GetInt("Days") != System.DateTime.Now.Day || PlayerPrefs.GetInt("Month") != System.DateTime.Now.Month || PlayerPrefs.GetInt("Yers") != System.DateTime.Now.Year)
        {
            // Yesterday in the same month and year continues the streak; a later month or year
            // counts as a missed day.
            if(PlayerPrefs.GetInt("Days")== System.DateTime.Now.Day - 1 && PlayerPrefs.GetInt("Month") == System.DateTime.Now.Month && PlayerPrefs.GetInt("Yers") == System.DateTime.Now.Year)
            {
                // The saved day is yesterday, so the streak grows by one and today becomes the
                // saved date. Example: saved day 14, today day 15 of the same month, BonusStalo 5
                // becomes 6.
                PlayerPrefs.SetInt("BonusStalo", PlayerPrefs.GetInt("BonusStalo") + 1);
                PlayerPrefs.SetInt("Yers", System.DateTime.Now.Year);
                PlayerPrefs.SetInt("Month", System.DateTime.Now.Month);
                PlayerPrefs.SetInt("Days", System.DateTime.Now.Day);
            }
            else if (System.DateTime.Now.Day == 1 && PlayerPrefs.GetInt("Days") == System.DateTime.DaysInMonth(PlayerPrefs.GetInt("Yers"), PlayerPrefs.GetInt("Month")) && PlayerPrefs.GetInt("Month") == System.DateTime.Now.AddDays(-1).Month && PlayerPrefs.GetInt("Yers") == System.DateTime.Now.AddDays(-1).Year)
            {
                // Today is the 1st and the saved date is the last day of the previous month, found
                // through AddDays(-1), which also covers a year end. Example: saved day 30 of a
                // 30-day month, today day 1 of the next month; the streak continues.
                PlayerPrefs.SetInt("BonusStalo", PlayerPrefs.GetInt("BonusStalo") + 1);
                PlayerPrefs.SetInt("Yers", System.DateTime.Now.Year);
                PlayerPrefs.SetInt("Month", System.DateTime.Now.Month);
                PlayerPrefs.SetInt("Days", System.DateTime.Now.Day);
            }
            else
            {
                // Any other gap breaks the streak. Progress falls back to the start of the current
                // seven-day block: BonusBylo is set to the block start and BonusStalo one past it,
                // so Start pays the block's first day again. Example: BonusBylo 10 becomes 7 and
                // BonusStalo 8. With BonusBylo at 28 or more, none of these branches runs.
                if (PlayerPrefs.GetInt("BonusBylo") < 7)
                {
                    PlayerPrefs.SetInt("BonusBylo", 0);
                    PlayerPrefs.SetInt("BonusStalo", 1);
                    PlayerPrefs.SetInt("Yers", System.DateTime.Now.Year);
                    PlayerPrefs.SetInt("Month", System.DateTime.Now.Month);
                    PlayerPrefs.SetInt("Days", System.DateTime.Now.Day);
                }
                else if (PlayerPrefs.GetInt("BonusBylo") < 14)
                {
                    PlayerPrefs.SetInt("BonusBylo", 7);
                    PlayerPrefs.SetInt("BonusStalo", 8);
                    PlayerPrefs.SetInt("Yers", System.DateTime.Now.Year);
                    PlayerPrefs.SetInt("Month", System.DateTime.Now.Month);
                    PlayerPrefs.SetInt("Days", System.DateTime.Now.Day);
                }
                else if (PlayerPrefs.GetInt("BonusBylo") < 21)
                {
                    PlayerPrefs.SetInt("BonusBylo", 14);
                    PlayerPrefs.SetInt("BonusStalo", 15);
                    PlayerPrefs.SetInt("Yers", System.DateTime.Now.Year);
                    PlayerPrefs.SetInt("Month", System.DateTime.Now.Month);
                    PlayerPrefs.SetInt("Days", System.DateTime.Now.Day);
                }
                else if (PlayerPrefs.GetInt("BonusBylo") < 28)
                {
                    PlayerPrefs.SetInt("BonusBylo", 21);
                    PlayerPrefs.SetInt("BonusStalo", 22);
                    PlayerPrefs.SetInt("Yers", System.DateTime.Now.Year);
                    PlayerPrefs.SetInt("Month", System.DateTime.Now.Month);
                    PlayerPrefs.SetInt("Days", System.DateTime.Now.Day);
                }

            }
        }
        // Gem is read after any reset, and the label starts from this value before any animation.
        NagradaEst = PlayerPrefs.GetInt("Gem");

        Gem.text = NagradaEst.ToString();		
	}
    /// <summary>
    /// Leaves the bonus scene. It restarts the audio on the object tagged Music at the saved music
    /// volume, then loads Menu if TutorialEnd is 1 and Tutorial otherwise.
    /// </summary>
    public void LoadLev()
    {
        GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>().Play();
        GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("VolumeMusic");
        if (PlayerPrefs.GetInt("TutorialEnd") == 1)
        {
            Application.LoadLevel("Menu");
        }
        else
        {
            Application.LoadLevel("Tutorial");
        }
    }
    /// <summary>
    /// Runs after Awake, so it sees the counters Awake has already moved. The portrait is picked
    /// from BonusBylo before it is raised, one sprite per seven-day block: 0 to 6 uses sprite 0, 7
    /// to 13 uses sprite 1, and so on. At 28 or more the portrait is left unchanged.
    /// </summary>
    public void Start ()
    {
        if (PlayerPrefs.GetInt("BonusBylo") < 7)
        {
            IkonkaPersonazha.sprite = IkonkiPersov[0];
        }
        else if(PlayerPrefs.GetInt("BonusBylo") <14)
        {
            IkonkaPersonazha.sprite = IkonkiPersov[1];

        }
        else if(PlayerPrefs.GetInt("BonusBylo")<21)
        {
            IkonkaPersonazha.sprite = IkonkiPersov[2];
        }
        else if (PlayerPrefs.GetInt("BonusBylo") < 28)
        {
            IkonkaPersonazha.sprite = IkonkiPersov[3];
        }
        // A reward is due only when Awake has moved BonusStalo past the last paid day. BonusBylo
        // is then set to BonusStalo at once, so reopening the scene on the same day pays nothing a
        // second time.
        if (PlayerPrefs.GetInt("BonusBylo") < PlayerPrefs.GetInt("BonusStalo") && PlayerPrefs.GetInt("BonusBylo") <28)
        {
            if (VybJaz == false) Invoke("Zastavka", 7);
            PlayerPrefs.SetInt("BonusBylo", PlayerPrefs.GetInt("BonusStalo"));
            // The branches test the newly paid day. The exact values 7, 14, 21 and 28 are checked
            // before the range tests, which would also match them. Each branch turns the day into
            // a position 0 to 6 inside its block by subtracting 1, 8, 15 or 22. It then ticks
            // Solved for the earlier days of the block and puts the Pozdr marker on Ikonki at that
            // position.
            if (PlayerPrefs.GetInt("BonusBylo") == 7)
            {
                // Day 7 unlocks the first character and grants no gems, so NagradaPlus and Pluss
                // are left alone.
                PlayerPrefs.SetInt("UnlockPers1", 1);
                NameEndBonus.text = "Ninja Boy";
                // Example: BonusBylo 7 gives position 6, so Solved[0] to Solved[5] are shown and
                // the loop stops at i = 6.
                for(int i = 0; i<Solved.Length; i++)
                {
                    if(i< PlayerPrefs.GetInt("BonusBylo") -1)
                    {
                        Solved[i].SetActive(true);
                    }
                    else
                    {
                        break;
                    }
                }
                Pozdr.position = Ikonki[PlayerPrefs.GetInt("BonusBylo") -1].position;
            }
            else if (PlayerPrefs.GetInt("BonusBylo") == 14)
            {
                PlayerPrefs.SetInt("UnlockPers2", 1);
                NameEndBonus.text = "Ninja Girl";
                for (int i = 0; i < Solved.Length; i++)
                {
                    if (i <  PlayerPrefs.GetInt("BonusBylo") -8)
                    {
                        Solved[i].SetActive(true);
                    }
                    else
                    {
                        break;
                    }
                }
                Pozdr.position = Ikonki[PlayerPrefs.GetInt("BonusBylo") - 8].position;
            }
            else if (PlayerPrefs.GetInt("BonusBylo") == 21)
            {
                PlayerPrefs.SetInt("UnlockPers3", 1);
                NameEndBonus.text = "Ninja Master";
                for (int i = 0; i < Solved.Length; i++)
                {
                    if (i < PlayerPrefs.GetInt("BonusBylo") - 15)
                    {
                        Solved[i].SetActive(true);
                    }
                    else
                    {
                        break;
                    }
                }
                Pozdr.position = Ikonki[PlayerPrefs.GetInt("BonusBylo") - 15].position;
            }
            else if (PlayerPrefs.GetInt("BonusBylo") == 28)
            {
                // Day 28 pays a fixed 1000 gems instead of a Nagrada entry. The saved Gem is
                // raised at once; NagradaPlus only drives the label, which Pluss starts counting
                // up half a second later.
                NameEndBonus.text = "1000";
                Invoke("Pluss", 0.5f);
                NagradaPlus = 1000 + NagradaEst;
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") + 1000);
                for (int i = 0; i < Solved.Length; i++)
                {
                    if (i < PlayerPrefs.GetInt("BonusBylo") - 22)
                    {
                        Solved[i].SetActive(true);
                    }
                    else
                    {
                        break;
                    }
                }
                Pozdr.position = Ikonki[PlayerPrefs.GetInt("BonusBylo") - 22].position;
            }
            else if (PlayerPrefs.GetInt("BonusBylo") < 7)
            {
                Invoke("Pluss", 0.5f);
                // Nagrada is indexed by the position in the block, so it needs entries for
                // positions 0 to 5, and the same entries repeat in every block. Example: BonusBylo
                // 10 pays Nagrada[2], shows Solved[0] and Solved[1] and puts Pozdr on Ikonki[2].
                NagradaPlus = Nagrada[PlayerPrefs.GetInt("BonusBylo") - 1] + NagradaEst;
                NameEndBonus.text = "Ninja Boy";
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") + Nagrada[PlayerPrefs.GetInt("BonusBylo") - 1]);
                for (int i = 0; i < Solved.Length; i++)
                {
                    if (i < PlayerPrefs.GetInt("BonusBylo") -1)
                    {
                        Solved[i].SetActive(true);
                    }
                    else
                    {
                        break;
                    }
                }
                Pozdr.position = Ikonki[PlayerPrefs.GetInt("BonusBylo") - 1].position;
            }
            else if (PlayerPrefs.GetInt("BonusBylo") < 14)
            {
                Invoke("Pluss", 0.5f);
                NagradaPlus = Nagrada[PlayerPrefs.GetInt("BonusBylo") - 8] + NagradaEst;

                NameEndBonus.text = "Ninja Girl";
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") + Nagrada[PlayerPrefs.GetInt("BonusBylo") - 8]);
                for (int i = 0; i < Solved.Length; i++)
                {
                    if (i < PlayerPrefs.GetInt("BonusBylo") - 8)
                    {
                        Solved[i].SetActive(true);
                    }
                    else
                    {
                        break;
                    }
                }
                Pozdr.position = Ikonki[PlayerPrefs.GetInt("BonusBylo") - 8].position;
            }
            else if (PlayerPrefs.GetInt("BonusBylo") < 21)
            {
                Invoke("Pluss", 0.5f);
                NagradaPlus = Nagrada[PlayerPrefs.GetInt("BonusBylo") - 15] + NagradaEst;
                NameEndBonus.text = "Ninja Master";
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") + Nagrada[PlayerPrefs.GetInt("BonusBylo") - 15]);
                for (int i = 0; i < Solved.Length; i++)
                {
                    if (i < PlayerPrefs.GetInt("BonusBylo") - 15)
                    {
                        Solved[i].SetActive(true);
                    }
                    else
                    {
                        break;
                    }
                }
                Pozdr.position = Ikonki[PlayerPrefs.GetInt("BonusBylo") - 15].position;
            }
            else if (PlayerPrefs.GetInt("BonusBylo") < 28)
            {
                Invoke("Pluss", 0.5f);
                NagradaPlus = Nagrada[PlayerPrefs.GetInt("BonusBylo") - 22] + NagradaEst;
                // The label reads 1000 for every day of the last block, the same as on day 28.
                NameEndBonus.text = "1000";
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") + Nagrada[PlayerPrefs.GetInt("BonusBylo") - 22]);
                for (int i = 0; i < Solved.Length; i++)
                {
                    if (i <  PlayerPrefs.GetInt("BonusBylo") - 22)
                    {
                        Solved[i].SetActive(true);
                    }
                    else
                    {
                        break;
                    }
                }
                Pozdr.position = Ikonki[PlayerPrefs.GetInt("BonusBylo") - 22].position;
            }
        }
        else if (VybJaz == false)
        {
            // Nothing is due and the language chooser is closed, so the scene moves to the menu or
            // tutorial after the same seven seconds used for the bonus panel.
            Invoke("LoadLev", 7);
        }
    }
    /// <summary>
    /// Starts the counter animation; it is called through Invoke half a second after a payout.
    /// </summary>
    public void Pluss()
    {
        Plus = true;
    }
    /// <summary>
    /// Counts the gem label from NagradaEst up to NagradaPlus, one step every second frame. It uses
    /// steps of 5 while more than 5 remain, then steps of 1, and clears Plus at the end. Example:
    /// 1000 added gems take 199 steps of 5 and 5 steps of 1.
    /// </summary>
    private void Update()
    {
        if(Plus == true)
        {
            if(SpeedNachislenija < 0)
            {
                if(NagradaEst < NagradaPlus)
                {
                    if(NagradaPlus > NagradaEst+5)
                    {
                        NagradaEst += 5;
                    }
                    else
                    {
                        NagradaEst += 1;
                    }
                    Gem.text = NagradaEst.ToString();
                    SpeedNachislenija = 0.00001f;
                }
                else
                {
                    Plus = false;
                }
            }
            else
            {
                SpeedNachislenija -= Time.deltaTime;   
            }
        }
    }
}
