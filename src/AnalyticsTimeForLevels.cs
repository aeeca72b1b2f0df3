/*
 * Counts scaled seconds each frame and logs the running total as a TimeForLevels event whenever
 * SaveTime is called.
 */
using UnityEngine;
using Firebase.Analytics;

public class AnalyticsTimeForLevels : MonoBehaviour {

    public float TimeLevel;

    public void SaveTime () {
        FirebaseAnalytics.LogEvent("TimeForLevels", "TimeInGame", TimeLevel);
    }

    // Update is called once per frame
    void Update () {
        TimeLevel += Time.deltaTime;
	}
}
