/*
 * Runs a bonus button that grants 100 gems per rewarded video, with up to five views per batch
 * followed by a four-hour cooldown. 100GemForDay counts the remaining views. When it is 0, Start
 * works out how many seconds have passed since the cooldown began, using the saved time of day and
 * day of month, and Update counts down the rest on TextTime. After four hours the counter refills
 * to 5 and the component disables itself.
 */
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.UI;

public class StoGemZaVideo : MonoBehaviour
{
    public GameObject But;
    public Sprite SprYes;
    public Sprite SprNo;

    float Chasy;
    float Minuty;
    float Sekundy;
    public Text TextTime;
    bool ActTime;
    public Animator MessegeNoLoaded;
    public Text MessegeError;
    public GameObject MessegePokaz;

    public float x;
    public float y;

    void Start()
    {
        if (PlayerPrefs.GetInt("100GemForDay") <= 0)
        {
            // x is seconds since midnight; e.g. 14:30:15 gives 52215.
            x = (System.DateTime.Now.Hour * 3600) + (System.DateTime.Now.Minute * 60) + (System.DateTime.Now.Second);
            if (PlayerPrefs.GetInt("DayForReklama") == System.DateTime.Now.Day)
            {
                // Same day of month: elapsed seconds are now minus the saved start.
                y = x - PlayerPrefs.GetFloat("ChasyForReklama");
            }else
            {
                // Different day: this assumes exactly one midnight has passed; e.g. a start at
                // 82800 (23:00) and now at 3600 (01:00) gives 86400 - 82800 + 3600 = 7200.
                y = 86400 - PlayerPrefs.GetFloat("ChasyForReklama") + x;
            }
            
            ActTime = true;
        }else
        {
            if (PlayerPrefs.GetString("Language") == "ENG")
            {
               But.GetComponentInChildren<Text>().text = "BONUS";
            }else
            {
                But.GetComponentInChildren<Text>().text = "БОНУС";
            }
        }
    }

    public void ShowReklama()
    {
        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
        {
            GameObject GameOk = GameObject.FindGameObjectWithTag("Music");
            GameOk.GetComponent<AudioSource>().volume = 0;
            Appodeal.show(Appodeal.REWARDED_VIDEO);
			// Only the first view of a batch, with the counter at 5, stamps the time the cooldown
			// is measured from.
			if (PlayerPrefs.GetInt("100GemForDay") == 5)
			{
				PlayerPrefs.SetFloat("ChasyForReklama", (System.DateTime.Now.Hour * 3600) + (System.DateTime.Now.Minute * 60) + (System.DateTime.Now.Second));
				PlayerPrefs.SetInt("DayForReklama", System.DateTime.Now.Day);
				PlayerPrefs.SetInt("100GemForDay", PlayerPrefs.GetInt("100GemForDay") - 1);
			}else
			{
				PlayerPrefs.SetInt("100GemForDay", PlayerPrefs.GetInt("100GemForDay") - 1);
			}
            // Re-enabling restarts Update in case a finished cooldown disabled it; the Start call
            // then begins the countdown if the counter just reached 0.
            GetComponent<StoGemZaVideo>().enabled = true;
            But.GetComponent<Image>().sprite = SprYes;
			Start();
            PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") + 100);
            if (PlayerPrefs.GetString("Language") == "ENG")
            {
                MessegeError.text = "BONUS 100 sp";
            }else
            {
                MessegeError.text = "БОНУС 100 sp";
            }
            MessegeNoLoaded.Play("NoLoadedBonusAnimka");
            MessegePokaz.SetActive(false);
        }
    }

    public void Pokaz()
    {
		// While the countdown runs, the button only replays the message animation with a wait
		// notice.
		if (!ActTime)
		{
			if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
			{
				MessegePokaz.SetActive(true);
			}else
			{
				But.GetComponent<Image>().sprite = SprNo;
				MessegeNoLoaded.Play("NoLoadedBonusAnimka");
				if (PlayerPrefs.GetString("Language") == "ENG")
				{
					MessegeError.text = "Video is not avialable yet! Please check your internet connection or try later";
				}else
				{
					MessegeError.text = "Видео временно недоступно! Проверьте ваше подключение к интернету или попробуйте позже";
				}
				
			}
		}else
		{
			MessegeNoLoaded.Play("NoLoadedBonusAnimka");
		
			if (PlayerPrefs.GetString("Language") == "ENG")
			{
				MessegeError.text = "Video is not avialable yet! Please wait before timer will be finished";
			}else
			{
					MessegeError.text = "Видео временно недоступно! Дождитесь пока таймер закончит свой отсчет";
			}
		}
    }

    private void Update()
    {
        if (ActTime)
        {
            y += Time.deltaTime;

            // Remaining time is 14400 - y split into hours, minutes and seconds; e.g. y 3661
            // leaves 10739 s, giving 2, 58, 59.
            Chasy = Mathf.FloorToInt(((4 * 3600) - y) / 3600);
            Minuty = Mathf.FloorToInt(((4 * 3600) - y - (Chasy * 3600)) / 60);
            Sekundy = Mathf.Floor((4 * 3600) - y - (Chasy * 3600) - (Minuty * 60));

            // Parts are not zero-padded, so text such as 2:5:9 can appear.
            TextTime.text = Chasy + ":" + Minuty + ":" + Mathf.FloorToInt(Sekundy);

            // If Start already found y at or above 14400, the cooldown ends on the first frame.
            if (y >= (4 * 3600))
            {
                ActTime = false;
                if (PlayerPrefs.GetString("Language") == "ENG")
                {
                    But.GetComponentInChildren<Text>().text = "BONUS";
                }
                else
                {
                    But.GetComponentInChildren<Text>().text = "БОНУС";
                }
                             
                // After the refill to 5, the next view stamps a new cooldown start.
                PlayerPrefs.SetInt("100GemForDay" , 5);
                GetComponent<StoGemZaVideo>().enabled = false;
            }
        }
    }
}
