/*
 * Shows the rating window at start when the Ocenka counter has reached 3 and the player has not
 * opted out. The three button handlers log the answer to Firebase Analytics and close the window.
 * Yes and NoEvery set OcenkaNo so the window stays hidden from then on, and Yes also grants 1500
 * gems and opens UrlAndroid.
 */
using Firebase.Analytics;
using UnityEngine;

public class Ocenka : MonoBehaviour
{
    public GameObject OknoOcenka;
    public string UrlAndroid;
    public string UrlIos;
    

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("OneZapLan") !=1)
        {
            PlayerPrefs.SetInt("OneZapLan", 1);
        }
        if (PlayerPrefs.GetInt("Ocenka") >= 3 && PlayerPrefs.GetInt("OcenkaNo") != 1)
        {
            // Setting 2 rather than 0 keeps the counter just below the threshold of 3.
            PlayerPrefs.SetInt("Ocenka", 2);
            OknoOcenka.SetActive(true);
        }
    }

    public void Yes()
    {
        FirebaseAnalytics.SetUserProperty("Comment", "Yes");
        FirebaseAnalytics.LogEvent("Rating", "Yes", 1);
        PlayerPrefs.SetInt("OcenkaNo", 1);
        PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") + 1500);
        Application.OpenURL(UrlAndroid);
        OknoOcenka.SetActive(false);
    }
    public void No()
    {
        FirebaseAnalytics.SetUserProperty("Comment", "No");
        FirebaseAnalytics.LogEvent("Rating", "No", 1);
        OknoOcenka.SetActive(false);
    }
    public void NoEvery()
    {
        FirebaseAnalytics.SetUserProperty("Comment", "Never");
        FirebaseAnalytics.LogEvent("Rating", "Never", 1);
        PlayerPrefs.SetInt("OcenkaNo", 1);
        OknoOcenka.SetActive(false);
    }
}
