/*
 * Language buttons: each one logs an analytics event and stores Language. In the menu (Menu true),
 * it reloads the Menu scene. Otherwise it sets BonusStalo, clears Bon.VybJaz, shows Bon.BonusGO,
 * calls Bon.Start again and hides this object.
 */
using Firebase.Analytics;
using UnityEngine;

public class VyborJazyka : MonoBehaviour {

    public Bonus Bon;
    public bool Menu;

    public void RUS()
    {
        FirebaseAnalytics.LogEvent("Language", "RUS", 1);
        // RUS and ENG differ only in the stored string and the logged value.
        if (Menu == true)
        {
            PlayerPrefs.SetString("Language", "RUS");
            Application.LoadLevel("Menu");
        }
        else
        {
            PlayerPrefs.SetString("Language", "RUS");
            PlayerPrefs.SetInt("BonusStalo", 1);
            Bon.VybJaz = false;
            Bon.BonusGO.SetActive(true);
            Bon.Start();
            this.gameObject.SetActive(false);
        }
    }
    
    public void ENG()
    {
        FirebaseAnalytics.LogEvent("Language", "ENG", 1);
        if(Menu == true)
        {
            PlayerPrefs.SetString("Language", "ENG");
            Application.LoadLevel("Menu");
        }
        else
        {
            PlayerPrefs.SetString("Language", "ENG");
            PlayerPrefs.SetInt("BonusStalo", 1);
            Bon.VybJaz = false;
            Bon.BonusGO.SetActive(true);
            Bon.Start();
            this.gameObject.SetActive(false);
        }
       
    }
}
