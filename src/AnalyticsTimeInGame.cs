/*
 * Persists across scenes and adds frame time to a saved play-time total. It switches a user
 * property once that total passes 300 seconds, and it logs an AllTimeInGame event every 10
 * seconds.
 */
using UnityEngine;
using Firebase.Analytics;

public class AnalyticsTimeInGame : MonoBehaviour {

    private float x;
    private float xx;
    private float xxx;
    private bool r;

    void Start()
    {
        DontDestroyOnLoad(gameObject);
        x = PlayerPrefs.GetFloat("TimeInGame");
        if (PlayerPrefs.GetFloat("TimeInGame") > 300f)
        {
            r = true;
        }
        // First run only: marks the user as under five minutes before any time is counted.
        if (PlayerPrefs.GetInt("TimeInGameNo") != 1)
        {
            FirebaseAnalytics.SetUserProperty("TimeInGame", "TimeLessFiveMinutes");
            PlayerPrefs.SetInt("TimeInGameNo", 1);
        }
    }

    // Update is called once per frame
    void Update () {
        x += Time.deltaTime;
        xx += Time.deltaTime;
        xxx += Time.deltaTime;
        if (!r)
        {
            if (x > 300f)
            {
                FirebaseAnalytics.SetUserProperty("TimeInGame", "TimeMoreFiveMinutes");
                r = true;
            }
            if (xxx >= 10f)
            {
                xxx = 0f;
                // Saved in 10-second steps, and only until r is set.
                PlayerPrefs.SetFloat("TimeInGame", PlayerPrefs.GetFloat("TimeInGame") + 10f);
            }
        }
        if (xx >= 10f)
        {
            xx = 0f;
            FirebaseAnalytics.LogEvent("AllTimeInGame", "TimeInGame", 10);
        }
    }
}
