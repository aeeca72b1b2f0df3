/*
 * Shows the saved Gem count every frame in txt, and also in txt2 unless two is set, in which case
 * txt2 is not touched.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gems : MonoBehaviour {
    
    public Text txt;
    public Text txt2;

    public bool two;

    private void Update()
    {
        if (!two)
        {
            txt.text = PlayerPrefs.GetInt("Gem").ToString();
            txt2.text = PlayerPrefs.GetInt("Gem").ToString();
        }
        else
        {
            txt.text = PlayerPrefs.GetInt("Gem").ToString();
        }
    }
}
