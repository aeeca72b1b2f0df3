/*
 * Picks this object's background sprite at Start from saved level flags, checking OsnLevel, then
 * AsianClassicLoad, NewEuropeLoad and AmericanGoldLoad. The first flag equal to 1 wins, and if
 * none is set the sprite is left as it is.
 */
using UnityEngine;

public class FonInGame : MonoBehaviour {

    public Sprite FonOsn;
    public Sprite FonAsian;
    public Sprite FonEurope;
    public Sprite FonAmerican;

    public void Start()
    {
        if (PlayerPrefs.GetInt("OsnLevel") == 1)
        {
            GetComponent<SpriteRenderer>().sprite = FonOsn;
        }
        else if (PlayerPrefs.GetInt("AsianClassicLoad") == 1)
        {
            GetComponent<SpriteRenderer>().sprite = FonAsian;
        }
        else if (PlayerPrefs.GetInt("NewEuropeLoad") == 1)
        {
            GetComponent<SpriteRenderer>().sprite = FonEurope;
        }
        else if (PlayerPrefs.GetInt("AmericanGoldLoad") == 1)
        {
            GetComponent<SpriteRenderer>().sprite = FonAmerican;
        }
    }
}
