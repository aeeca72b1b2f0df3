using AppodealAds.Unity.Api;
using UnityEngine;


/// <summary>
/// Mutes the music object tagged "Music" and hides GOOtkl before showing an interstitial.
/// </summary>
public class PokazReklamyPriOtkazeOtPokupkiPRO : MonoBehaviour
{
    public GameObject GOOtkl;
    public void No()
    {
        GameObject GameOk = GameObject.FindGameObjectWithTag("Music");
        GameOk.GetComponent<AudioSource>().volume = 0;
        GOOtkl.SetActive(false);
        Appodeal.show(Appodeal.INTERSTITIAL);
    }
}
