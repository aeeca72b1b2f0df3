/*
 * Shows the current floor number in English or Russian at start, and turns the text opaque white
 * once a Player-tagged collider enters its trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextEtazh : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetString("Language") == "ENG")
        {
            GetComponent<Text>().text = "Floor " + PlayerPrefs.GetInt("NumberEtazha").ToString();
        }else
        {
            GetComponent<Text>().text = "Этаж " + PlayerPrefs.GetInt("NumberEtazha").ToString();
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            GetComponent<Text>().color = new Color32(255, 255, 255, 255);
        }
    }
}
