/*
 * On start, applies the stored music volume to the attached AudioSource. On a first run, detected
 * by the OneZapusk preference not being 1, it seeds PlayerPrefs with per-index values copied from
 * the inspector arrays, plus fixed defaults. The seeding happens once, because OneZapusk is set to
 * 1 at its end.
 */
using UnityEngine;

public class OneZapusk : MonoBehaviour
{

    /// <summary>
    /// Each array needs at least as many entries as the loop that reads it, or the loop throws: 18
    /// for AsianClassic and NagradaAsia, 21 for NewEurope and NagradaEurope, and 40 for
    /// AmericanGold and NagradaAmerika.
    /// </summary>
    public int[] AsianClassic1;
    public int[] AsianClassic2;
    public int[] AsianClassic3;
    public int[] AsianClassic4;

    public int[] NewEurope1;
    public int[] NewEurope2;
    public int[] NewEurope3;
    public int[] NewEurope4;

    public int[] AmericanGold1;
    public int[] AmericanGold2;
    public int[] AmericanGold3;
    public int[] AmericanGold4;

    public int[] NagradaAsia;
    public int[] NagradaEurope;
    public int[] NagradaAmerika;

    void Start()
    {
        // Before the first run VolumeMusic is not stored yet, so GetFloat returns 0; the branch
        // below then sets the volume to 1.
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("VolumeMusic");
        if (PlayerPrefs.GetInt("OneZapusk") != 1)
        {
            GetComponent<AudioSource>().volume = 1;
            for(int i =0; i<18; i++)
            {
                // Each key is the prefix followed by the index. For example, AsianClassic1 with i
                // = 3 gives the key AsianClassic13.
                PlayerPrefs.SetInt("AsianClassic1" + i.ToString(), AsianClassic1[i]);
                PlayerPrefs.SetInt("AsianClassic2" + i.ToString(), AsianClassic2[i]);
                PlayerPrefs.SetInt("AsianClassic3" + i.ToString(), AsianClassic3[i]);
                PlayerPrefs.SetInt("AsianClassic4" + i.ToString(), AsianClassic4[i]);
                PlayerPrefs.SetInt("AsianClassicNagrada" + i, NagradaAsia[i]);
            }
            for (int i = 0; i < 21; i++)
            {
                // Values are stored with 3 added here and 5 added in the AmericanGold loop, while
                // the Nagrada arrays are stored unchanged.
                PlayerPrefs.SetInt("NewEurope1" + i.ToString(), NewEurope1[i] + 3);
                PlayerPrefs.SetInt("NewEurope2" + i.ToString(), NewEurope2[i] + 3);
                PlayerPrefs.SetInt("NewEurope3" + i.ToString(), NewEurope3[i] + 3);
                PlayerPrefs.SetInt("NewEurope4" + i.ToString(), NewEurope4[i] + 3);
                PlayerPrefs.SetInt("NewEuropeNagrada" + i, NagradaEurope[i]);
            }
            for (int i = 0; i < 40; i++)
            {
                PlayerPrefs.SetInt("AmericanGold1" + i.ToString(), AmericanGold1[i] + 5);
                PlayerPrefs.SetInt("AmericanGold2" + i.ToString(), AmericanGold2[i] + 5);
                PlayerPrefs.SetInt("AmericanGold3" + i.ToString(), AmericanGold3[i] + 5);
                PlayerPrefs.SetInt("AmericanGold4" + i.ToString(), AmericanGold4[i] + 5);
                PlayerPrefs.SetInt("AmericanGoldNagrada" + i, NagradaAmerika[i]);
            }
            // Only the day of the month is saved, so the 5th of any month stores 5.
            PlayerPrefs.SetInt("DayForReklama", System.DateTime.Now.Day);
            PlayerPrefs.SetInt("100GemForDay", 5);
            PlayerPrefs.SetInt("BirdType", 1);

            PlayerPrefs.SetInt("OneZapusk", 1);
            // The width uses float division, so 1100 / 5.5 stores 200. The height is divided as
            // integers before conversion, so a height of 1001 stores 125.
            PlayerPrefs.SetFloat("SwitchPosX", Screen.width / 5.5f);
            PlayerPrefs.SetFloat("SwitchPosY", Screen.height / 8);
            PlayerPrefs.SetInt("SwitchSave", 1000000);
            PlayerPrefs.SetFloat("VolumeMusic", 1);
            PlayerPrefs.SetFloat("VolumeZvuki", 1);
        }
    }
}
