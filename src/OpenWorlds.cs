/*
 * Sells access to a level for gems kept in PlayerPrefs. Start shows the open state when the
 * level's key is 1 and caches the database root; OpenLevel either charges Cena, stores the unlock
 * locally and, when AutGood is 1, under UserID in the database, or opens the shop screen when gems
 * are short. OpenLevel relies on Start having set reference first.
 */
using UnityEngine;
using UnityEngine.UI;

using Firebase;
using Firebase.Unity.Editor;
using Firebase.Auth;
using Firebase.Database;

public class OpenWorlds : MonoBehaviour
{

    DatabaseReference reference;
    public GameObject Open, Closed;
    public string NameLevel;
    public int Cena;
    public GameObject Shop, SelectNinja, Buy, DownRamka, Buttonss, But2;
    public GameObject BuySwitch;
    public Animator _animator, Shops;
    public Image HomeButton, ToWorlds;
    public Button ToWorldsBut;

    public ScrollToButton Scroll;
    // Start is called before the first frame update
    public void Start()
    {
        if (PlayerPrefs.GetInt(NameLevel) == 1)
        {
            Open.SetActive(true);
            Closed.SetActive(false);
        }

        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://project-db.example/");
        reference = FirebaseDatabase.DefaultInstance.RootReference;
    }

    public void OpenLevel()
    {
        // Having exactly Cena gems is enough: with 50 gems and Cena 30, 20 remain; with 20 gems
        // the shop opens instead.
        if (PlayerPrefs.GetInt("Gem") >= Cena)
        {
            PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - Cena);
            PlayerPrefs.SetInt(NameLevel, 1);
            Open.SetActive(true);
            Closed.SetActive(false);
            Shop.SetActive(false);

            if (PlayerPrefs.GetInt("AutGood") == 1)
            {
                // The write is not awaited, so the local unlock stands even if it fails.
                reference.Child(PlayerPrefs.GetString("UserID")).Child(NameLevel).SetValueAsync(1);
            }
        }
        else
        {
            BuySwitch.SetActive(true);
            Shop.SetActive(true);
            SelectNinja.SetActive(false);
            Buy.SetActive(true);
            DownRamka.SetActive(true);
            HomeButton.enabled = true;
            ToWorlds.enabled = true;
            ToWorldsBut.enabled = true;
            Scroll.UpBool();
            Buttonss.SetActive(false);
            But2.SetActive(false);

            Shops.Play("Enter");
            _animator.Play("AnimkaShop");

        }
    }  
}
