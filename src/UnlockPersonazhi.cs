/*
 * Runs a character shop where locked characters are bought with the gem balance kept in
 * PlayerPrefs. Start reads the UnlockPers flags to swap each locked view for its open one and
 * fills the price labels. Update records where a touch begins, so each BuyN handler can tell a tap
 * from a scrolling swipe. A purchase deducts gems, stores the unlock flag, re-runs Start to
 * refresh the panels and, for signed-in players, writes the flag to the Firebase Realtime
 * Database. When gems fall short, the handler opens the gem shop instead, the same way
 * OpenShopForUpImgGem does.
 */
using Firebase;
using Firebase.Database;
using Firebase.Unity.Editor;
using UnityEngine;
using UnityEngine.UI;

public class UnlockPersonazhi : MonoBehaviour {

 /// <summary>
 /// Root of the Firebase Realtime Database, set in Start; the BuyN handlers write unlock flags
 /// under the player's UserID child.
 /// </summary>
 private DatabaseReference reference;

    /// <summary>
    /// PersyUnlock and PersyOpen run in parallel: index i holds the locked and the open view of the
    /// same character, and Start never toggles index 0.
    /// </summary>
    public GameObject[] PersyUnlock; //Массив закрытых персонажей
    public GameObject[] PersyOpen;//Массив открытых персонажей
    /// <summary>
    /// Gem price per character slot; each BuyN reads CenaPersy[N-1] and sets UnlockPers{N-1}, so
    /// Buy2 uses slot 1 and Buy10 uses slot 9.
    /// </summary>
    public int[] CenaPersy;//массив цен на персонажей
    /// <summary>
    /// Values shown on the closed-character labels in CenaTextClosed, one per slot.
    /// </summary>
    public int[] ZhizniPersy;
    public GameObject Shop, ButBuyShop;//магазин и кнопка быстрой покупки
    public Animator _animator;//аниматор магазина
    public Text[] CenaText;//массив текстов цен на открытых персов
    public Text[] CenaTextClosed;//массив текстов цен на закрытых персов
    public ScrollToButton Scroll;//скрипт скрола магазина
    public Button ToPersy;//кнопка перехода в персонажей из изумрудов
    public bool ToPersyShopBool;//bool для определения открыается ли магазин кнопкой для быстрого перехода в магаз из ивентового + события для смены спрайта кнопки
    /// <summary>
    /// Update sets Starts when a touch begins, and each BuyN sets Ends when its button is pressed;
    /// the distance between their x values separates a tap from a swipe.
    /// </summary>
    private float Starts, Ends; //переменные начальной ия конечной точек для определения случайного клика
    public GameObject FonShop, ButtonMenu;//группа объектов отвечающая за отображение магазина
    public GameObject ToPersyShop, ButtonWorld;//группа объектов отвечающая за отображение магазина
    public AudioSource Aud;//источник аудио для кликов при покупке

    void Start() {
        // Points the editor's Firebase client at the project database; this runs again every time
        // a purchase re-calls Start.
        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://your-project-id.example/");

        // Get the root reference location of the database.
        reference = FirebaseDatabase.DefaultInstance.RootReference;
        // A missing key reads as 0, so a character stays locked until its UnlockPers key is 1; the
        // loop only switches views to open and never locks one again.
        for (int i = 1; i < PersyUnlock.Length; i++) {//присваиваем значения о разлоченности персонажей
            if (PlayerPrefs.GetInt("UnlockPers" + i.ToString()) == 1) {
                PersyUnlock[i].SetActive(false);
                PersyOpen[i].SetActive(true);
            }
        }
        // Price labels are filled from slot 4 on; the lower CenaText entries keep whatever text
        // they already have.
        for (int i = 4; i < CenaText.Length; i++) {//устанавливаем цены 
            CenaText[i].text = CenaPersy[i].ToString();
        }
        for (int i = 1; i < CenaText.Length; i++) {//устанавливаем цены 
            CenaTextClosed[i].text = ZhizniPersy[i].ToString();
        }
    }
    void Update() {
        // Only single-finger touches are tracked; the x where such a touch begins becomes Starts
        // for the next BuyN check.
        if (Input.touchCount == 1) {
            if (Input.GetTouch(0).phase == TouchPhase.Began) {//определение начала касания
                Starts = Input.GetTouch(0).position.x;
            }
        }
    }
    //bool для определения открыается ли магазин кнопкой для быстрого перехода в магаз из ивентового + события для смены спрайта кнопки
    public void ActBool() {
        // ActBool and DeActBool only set the flag; it takes effect the next time
        // OpenShopForUpImgGem or a BuyN fallback opens the shop.
        ToPersyShopBool = true;
    }
    public void DeActBool() {
        ToPersyShopBool = false;
    }

    //открытие магазина в зависимости от того открыт ли он по кнопке для быстрого перехода из ивенторового магазина
    public void OpenShopForUpImgGem() {
        Shop.SetActive(true);
        _animator.Play("Enter");//Открываем магазин
        // When the flag is false, the plain back button is enabled and the event-shop shortcut
        // image is hidden; when true, both the shortcut's image and its button are enabled.
        if (ToPersyShopBool == false) {//проверяем присутствует ли кнопка быстрого перехода
            ToPersy.enabled = true;//кнопка перехода в Магаз монестк(простого)
            ToPersyShop.GetComponent<Image>().enabled = false;//кнопка с изображением магазина ивентового
        } else { //если содержит активируем кнопку быстрого перехода
            ToPersyShop.GetComponent<Image>().enabled = true;
            ToPersyShop.GetComponent<Button>().enabled = true;
        }
        Scroll.Sides = true;//скрол магаза в состояние открытым по левой стороне
        FonShop.SetActive(true);//устанавливаем актив для группы объектов отвечающих за отображение магазина
        ButtonMenu.SetActive(false);//убирается кнопка меню чтобы не наслаивалась
    }
    public void Buy2() {
        // Reads the current x of touch 0 as Ends; Starts was captured by Update when that touch
        // began.
        Ends = Input.GetTouch(0).position.x;
        // Example: Starts 120 and Ends 128 give 8, under 11, so the press counts as a tap; Ends
        // 140 gives 20, and the press is ignored as a swipe of the shop list.
        if (Mathf.Abs(Starts - Ends) < 11) {//проверка на случайный свайп или умышленный
            Aud.Play();//проигрывание звука клика
            // Example: with 500 gems and CenaPersy[1] at 300 the purchase goes through and 200
            // gems remain; with 250 gems the shop opens instead.
            if (PlayerPrefs.GetInt("Gem") >= CenaPersy[1]) {//проверка хватает ли валюты
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - CenaPersy[1]);//отнимаем у игрока валюту
                PlayerPrefs.SetInt("UnlockPers1", 1);//разлочиваем в системе сейвов
                // Re-running Start hides PersyUnlock[1] and shows PersyOpen[1] now that the flag
                // is stored; it also fetches the database reference again.
                Start();//перезапускаем старт
                if (PlayerPrefs.GetInt("AutGood") == 1) {//если авторизован устанавливаем сейв в Firebase
                    // The write is started but its task is not awaited, so the local unlock and
                    // gem deduction stand whatever the server returns; only the flag is sent, not
                    // the gem balance.
                    reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers1").SetValueAsync(1);
                }
            } else {
                // Not enough gems, so the gem shop opens with the same steps as
                // OpenShopForUpImgGem.
                Shop.SetActive(true);
                _animator.Play("Enter");//Открываем магазин
                if (ToPersyShopBool == false) {//проверяем присутствует ли кнопка быстрого перехода
                    ToPersy.enabled = true;//кнопка перехода в Магаз монестк(простого)
                    ToPersyShop.GetComponent<Image>().enabled = false;//кнопка с изображением магазина ивентового
                } else { //если содержит активируем кнопку быстрого перехода
                    ToPersyShop.GetComponent<Image>().enabled = true;
                    ToPersyShop.GetComponent<Button>().enabled = true;
                }
                Scroll.Sides = true;//скрол магаза в состояние открытым по левой стороне
                FonShop.SetActive(true);//устанавливаем актив для группы объектов отвечающих за отображение магазина
                ButtonMenu.SetActive(false);//убирается кнопка меню чтобы не наслаивалась

            }
        }
    }

    //ниже аналогичные методы открытия персонажа
    public void Buy3() {
        // Same flow as Buy2 for slot 2; the fallback also hides ButtonWorld before opening the
        // shop.
        Ends = Input.GetTouch(0).position.x;
        if (Mathf.Abs(Starts - Ends) < 11) {
            Aud.Play();
            if (PlayerPrefs.GetInt("Gem") >= CenaPersy[2]) {
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - CenaPersy[2]);
                PlayerPrefs.SetInt("UnlockPers2", 1);
                Start();
                if (PlayerPrefs.GetInt("AutGood") == 1) {
                    reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers2").SetValueAsync(1);
                }
            } else {
                ButtonWorld.SetActive(false);
                Shop.SetActive(true);
                _animator.Play("Enter");
                if (ToPersyShopBool == false) {
                    ToPersy.enabled = true;
                    ToPersyShop.GetComponent<Image>().enabled = false;
                } else {
                    ToPersyShop.GetComponent<Image>().enabled = true;
                    ToPersyShop.GetComponent<Button>().enabled = true;
                }
                Scroll.Sides = true;
                FonShop.SetActive(true);
                ButtonMenu.SetActive(false);
            }
        }
    }
    public void Buy4() {
        // Slot 3, same flow as Buy3.
        Ends = Input.GetTouch(0).position.x;
        if (Mathf.Abs(Starts - Ends) < 11) {
            Aud.Play();
            if (PlayerPrefs.GetInt("Gem") >= CenaPersy[3]) {
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - CenaPersy[3]);
                PlayerPrefs.SetInt("UnlockPers3", 1);
                Start();
                if (PlayerPrefs.GetInt("AutGood") == 1) {
                    reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers3").SetValueAsync(1);
                }
            } else {
                ButtonWorld.SetActive(false);
                Shop.SetActive(true);
                _animator.Play("Enter");
                if (ToPersyShopBool == false) {
                    ToPersy.enabled = true;
                    ToPersyShop.GetComponent<Image>().enabled = false;
                } else {
                    ToPersyShop.GetComponent<Image>().enabled = true;
                    ToPersyShop.GetComponent<Button>().enabled = true;
                }
                Scroll.Sides = true;
                FonShop.SetActive(true);
                ButtonMenu.SetActive(false);
            }
        }
    }
    public void Buy5() {
        // Slot 4; from here on the fallback also shows the quick-buy button ButBuyShop along with
        // hiding ButtonWorld.
        Ends = Input.GetTouch(0).position.x;
        if (Mathf.Abs(Starts - Ends) < 11) {
            Aud.Play();
            if (PlayerPrefs.GetInt("Gem") >= CenaPersy[4]) {
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - CenaPersy[4]);
                PlayerPrefs.SetInt("UnlockPers4", 1);
                Start();
                if (PlayerPrefs.GetInt("AutGood") == 1) {
                    reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers4").SetValueAsync(1);
                }
            } else {
                ButBuyShop.SetActive(true);
                ButtonWorld.SetActive(false);
                Shop.SetActive(true);
                _animator.Play("Enter");
                if (ToPersyShopBool == false) {
                    ToPersy.enabled = true;
                    ToPersyShop.GetComponent<Image>().enabled = false;
                } else {
                    ToPersyShop.GetComponent<Image>().enabled = true;
                    ToPersyShop.GetComponent<Button>().enabled = true;
                }
                Scroll.Sides = true;
                FonShop.SetActive(true);
                ButtonMenu.SetActive(false);
            }
        }
    }
    public void Buy6() {
        // Slot 5, same flow as Buy5.
        Ends = Input.GetTouch(0).position.x;
        if (Mathf.Abs(Starts - Ends) < 11) {
            Aud.Play();
            if (PlayerPrefs.GetInt("Gem") >= CenaPersy[5]) {
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - CenaPersy[5]);
                PlayerPrefs.SetInt("UnlockPers5", 1);
                Start();
                if (PlayerPrefs.GetInt("AutGood")==1) {
                    reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers5").SetValueAsync(1);
                }
            }else{
                ButBuyShop.SetActive(true);
                ButtonWorld.SetActive(false);
                Shop.SetActive(true);
                _animator.Play("Enter");
                if (ToPersyShopBool == false) {
                    ToPersy.enabled = true;
                    ToPersyShop.GetComponent<Image>().enabled = false;
                } else {
                    ToPersyShop.GetComponent<Image>().enabled = true;
                    ToPersyShop.GetComponent<Button>().enabled = true;
                }
                Scroll.Sides = true;
                FonShop.SetActive(true);
                ButtonMenu.SetActive(false);
            }
        }
    }
    public void Buy7() {
        // Slot 6, same flow as Buy5.
        Ends = Input.GetTouch(0).position.x;
        if (Mathf.Abs(Starts - Ends) < 11) {
            Aud.Play();
            if (PlayerPrefs.GetInt("Gem") >= CenaPersy[6]) {
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - CenaPersy[6]);
                PlayerPrefs.SetInt("UnlockPers6", 1);
                Start();
                if (PlayerPrefs.GetInt("AutGood") == 1) {
                    reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers6").SetValueAsync(1);
                }
            } else {
                ButBuyShop.SetActive(true);
                ButtonWorld.SetActive(false);
                Shop.SetActive(true);
                _animator.Play("Enter");
                if (ToPersyShopBool == false) {
                    ToPersy.enabled = true;
                    ToPersyShop.GetComponent<Image>().enabled = false;
                } else {
                    ToPersyShop.GetComponent<Image>().enabled = true;
                    ToPersyShop.GetComponent<Button>().enabled = true;
                }
                Scroll.Sides = true;
                FonShop.SetActive(true);
                ButtonMenu.SetActive(false);
            }
        }
    }
    public void Buy8() {
        // Slot 7, same flow as Buy5.
        Ends = Input.GetTouch(0).position.x;
        if (Mathf.Abs(Starts - Ends) < 11) {
            Aud.Play();
            if (PlayerPrefs.GetInt("Gem") >= CenaPersy[7]) {
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - CenaPersy[7]);
                PlayerPrefs.SetInt("UnlockPers7", 1);
                Start();
                if (PlayerPrefs.GetInt("AutGood") == 1) {
                    reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers7").SetValueAsync(1);
                }
            }else{
                ButBuyShop.SetActive(true);
                ButtonWorld.SetActive(false);
                Shop.SetActive(true);
                _animator.Play("Enter");
                if (ToPersyShopBool == false) {
                    ToPersy.enabled = true;
                    ToPersyShop.GetComponent<Image>().enabled = false;
                } else {
                    ToPersyShop.GetComponent<Image>().enabled = true;
                    ToPersyShop.GetComponent<Button>().enabled = true;
                }
                Scroll.Sides = true;
                FonShop.SetActive(true);
                ButtonMenu.SetActive(false);
            }
        }
    }
    public void Buy9() {
        // Slot 8, same flow as Buy5.
        Ends = Input.GetTouch(0).position.x;
        if (Mathf.Abs(Starts - Ends) < 11) {
            Aud.Play();
            if (PlayerPrefs.GetInt("Gem") >= CenaPersy[8]) {
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - CenaPersy[8]);
                PlayerPrefs.SetInt("UnlockPers8", 1);
                Start();
                if (PlayerPrefs.GetInt("AutGood") == 1) {
                    reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers8").SetValueAsync(1);
                }
            } else {
                ButBuyShop.SetActive(true);
                ButtonWorld.SetActive(false);
                Shop.SetActive(true);
                _animator.Play("Enter");
                if (ToPersyShopBool == false) {
                    ToPersy.enabled = true;
                    ToPersyShop.GetComponent<Image>().enabled = false;
                } else {
                    ToPersyShop.GetComponent<Image>().enabled = true;
                    ToPersyShop.GetComponent<Button>().enabled = true;
                }
                Scroll.Sides = true;
                FonShop.SetActive(true);
                ButtonMenu.SetActive(false);
            }
        }
    }
    public void Buy10() {
        // Slot 9, the highest handler, so CenaPersy, PersyUnlock and PersyOpen need at least ten
        // entries for it.
        Ends = Input.GetTouch(0).position.x;
        if (Mathf.Abs(Starts - Ends) < 11) {
            Aud.Play();
            if (PlayerPrefs.GetInt("Gem") >= CenaPersy[9]) {
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - CenaPersy[9]);
                PlayerPrefs.SetInt("UnlockPers9", 1);
                Start();
                if (PlayerPrefs.GetInt("AutGood") == 1) {
                    reference.Child(PlayerPrefs.GetString("UserID")).Child("UnlockPers9").SetValueAsync(1);
                }
            } else {
                ButBuyShop.SetActive(true);
                ButtonWorld.SetActive(false);
                Shop.SetActive(true);
                _animator.Play("Enter");
                if (ToPersyShopBool == false) {
                    ToPersy.enabled = true;
                    ToPersyShop.GetComponent<Image>().enabled = false;
                } else {
                    ToPersyShop.GetComponent<Image>().enabled = true;
                    ToPersyShop.GetComponent<Button>().enabled = true;
                }
                Scroll.Sides = true;
                FonShop.SetActive(true);
                ButtonMenu.SetActive(false);
            }
        }
    }
}
