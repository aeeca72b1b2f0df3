/*
 * Drives the extra-life rewarded-video button. Show mutes the music, disables PlayerController,
 * opens Pause, dims and disables the button, resets the DobZhizniInGame sprite and flag, and marks
 * ReklZaZhizn before showing the ad. One second later Accc clears ShowBool, so Update re-enables
 * the button at full opacity once another rewarded video is loaded.
 */
using AppodealAds.Unity.Api;
using Com.cyriro.Climbninja;
using UnityEngine;
using UnityEngine.UI;

public class PokazRelkamyZaZhiznButtonActication : MonoBehaviour
{
	public PlayerController PlayerContr;
	public GameObject Pause;
    public bool ShowBool;
    public DobZhizniInGame DZG;

    public void Show()
	{
		if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
        {
            GameObject GameOk = GameObject.FindGameObjectWithTag("Music");
            GameOk.GetComponent<AudioSource>().volume = 0;
            PlayerPrefs.SetInt("ReklamaPause" , 1);
            PlayerContr.GetComponent<PlayerController>().enabled = false;
            Pause.SetActive(true);
            // The color is rebuilt from its 0 to 1 channels scaled to bytes, with only alpha
            // changed to 190 of 255.
            GetComponent<Image>().color = new Color32((byte)(GetComponent<Image>().color.r * 255), (byte)(GetComponent<Image>().color.g * 255), (byte)(GetComponent<Image>().color.b * 255), 190);
            GetComponent<Button>().enabled = false;
            DZG.GetComponent<Image>().sprite = DZG.spr;
            DZG.Bools = false;
            // ShowBool stays true until Accc runs, so Update cannot re-arm the button during this
            // second.
            Invoke("Accc", 1f);
            PlayerContr.ReklZaZhizn = true;
            Appodeal.show(Appodeal.REWARDED_VIDEO);

        }
    }
    public void Accc()
    {
        ShowBool = false;
    }
    public void Update()
    {
        // ShowBool true means the button is already armed or still waiting for Accc.
        if (!ShowBool)
        {
            if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
            {
                GetComponent<Image>().color = new Color32((byte)(GetComponent<Image>().color.r * 255), (byte)(GetComponent<Image>().color.g * 255), (byte)(GetComponent<Image>().color.b * 255), 255);
                GetComponent<Button>().enabled = true;
                ShowBool = true;
            }
            
        }
    }
}
