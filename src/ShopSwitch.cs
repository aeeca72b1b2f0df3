/*
 * Sells switch charges for gems across seven shop entries. Update records the single touch's start
 * x and latest x, and a Buy handler completes only if the finger moved under 10 pixels, so a
 * scroll swipe does not count as a tap. A purchase subtracts Cena[i] from Gem, adds Nagrada[i] to
 * SwitchSave, refreshes the gem label and shows both amounts; otherwise the not-enough-gems panel
 * appears. Cena and Nagrada need at least seven entries for Buy7.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopSwitch : MonoBehaviour
{
    /// <summary>
    /// Gem price per entry, indexed 0 to 6 by Buy1 through Buy7.
    /// </summary>
    public int[] Cena;
    /// <summary>
    /// SwitchSave amount granted per entry, using the same indexes as Cena.
    /// </summary>
    public int[] Nagrada;
    public Text Gem;
    public Text CenaMessege;
    public Text OtnSp;
    public GameObject MessegeBuy;
    public GameObject NoGems;

    /// <summary>
    /// Screen x of the current touch where it began and where it last moved.
    /// </summary>
    float Starts;
    float Ends;
    public AudioSource Aud;
    private void Update()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                Starts = Input.GetTouch(0).position.x;
                // Ends is reset to the start, so a tap without movement gives a difference of 0.
                Ends = Input.GetTouch(0).position.x;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Ends = Input.GetTouch(0).position.x;
            }
        }
    }
    public void Buy1()
    {
        // The click sound plays even when the press is rejected as a swipe or for lack of gems.
        Aud.Play();
        // Example: a touch that began at x 300 and moved to 305 differs by 5, so the purchase goes
        // on; moving to 320 differs by 20, so nothing happens.
        if (Mathf.Abs(Starts - Ends) < 10)
        {
            // A balance equal to the price is enough; e.g. 500 gems against a price of 500 leaves
            // 0.
            if (PlayerPrefs.GetInt("Gem") >= Cena[0])
            {
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - Cena[0]);
                PlayerPrefs.SetInt("SwitchSave", PlayerPrefs.GetInt("SwitchSave") + Nagrada[0]);
                Gem.text = PlayerPrefs.GetInt("Gem").ToString();
                MessegeBuy.SetActive(true);
                // The confirmation shows the gain with a plus sign and, in OtnSp, the cost with a
                // minus sign.
                CenaMessege.text = "+" + Nagrada[0].ToString();
                OtnSp.text = "-" + Cena[0].ToString();
            }
            else
            {
                NoGems.SetActive(true);
            }
        }
    }

    public void Buy2()
    {
        Aud.Play();
        if (Mathf.Abs(Starts - Ends) < 10)
        {
            // Same flow as Buy1, using index 1 of Cena and Nagrada.
            if (PlayerPrefs.GetInt("Gem") >= Cena[1])
            {
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - Cena[1]);
                PlayerPrefs.SetInt("SwitchSave", PlayerPrefs.GetInt("SwitchSave") + Nagrada[1]);
                Gem.text = PlayerPrefs.GetInt("Gem").ToString();
                MessegeBuy.SetActive(true);
                CenaMessege.text = "+" + Nagrada[1].ToString();
                OtnSp.text = "-" + Cena[1].ToString();
            }
            else
            {
                NoGems.SetActive(true);
            }
        }
    }

    public void Buy3()
    {
        Aud.Play();
        if (Mathf.Abs(Starts - Ends) < 10)
        {
            // Same flow as Buy1, using index 2 of Cena and Nagrada.
            if (PlayerPrefs.GetInt("Gem") >= Cena[2])
            {
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - Cena[2]);
                PlayerPrefs.SetInt("SwitchSave", PlayerPrefs.GetInt("SwitchSave") + Nagrada[2]);
                Gem.text = PlayerPrefs.GetInt("Gem").ToString();
                MessegeBuy.SetActive(true);
                CenaMessege.text = "+" + Nagrada[2].ToString();
                OtnSp.text = "-" + Cena[2].ToString();
            }
            else
            {
                NoGems.SetActive(true);
            }
        }
    }

    public void Buy4()
    {
        Aud.Play();
        if (Mathf.Abs(Starts - Ends) < 10)
        {
            // Same flow as Buy1, using index 3 of Cena and Nagrada.
            if (PlayerPrefs.GetInt("Gem") >= Cena[3])
            {
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - Cena[3]);
                PlayerPrefs.SetInt("SwitchSave", PlayerPrefs.GetInt("SwitchSave") + Nagrada[3]);
                Gem.text = PlayerPrefs.GetInt("Gem").ToString();
                MessegeBuy.SetActive(true);
                CenaMessege.text = "+" + Nagrada[3].ToString();
                OtnSp.text = "-" + Cena[3].ToString();
            }
            else
            {
                NoGems.SetActive(true);
            }
        }
    }

    public void Buy5()
    {
        Aud.Play();
        if (Mathf.Abs(Starts - Ends) < 10)
        {
            // Same flow as Buy1, using index 4 of Cena and Nagrada.
            if (PlayerPrefs.GetInt("Gem") >= Cena[4])
            {
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - Cena[4]);
                PlayerPrefs.SetInt("SwitchSave", PlayerPrefs.GetInt("SwitchSave") + Nagrada[4]);
                Gem.text = PlayerPrefs.GetInt("Gem").ToString();
                MessegeBuy.SetActive(true);
                CenaMessege.text = "+" + Nagrada[4].ToString();
                OtnSp.text = "-" + Cena[4].ToString();
            }
            else
            {
                NoGems.SetActive(true);
            }
        }
    }
    public void Buy6()
    {
        Aud.Play();
        if (Mathf.Abs(Starts - Ends) < 10)
        {
            // Same flow as Buy1, using index 5 of Cena and Nagrada.
            if (PlayerPrefs.GetInt("Gem") >= Cena[5])
            {
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - Cena[5]);
                PlayerPrefs.SetInt("SwitchSave", PlayerPrefs.GetInt("SwitchSave") + Nagrada[5]);
                Gem.text = PlayerPrefs.GetInt("Gem").ToString();
                MessegeBuy.SetActive(true);
                CenaMessege.text = "+" + Nagrada[5].ToString();
                OtnSp.text = "-" + Cena[5].ToString();
            }
            else
            {
                NoGems.SetActive(true);
            }
        }
    }
    public void Buy7()
    {
        Aud.Play();
        if (Mathf.Abs(Starts - Ends) < 10)
        {
            // Same flow as Buy1, using index 6 of Cena and Nagrada.
            if (PlayerPrefs.GetInt("Gem") >= Cena[6])
            {
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - Cena[6]);
                PlayerPrefs.SetInt("SwitchSave", PlayerPrefs.GetInt("SwitchSave") + Nagrada[6]);
                Gem.text = PlayerPrefs.GetInt("Gem").ToString();
                MessegeBuy.SetActive(true);
                CenaMessege.text = "+" + Nagrada[6].ToString();
                OtnSp.text = "-" + Cena[6].ToString();
            }
            else
            {
                NoGems.SetActive(true);
            }
        }
    }
}
