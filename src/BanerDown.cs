/*
 * Shows a bottom banner ad at start once TutorialEnd is 1 and NoADS isn't.
 */
using UnityEngine;
using AppodealAds.Unity.Api;

public class BanerDown : MonoBehaviour {


	void Start () {
		if (PlayerPrefs.GetInt("TutorialEnd") == 1 && PlayerPrefs.GetInt("NoADS") != 1)
		Appodeal.show (Appodeal.BANNER_BOTTOM);
	}
	

}
