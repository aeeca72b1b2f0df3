using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the English text when "Language" is "ENG" and the Russian one otherwise.
/// </summary>
public class LanguageText : MonoBehaviour
{
    public string TextENG;
    public string TextRUS;

    public void Start()
    {
        if (PlayerPrefs.GetString("Language") == "ENG")
        {
            GetComponent<Text>().text = TextENG;
        }
        else
        {
            GetComponent<Text>().text = TextRUS;
        }
    }
}
