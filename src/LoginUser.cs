/*
 * Handles email and password sign-up, sign-in, automatic sign-in at start and sign-out through
 * Firebase Authentication, and keeps local progress in PlayerPrefs in step with a per-user node in
 * Firebase Realtime Database. A manual login validates the form, signs in, saves the credentials
 * and UserID, and then after one second starts a long chain of methods. Each method in the chain
 * starts the next from its async continuation, so the steps run strictly in order. The chain first
 * uploads local unlock flags (EuropeOpen through Pers9), then downloads the remote flags and
 * currency into PlayerPrefs (Vosst1 through BonusGem), clears the Bonus node, settles the
 * registration date, uploads Gem and reloads the scene. An automatic sign-in at start joins the
 * same download chain through Bonus, but only when the database's Bonus node is "1".
 */
using System;
using Firebase.Database;
using Firebase.Auth;
using Firebase.Extensions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A MonoBehaviour whose public Text and GameObject fields must be assigned in the Inspector; the
/// UI buttons call LogIn, Registr and LogOuts.
/// </summary>
public class LoginUser : MonoBehaviour
{
    /// <summary>
    /// Root of the database; every read and write below goes to a child named by the "UserID"
    /// PlayerPrefs key, so that key must be set before any chain step runs.
    /// </summary>
    DatabaseReference reference;

    public FirebaseAuth auth;

    /// <summary>
    /// Inputs of the registration form, read by Registr and NewUser.
    /// </summary>
    public Text NameUserText;
    public Text PasswordUserText;

    /// <summary>
    /// Inputs of the login form, read by LogIn and Autorizathionss.
    /// </summary>
    public Text NameUserLogIn;
    public Text PasswordUserLogIn;

    /// <summary>
    /// Scratch arrays that LogIn and Registr both overwrite on every call; no other method reads
    /// them.
    /// </summary>
    private char[] simvoly;
    private char[] SimvPass;

    /// <summary>
    /// Warning objects are only ever switched on in this class, so once a warning shows it stays
    /// visible until something else hides it.
    /// </summary>
    public GameObject AttentionEmail;
    public GameObject AttentionPassword;

    public GameObject AttentionEmailLogIn;
    public GameObject AttentionPasswordLogIn;

    public GameObject WindowRegNewUser;
    public GameObject PleaseAutorithation;
    public GameObject WindowReg;
    public GameObject WindowAllRegistr;

    public GameObject TextLogIn;
    public GameObject TextLogOut;

    public GameObject LogAndNew;
    public GameObject LogOut;

    /// <summary>
    /// Set by LogIn to the part of the email before "@" and saved under "NameLogin" only after a
    /// successful sign-in.
    /// </summary>
    private string NameLogin;

    /// <summary>
    /// Progress panels: ProcessingLogIn shows during the manual-login chain and ProcessingBonus
    /// during the bonus chain started from Bonus.
    /// </summary>
    public GameObject ProcessingLogIn;
    public GameObject ProcessingBonus;

    /// <summary>
    /// GoodLogIn shows when Vosst1 skips the restore, and GoodBonus shows when Vosst15 completes;
    /// each appears three seconds before ReloadLevel runs.
    /// </summary>
    public GameObject GoodLogIn;
    public GameObject GoodBonus;

    public Text EmailText;
    public Text DateRegister;

    void Start()
    {
        //// Set database URL
        auth = FirebaseAuth.DefaultInstance;
        // Sets the database URL for the Editor before the root reference is taken, so that the
        // reference points at the configured database.
        Firebase.Unity.Editor.FirebaseEditorExtensions.SetEditorDatabaseUrl(Firebase.FirebaseApp.DefaultInstance, "https://game-database.example/");
        reference = FirebaseDatabase.DefaultInstance.RootReference;

        // PlayerPrefs.GetString returns an empty string for a missing key, so these labels are
        // blank until a login has stored values.
        EmailText.text = PlayerPrefs.GetString("Email");
        DateRegister.text = PlayerPrefs.GetString("DateRegister");

        // "AutGood" is 1 only after a sign-in succeeded and until LogOuts deletes it; in that case
        // no new sign-in is started and only the logged-in controls are shown.
        if (PlayerPrefs.GetInt("AutGood") != 1)
        {
            if (PlayerPrefs.GetString("Email") == string.Empty)
            {
                // "OneShot" makes the registration window open by itself only on the first start
                // without a saved email; later starts show only the login prompt.
                if (PlayerPrefs.GetInt("OneShot") == 0)
                {
                    TextLogIn.SetActive(true);

                    WindowAllRegistr.SetActive(true);

                    PlayerPrefs.SetInt("OneShot", 1);
                }
                else
                {
                    TextLogIn.SetActive(true);
                }
            }
            else
            {
                // A saved email without "AutGood" means the app has credentials from an earlier
                // session, so it signs in again with them.
                AutForStart();
            }
        }
        else
        {
            TextLogOut.SetActive(true);
            WindowAllRegistr.SetActive(false);

            LogAndNew.SetActive(false);
            LogOut.SetActive(true);
        }
    }

    private void AutForStart()
    {
        // Silent sign-in with the email and password that Autorizathionss stored; a cancelled or
        // faulted task is only logged, and no warning UI is shown.
        auth.SignInWithEmailAndPasswordAsync(PlayerPrefs.GetString("Email"), PlayerPrefs.GetString("Password")).ContinueWithOnMainThread(task =>
        {
            if (task.IsCanceled)
            {
                Debug.LogError("SignInWithEmailAndPasswordAsync was canceled.");
                return;
            }
            if (task.IsFaulted)
            {
                Debug.LogError("SignInWithEmailAndPasswordAsync encountered an error: " + task.Exception);
                return;
            }

            // Reached only when the task succeeded, since the two checks above return otherwise;
            // the code here does not update "UserID", so Bonus uses the value saved by the last
            // manual login.
            if (task.IsCompleted)
            {
                PlayerPrefs.SetInt("AutGood", 1);

                LogAndNew.SetActive(false);
                LogOut.SetActive(true);
                TextLogOut.SetActive(true);

                // The delay is a string-based Invoke, so renaming Bonus would silently break this
                // call.
                Invoke("Bonus", 1f);
            }

            FirebaseUser newUser = task.Result;
            Debug.LogFormat("User signed in successfully: {0} ({1})", newUser.DisplayName, newUser.UserId);
        });
    }

    public void Bonus()
    {
        // Reads the user's "Bonus" node; Convert.ToString of the value gives "1" for a stored 1,
        // and only that case starts the restore chain.
        reference.Child(PlayerPrefs.GetString("UserID")).Child("Bonus").GetValueAsync().ContinueWithOnMainThread(task =>
        {
            if (task.IsCompleted && !task.IsFaulted)
            {
                string BonusUser = Convert.ToString(task.Result.Value);

                if (BonusUser == "1")
                {
                    // Resetting "Vosstanovit" to 0 makes Vosst1 download the remote data instead
                    // of skipping straight to the reload; within this class nothing else resets
                    // it.
                    PlayerPrefs.SetInt("Vosstanovit", 0);
                    ProcessingBonus.SetActive(true);
                    Vosst1();
                }
            }
        });
    }

    /// <summary>
    /// Validates the login form before any network call: exactly one "@", exactly one ".", a
    /// password of at least four characters, and none of . # $ [ ] / before the "@".
    /// </summary>
    public void LogIn()
    {
        int elmail = 0;
        int tochka = 0;

        simvoly = NameUserLogIn.text.ToCharArray();
        SimvPass = PasswordUserLogIn.text.ToCharArray();

        for (int i = 0; i < simvoly.Length; i++)
        {
            if (simvoly[i].ToString() == "@")
            {
                elmail++;
            }

            if (simvoly[i].ToString() == ".")
            {
                tochka++;
            }
        }

        int bukv = 0;
        char[] bukvy = NameUserLogIn.text.ToCharArray();
        bool NoSimv = false;
        NameLogin = string.Empty;
        // Walks the email only up to the first "@"; a dot before the "@" sets NoSimv, so together
        // with the one-dot rule the only dot must come after the "@".
        for (int i = 0; i < bukvy.Length; i++)
        {
            if (bukvy[i].ToString() != "@")
            {
                if (bukvy[i].ToString() == "." || bukvy[i].ToString() == "#" || bukvy[i].ToString() == "$" || bukvy[i].ToString() == "[" || bukvy[i].ToString() == "]" || bukvy[i].ToString() == "/")
                {
                    NoSimv = true;
                }
                else
                {
                    bukv++;
                }
            }
            else
            {
                bukv--;
                break;
            }
        }

        // The "i < bukvy.Length" guard covers input without "@", where bukv equals the length; for
        // example "anna" copies indices 0 to 3.
        for (int i = 0; i <= bukv && i < bukvy.Length; i++)
        {
            NameLogin = NameLogin + bukvy[i].ToString();
        }

        // The forbidden characters are not counted in bukv, so NameLogin can be cut short when
        // NoSimv is set, but this branch rejects that input anyway.
        if (elmail == 1 && tochka == 1 && SimvPass.Length >= 4 && !NoSimv)
        {
            Autorizathionss();
        }
        else
        {
            // Each failed rule turns on its own warning, so several rules can fail together and
            // all of their warnings show.
            if (elmail != 1)
            {
                AttentionEmailLogIn.SetActive(true);
            }

            if (tochka != 1)
            {
                AttentionEmailLogIn.SetActive(true);
            }

            if (SimvPass.Length < 4)
            {
                AttentionPasswordLogIn.SetActive(true);
            }

            if (NoSimv)
            {
                AttentionEmailLogIn.SetActive(true);
            }
        }
    }

    void Autorizathionss()
    {
        // Signs in with the raw field text; on cancel or fault both login warnings are shown and
        // the method returns before task.Result is read.
        auth.SignInWithEmailAndPasswordAsync(NameUserLogIn.text, PasswordUserLogIn.text).ContinueWithOnMainThread(task =>
        {
            if (task.IsCanceled)
            {
                AttentionEmailLogIn.SetActive(true);
                AttentionPasswordLogIn.SetActive(true);
                Debug.LogError("SignInWithEmailAndPasswordAsync was canceled.");
                return;
            }
            if (task.IsFaulted)
            {
                AttentionEmailLogIn.SetActive(true);
                AttentionPasswordLogIn.SetActive(true);
                Debug.LogError("SignInWithEmailAndPasswordAsync encountered an error: " + task.Exception);
                return;
            }

            if (task.IsCompleted)
            {
                // Stores the credentials, so the next Start can sign in silently through
                // AutForStart.
                PlayerPrefs.SetInt("AutGood", 1);
                PlayerPrefs.SetString("Email", NameUserLogIn.text);
                PlayerPrefs.SetString("Password", PasswordUserLogIn.text);
                PlayerPrefs.SetString("NameLogin", NameLogin);

                ProcessingLogIn.SetActive(true);
                // The one-second delay lets this callback store "UserID" a few lines further down
                // before EuropeOpen reads it to build database paths.
                Invoke("EuropeOpen", 1f);
                TextLogIn.SetActive(false);

                LogAndNew.SetActive(false);
                LogOut.SetActive(true);
                TextLogOut.SetActive(true);

                WindowReg.SetActive(false);

                WindowAllRegistr.SetActive(false);
            }

            FirebaseUser newUser = task.Result;

            // "UserID" names the database node for every later read and write, in both the login
            // chain and the Bonus chain.
            PlayerPrefs.SetString("UserID", newUser.UserId);

            Debug.LogFormat("User signed in successfully: {0} ({1})", newUser.DisplayName, newUser.UserId);
        });
    }

    /// <summary>
    /// Starts the upload half of the login chain: each step writes 1 to the database only when the
    /// matching local flag is 1, and otherwise moves on at once; remote flags are never set back to
    /// 0 here.
    /// </summary>
    public void EuropeOpen()
    {
        if (PlayerPrefs.GetInt("NewEuropeOpen") == 1)
        {
            reference.Child(PlayerPrefs.GetString("UserID")).Child("NewEuropeOpen").SetValueAsync(1).ContinueWithOnMainThread(task1 =>
            {
                // A continuation always sees a finished task, so the chain moves on whether or not
                // the write succeeded.
                if (task1.IsCompleted)
                {
                    AmericanOpen();
                }
            });
        }
        else
        {
            AmericanOpen();
        }
    }

    /// <summary>
    /// Same pattern as EuropeOpen for "AmericanGoldOpen", then continues with Pers1.
    /// </summary>
    public void AmericanOpen()
    {
        if (PlayerPrefs.GetInt("AmericanGoldOpen") == 1)
        {
            reference.Child(PlayerPrefs.GetString("UserID")).Child("AmericanGoldOpen").SetValueAsync(1).ContinueWithOnMainThread(task2 =>
            {
                if (task2.IsCompleted)
                {
                    Pers1();
                }
            });
        }
        else
        {
            Pers1();
        }
    }

    /// <summary>
    /// Pers1 to Pers9 repeat the same step for "UnlockPers1" to "UnlockPers9"; each is started from
    /// the previous one's continuation, so only one write is in flight at a time.
    /// </summary>
    public void Pers1()
    {
        if (PlayerPrefs.GetInt("UnlockPers1") == 1)
        {
            reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers1").SetValueAsync(1).ContinueWithOnMainThread(task3 =>
            {
                if (task3.IsCompleted)
                {
                    Pers2();
                }
            });
        }
        else
        {
            Pers2();
        }
    }

    public void Pers2()
    {
        if (PlayerPrefs.GetInt("UnlockPers2") == 1)
        {
            reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers2").SetValueAsync(1).ContinueWithOnMainThread(task4 =>
            {
                if (task4.IsCompleted)
                {
                    Pers3();
                }
            });
        }
        else
        {
            Pers3();
        }
    }

    public void Pers3()
    {
        if (PlayerPrefs.GetInt("UnlockPers3") == 1)
        {
            reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers3").SetValueAsync(1).ContinueWithOnMainThread(task5 =>
            {
                if (task5.IsCompleted)
                {
                    Pers4();
                }
            });
        }
        else
        {
            Pers4();
        }
    }

    public void Pers4()
    {
        if (PlayerPrefs.GetInt("UnlockPers4") == 1)
        {
            reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers4").SetValueAsync(1).ContinueWithOnMainThread(task6 =>
            {
                if (task6.IsCompleted)
                {
                    Pers5();
                }
            });
        }
        else
        {
            Pers5();
        }
    }

    public void Pers5()
    {
        if (PlayerPrefs.GetInt("UnlockPers5") == 1)
        {
            reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers5").SetValueAsync(1).ContinueWithOnMainThread(task7 =>
            {
                if (task7.IsCompleted)
                {
                    Pers6();
                }
            });
        }
        else
        {
            Pers6();
        }
    }

    public void Pers6()
    {
        if (PlayerPrefs.GetInt("UnlockPers6") == 1)
        {
            reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers6").SetValueAsync(1).ContinueWithOnMainThread(task8 =>
            {
                if (task8.IsCompleted)
                {
                    Pers7();
                }
            });
        }
        else
        {
            Pers7();
        }
    }

    public void Pers7()
    {
        if (PlayerPrefs.GetInt("UnlockPers7") == 1)
        {
            reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers7").SetValueAsync(1).ContinueWithOnMainThread(task9 =>
            {
                if (task9.IsCompleted)
                {
                    Pers8();
                }
            });
        }
        else
        {
            Pers8();
        }
    }

    public void Pers8()
    {
        if (PlayerPrefs.GetInt("UnlockPers8") == 1)
        {
            reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers8").SetValueAsync(1).ContinueWithOnMainThread(task10 =>
            {
                if (task10.IsCompleted)
                {
                    Pers9();
                }
            });
        }
        else
        {
            Pers9();
        }
    }

    /// <summary>
    /// The last upload step; it hands over to Vosst1, which starts the download half of the chain.
    /// </summary>
    public void Pers9()
    {
        if (PlayerPrefs.GetInt("UnlockPers9") == 1)
        {
            reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers9").SetValueAsync(1).ContinueWithOnMainThread(task11 =>
            {
                if (task11.IsCompleted)
                {
                    Vosst1();
                }
            });
        }
        else
        {
            Vosst1();
        }
    }

    /// <summary>
    /// Loads the scene at build index 1; it is called only through a string-based Invoke with a
    /// three-second delay.
    /// </summary>
    public void ReloadLevel()
    {
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Entry point of the download chain from both LogIn and Bonus.
    /// </summary>
    public void Vosst1()
    {
        // On the manual-login path "Vosstanovit" is not reset, so once Vosst15 has set it to 1,
        // later logins skip the download and only reload.
        if (PlayerPrefs.GetInt("Vosstanovit") != 1)
        {
            reference.Child(PlayerPrefs.GetString("UserID")).Child("NewEuropeOpen").GetValueAsync().ContinueWithOnMainThread(task =>
            {
                if (task.IsCompleted)
                {
                    // Presence is tested by comparing the snapshot's ToString text with the text
                    // it has when the value is empty; any other text counts as present, and the
                    // local flag is then set to 1.
                    string NewEuropeOpen = task.Result.ToString();

                    // Local flags are only ever raised to 1 here, never cleared, so the device
                    // ends up with the union of local and remote unlocks.
                    if (NewEuropeOpen != "DataSnapshot { key = NewEuropeOpen, value =  }")
                    {
                        PlayerPrefs.SetInt("NewEuropeOpen", 1);

                        Vosst2();
                    }
                    else
                    {
                        Vosst2();
                    }
                }
            });
        }
        else
        {
            // Skip path: shows GoodLogIn and reloads after three seconds without touching the
            // database.
            Invoke("ReloadLevel", 3f);
            GoodLogIn.SetActive(true);
        }
    }

    /// <summary>
    /// Vosst2 to Vosst11 repeat Vosst1's presence check for "AmericanGoldOpen" and "UnlockPers1" to
    /// "UnlockPers9", each starting the next step whatever the result.
    /// </summary>
    public void Vosst2()
    {
        reference.Child(PlayerPrefs.GetString("UserID")).Child("AmericanGoldOpen").GetValueAsync().ContinueWithOnMainThread(task =>
        {
            if (task.IsCompleted)
            {
                string AmericanGoldOpen = task.Result.ToString();

                if (AmericanGoldOpen != "DataSnapshot { key = AmericanGoldOpen, value =  }")
                {
                    PlayerPrefs.SetInt("AmericanGoldOpen", 1);

                    Vosst3();
                }
                else
                {
                    Vosst3();
                }
            }
        });
    }

    public void Vosst3()
    {
        reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers1").GetValueAsync().ContinueWithOnMainThread(task =>
        {
            if (task.IsCompleted)
            {
                string UnlockPers1 = task.Result.ToString();

                if (UnlockPers1 != "DataSnapshot { key = UnlockPers1, value =  }")
                {
                    PlayerPrefs.SetInt("UnlockPers1", 1);

                    Vosst4();
                }
                else
                {
                    Vosst4();
                }
            }
        });
    }

    public void Vosst4()
    {
        reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers2").GetValueAsync().ContinueWithOnMainThread(task =>
        {
            if (task.IsCompleted)
            {
                string UnlockPers2 = task.Result.ToString();

                if (UnlockPers2 != "DataSnapshot { key = UnlockPers2, value =  }")
                {
                    PlayerPrefs.SetInt("UnlockPers2", 1);

                    Vosst5();
                }
                else
                {
                    Vosst5();
                }
            }
        });
    }

    public void Vosst5()
    {
        reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers3").GetValueAsync().ContinueWithOnMainThread(task =>
        {
            if (task.IsCompleted)
            {
                string UnlockPers3 = task.Result.ToString();

                if (UnlockPers3 != "DataSnapshot { key = UnlockPers3, value =  }")
                {
                    PlayerPrefs.SetInt("UnlockPers3", 1);

                    Vosst6();
                }
                else
                {
                    Vosst6();
                }
            }
        });
    }

    public void Vosst6()
    {
        reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers4").GetValueAsync().ContinueWithOnMainThread(task =>
        {
            if (task.IsCompleted)
            {
                string UnlockPers4 = task.Result.ToString();

                if (UnlockPers4 != "DataSnapshot { key = UnlockPers4, value =  }")
                {
                    PlayerPrefs.SetInt("UnlockPers4", 1);

                    Vosst7();
                }
                else
                {
                    Vosst7();
                }
            }
        });
    }

    public void Vosst7()
    {
        reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers5").GetValueAsync().ContinueWithOnMainThread(task =>
        {
            if (task.IsCompleted)
            {
                string UnlockPers5 = task.Result.ToString();

                if (UnlockPers5 != "DataSnapshot { key = UnlockPers5, value =  }")
                {
                    PlayerPrefs.SetInt("UnlockPers5", 1);

                    Vosst8();
                }
                else
                {
                    Vosst8();
                }
            }
        });
    }

    public void Vosst8()
    {
        reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers6").GetValueAsync().ContinueWithOnMainThread(task =>
        {
            if (task.IsCompleted)
            {
                string UnlockPers6 = task.Result.ToString();

                if (UnlockPers6 != "DataSnapshot { key = UnlockPers6, value =  }")
                {
                    PlayerPrefs.SetInt("UnlockPers6", 1);

                    Vosst9();
                }
                else
                {
                    Vosst9();
                }
            }
        });
    }

    public void Vosst9()
    {
        reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers7").GetValueAsync().ContinueWithOnMainThread(task =>
        {
            if (task.IsCompleted)
            {
                string UnlockPers7 = task.Result.ToString();

                if (UnlockPers7 != "DataSnapshot { key = UnlockPers7, value =  }")
                {
                    PlayerPrefs.SetInt("UnlockPers7", 1);

                    Vosst10();
                }
                else
                {
                    Vosst10();
                }
            }
        });
    }

    public void Vosst10()
    {
        reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers8").GetValueAsync().ContinueWithOnMainThread(task =>
        {
            if (task.IsCompleted)
            {
                string UnlockPers8 = task.Result.ToString();

                if (UnlockPers8 != "DataSnapshot { key = UnlockPers8, value =  }")
                {
                    PlayerPrefs.SetInt("UnlockPers8", 1);

                    Vosst11();
                }
                else
                {
                    Vosst11();
                }
            }
        });
    }

    public void Vosst11()
    {
        reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers9").GetValueAsync().ContinueWithOnMainThread(task =>
        {
            if (task.IsCompleted)
            {
                string UnlockPers9 = task.Result.ToString();

                if (UnlockPers9 != "DataSnapshot { key = UnlockPers9, value =  }")
                {
                    PlayerPrefs.SetInt("UnlockPers9", 1);

                    Vosst12();
                }
                else
                {
                    Vosst12();
                }
            }
        });
    }

    public void Vosst12()
    {
        // Adds the remote "SwitchSave" to the local value once per device, guarded by
        // "VosstSwitch"; for example, local 50 and remote 30 give 80, and a later run adds
        // nothing.
        reference.Child(PlayerPrefs.GetString("UserID")).Child("SwitchSave").GetValueAsync().ContinueWithOnMainThread(task =>
        {
            if (task.IsCompleted)
            {
                string SwitchSave = task.Result.ToString();

                if (SwitchSave != "DataSnapshot { key = SwitchSave, value =  }")
                {
                    string SwitchSaveBonus = task.Result.Value.ToString();
                    int SwitchSaveIntBonus = 0;

                    // If the value does not parse as an int, TryParse leaves 0, so the addition
                    // changes nothing but still sets the guard flag.
                    int.TryParse(SwitchSaveBonus, out SwitchSaveIntBonus);

                    if (PlayerPrefs.GetInt("VosstSwitch") != 1)
                    {
                        PlayerPrefs.SetInt("SwitchSave", PlayerPrefs.GetInt("SwitchSave") + SwitchSaveIntBonus);
                        PlayerPrefs.SetInt("VosstSwitch", 1);

                        Vosst13();
                    }
                    else
                    {
                        Vosst13();
                    }
                }
                else
                {
                    Vosst13();
                }
            }
        });
    }

    public void Vosst13()
    {
        // Same one-time merge as Vosst12, for "Gem" guarded by "VosstGem".
        reference.Child(PlayerPrefs.GetString("UserID")).Child("Gem").GetValueAsync().ContinueWithOnMainThread(task =>
        {
            if (task.IsCompleted)
            {
                string Gem = task.Result.ToString();

                if (Gem != "DataSnapshot { key = Gem, value =  }")
                {
                    string GemBonus = task.Result.Value.ToString();
                    int GemIntBonus = 0;

                    int.TryParse(GemBonus, out GemIntBonus);

                    if (PlayerPrefs.GetInt("VosstGem") != 1)
                    {
                        PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") + GemIntBonus);
                        PlayerPrefs.SetInt("VosstGem", 1);

                        BonusSwitch();
                    }
                    else
                    {
                        BonusSwitch();
                    }
                }
                else
                {
                    BonusSwitch();
                }
            }
        });
    }

    public void BonusSwitch()
    {
        // Unlike Vosst12, this adds "SwitchSaveBonus" on every run, with no guard flag.
        reference.Child(PlayerPrefs.GetString("UserID")).Child("SwitchSaveBonus").GetValueAsync().ContinueWithOnMainThread(task =>
        {
            if (task.IsCompleted)
            {
                string SwitchSave = task.Result.ToString();

                if (SwitchSave != "DataSnapshot { key = SwitchSaveBonus, value =  }")
                {
                    string SwitchSaveBonus = task.Result.Value.ToString();
                    int SwitchSaveIntBonus = 0;

                    int.TryParse(SwitchSaveBonus, out SwitchSaveIntBonus);

                    // An unparsable value adds 0, as in Vosst12.
                    PlayerPrefs.SetInt("SwitchSave", PlayerPrefs.GetInt("SwitchSave") + SwitchSaveIntBonus);

                    BonusGem();
                }
                else
                {
                    BonusGem();
                }
            }
        });
    }

    public void BonusGem()
    {
        // Adds "GemBonus" to the local "Gem" on every run, with no guard flag; the uploaded total
        // is written back in Vosst15.
        reference.Child(PlayerPrefs.GetString("UserID")).Child("GemBonus").GetValueAsync().ContinueWithOnMainThread(task =>
        {
            if (task.IsCompleted)
            {
                string Gem = task.Result.ToString();

                if (Gem != "DataSnapshot { key = GemBonus, value =  }")
                {
                    string GemBonus = task.Result.Value.ToString();
                    int GemIntBonus = 0;

                    int.TryParse(GemBonus, out GemIntBonus);

                    PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") + GemIntBonus);

                    Vosst14();
                }
                else
                {
                    Vosst14();
                }
            }
        });
    }

    public void Vosst14()
    {
        // Sets "Bonus" to 0, so Bonus does not start this chain again on the next automatic
        // sign-in until the node is set to 1 again.
        reference.Child(PlayerPrefs.GetString("UserID")).Child("Bonus").SetValueAsync(0).ContinueWithOnMainThread(tasks =>
        {
            if (tasks.IsCompleted)
            {
                SaveDateRegister();
            }
        });
    }

    /// <summary>
    /// Keeps one registration date per user: if the node is empty, it writes today's date;
    /// otherwise it copies the stored text into PlayerPrefs.
    /// </summary>
    public void SaveDateRegister()
    {
        reference.Child(PlayerPrefs.GetString("UserID")).Child("DateRegisterUser").GetValueAsync().ContinueWithOnMainThread(task =>
        {
            if (task.IsCompleted)
            {
                string DeatReg = task.Result.ToString();

                // First login with no stored date: the date is built as day.month.year with no
                // zero padding, so single-digit days and months stay one digit.
                if (DeatReg == "DataSnapshot { key = DateRegisterUser, value =  }")
                {
                    PlayerPrefs.SetInt("YersQ", DateTime.Now.Year);
                    PlayerPrefs.SetInt("MonthQ", DateTime.Now.Month);
                    PlayerPrefs.SetInt("DaysQ", DateTime.Now.Day);

                    // The same string goes to the database and, once the write finishes, to the
                    // "DateRegister" key that Start shows in DateRegister.
                    reference.Child(PlayerPrefs.GetString("UserID")).Child("DateRegisterUser").SetValueAsync(PlayerPrefs.GetInt("DaysQ").ToString() + "." + PlayerPrefs.GetInt("MonthQ").ToString() + "." + PlayerPrefs.GetInt("YersQ")).ContinueWithOnMainThread(task9 =>
                    {
                        if (task9.IsCompleted)
                        {
                            PlayerPrefs.SetString("DateRegister", PlayerPrefs.GetInt("DaysQ").ToString() + "." + PlayerPrefs.GetInt("MonthQ").ToString() + "." + PlayerPrefs.GetInt("YersQ"));

                            Vosst15();
                        }
                    });
                }
                else
                {
                    // Reads the node a second time and repeats the presence check before copying
                    // the value; either branch continues with Vosst15.
                    reference.Child(PlayerPrefs.GetString("UserID")).Child("DateRegisterUser").GetValueAsync().ContinueWithOnMainThread(task1 =>
                    {
                        if (task1.IsCompleted)
                        {
                            string DateReg = task1.Result.ToString();

                            if (DateReg != "DataSnapshot { key = DateRegisterUser, value =  }")
                            {
                                string DateRegs = task1.Result.Value.ToString();

                                PlayerPrefs.SetString("DateRegister", DateRegs);

                                Vosst15();
                            }
                            else
                            {
                                Vosst15();
                            }
                        }
                    });
                }
            }
        });
    }

    public void Vosst15()
    {
        // Uploads the local Gem total, which by now holds any merged and bonus amounts, so the
        // remote node matches this device.
        reference.Child(PlayerPrefs.GetString("UserID")).Child("Gem").SetValueAsync(PlayerPrefs.GetInt("Gem")).ContinueWithOnMainThread(tasks26 =>
        {
            if (tasks26.IsCompleted)
            {
                // Setting "Vosstanovit" to 1 makes later Vosst1 calls on the login path skip the
                // download; only Bonus sets it back to 0.
                PlayerPrefs.SetInt("Vosstanovit", 1);
                Invoke("ReloadLevel", 3f);
                GoodBonus.SetActive(true);
            }
        });
    }

    /// <summary>
    /// Signs out and switches the UI back to the logged-out state.
    /// </summary>
    public void LogOuts()
    {
        auth.SignOut();

        LogOut.SetActive(false);
        LogAndNew.SetActive(true);
        TextLogIn.SetActive(true);
        TextLogOut.SetActive(false);

        // Only the credentials and "AutGood" are removed; "UserID", "NameLogin", the unlock flags
        // and the currency values stay in PlayerPrefs.
        PlayerPrefs.DeleteKey("Email");
        PlayerPrefs.DeleteKey("Password");
        PlayerPrefs.DeleteKey("AutGood");
    }

    /// <summary>
    /// Validates the registration form with the same "@", dot and password-length rules as LogIn,
    /// but without the forbidden-character check.
    /// </summary>
    public void Registr()
    {
        int elmail = 0;
        int tochka = 0;

        simvoly = NameUserText.text.ToCharArray();
        SimvPass = PasswordUserText.text.ToCharArray();

        for (int i = 0; i < simvoly.Length; i++)
        {
            if (simvoly[i].ToString() == "@")
            {
                elmail++;
            }

            if (simvoly[i].ToString() == ".")
            {
                tochka++;
            }
        }

        // Only a form that passes all three rules reaches NewUser; otherwise each failed rule
        // turns on its warning.
        if (elmail == 1 && tochka == 1 && SimvPass.Length >= 4)
        {
            NewUser();
        }
        else
        {
            if (elmail != 1)
            {
                AttentionEmail.SetActive(true);
            }

            if (tochka != 1)
            {
                AttentionEmail.SetActive(true);
            }

            if (SimvPass.Length < 4)
            {
                AttentionPassword.SetActive(true);
            }
        }
    }

    void NewUser()
    {
        // Creates the account; on cancel or fault both registration warnings show and the method
        // returns before task.Result is read.
        auth.CreateUserWithEmailAndPasswordAsync(NameUserText.text, PasswordUserText.text).ContinueWithOnMainThread(task =>
        {
            if (task.IsCanceled)
            {
                AttentionEmail.SetActive(true);
                AttentionPassword.SetActive(true);
                Debug.LogError("CreateUserWithEmailAndPasswordAsync was canceled.");
                return;
            }
            if (task.IsFaulted)
            {
                AttentionEmail.SetActive(true);
                AttentionPassword.SetActive(true);
                Debug.LogError("CreateUserWithEmailAndPasswordAsync encountered an error: " + task.Exception);
                return;
            }

            // Success does not sign the user in here: the registration window closes and a prompt
            // to log in is shown instead.
            if (task.IsCompleted)
            {
                WindowRegNewUser.SetActive(false);
                PleaseAutorithation.SetActive(true);
            }

            // Firebase user has been created.
            FirebaseUser newUser = task.Result;
            // Nothing from the new account is saved to PlayerPrefs; "UserID" is stored only by a
            // later manual login.
            Debug.LogFormat("Firebase user created successfully: {0} ({1})", newUser.DisplayName, newUser.UserId);
        });
    }
}
