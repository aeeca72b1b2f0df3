/*
 * Drives the in-game offer of an extra life for watching an Appodeal rewarded video. Update
 * enables this button and swaps its sprite once a video is loaded. ShowMessege pauses the player
 * and opens the offer, and Yes or No closes it again.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.cyriro.Climbninja;

public class DobZhizniInGame : MonoBehaviour
{
    public PlayerController PlayerContr;
    public GameObject MessegeZhiznZaReklamu;
    public GameObject MessegeOneRazZaIgru;
    public GameObject MessegeNoLoadReklama;
    public GameObject ButtonPlay;
    public Sprite spr;
    public Sprite spr2;
    public bool Bools;
    public PokazRelkamyZaZhiznButtonActication PokRekAct;
    public void ShowMessege()
    {
        // ZhiznZaReklOne is set on the first offer and is not cleared here, so later presses only
        // show the once-per-game message.
        if (PlayerPrefs.GetInt("ZhiznZaReklOne") != 1)
        {
            PlayerContr.PauseBool = true;
            PlayerContr.enabled = false;
            MessegeZhiznZaReklamu.SetActive(true);
            GetComponent<Image>().sprite = spr;
            PlayerPrefs.SetInt("ZhiznZaReklOne", 1);
        }
        else
        {
            MessegeOneRazZaIgru.SetActive(true);
        }
    }
    // Update is called once per frame
    void Update ()
    {
        if (Bools == false)
        {
            // Bools stops the polling after the first loaded video.
            if (AppodealAds.Unity.Api.Appodeal.isLoaded(AppodealAds.Unity.Api.Appodeal.REWARDED_VIDEO))
            {
                Bools = true;
                GetComponent<Image>().sprite = spr2;
                GetComponent<Button>().enabled = true;
            }
        }
	}
    public void No()
    {
        MessegeZhiznZaReklamu.SetActive(false);
        PlayerContr.ReklZaZhizn = true;
        PlayerContr.MyPause();
    }
    public void Yes()
    {
        if (AppodealAds.Unity.Api.Appodeal.isLoaded(AppodealAds.Unity.Api.Appodeal.REWARDED_VIDEO))
        {
            GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>().volume = 0;
            PlayerPrefs.SetInt("ZhizniUI", PlayerPrefs.GetInt("ZhizniUI") + 1);
            ButtonPlay.SetActive(true);
            MessegeZhiznZaReklamu.SetActive(false);
            // Keeps the other ad button's colour but sets its alpha to 190 of 255, so it looks
            // dimmed while its Button and ShowBool are switched off.
            PokRekAct.GetComponent<Image>().color = new Color32((byte)(PokRekAct.GetComponent<Image>().color.r * 255), (byte)(PokRekAct.GetComponent<Image>().color.g * 255), (byte)(PokRekAct.GetComponent<Image>().color.b * 255), 190);
            PokRekAct.GetComponent<Button>().enabled = false;
            PokRekAct.ShowBool = false;
            GetComponent<Button>().enabled = false;
            PlayerContr.ReklZaZhizn = true;
            AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.REWARDED_VIDEO);
        }
        else
        {
            MessegeNoLoadReklama.SetActive(true);
        }
    }
}
