/*
 * Picks the skybox on Awake from the first world-load flag equal to 1.
 */
using UnityEngine;

public class SmenaFona : MonoBehaviour
{
    public Material Asia;
    public Material Europe;
    public Material America;
    public Material Other;
    private void Awake()
    {
        // Flags are checked in the order Asia, Europe, America, so if several are 1 the earliest
        // wins; if none is set, Other is used.
        if (PlayerPrefs.GetInt("AsianClassicLoad") == 1)
        {
            RenderSettings.skybox = Asia;
        }
        else if (PlayerPrefs.GetInt("NewEuropeLoad") == 1)
        {
            RenderSettings.skybox = Europe;
        }
        else if (PlayerPrefs.GetInt("AmericanGoldLoad") == 1)
        {
            RenderSettings.skybox = America;
        }else
        {
            RenderSettings.skybox = Other;
        }
    }

}
