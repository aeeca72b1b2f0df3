/*
 * Starts Appodeal for interstitial, banner and rewarded-video ads with the location permission
 * check off, on an object kept across scenes.
 */
using UnityEngine;
using AppodealAds.Unity.Api;

public class InicReklama : MonoBehaviour {

	void Awake () {
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        string appKey = "YOUR_APPODEAL_APP_KEY";
        Appodeal.disableLocationPermissionCheck();
        Appodeal.initialize(appKey, Appodeal.INTERSTITIAL | Appodeal.BANNER | Appodeal.REWARDED_VIDEO);
    }
}
