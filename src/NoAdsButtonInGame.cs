/*
 * Hides its game object at start when the NoADS preference equals 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoAdsButtonInGame : MonoBehaviour
{

    void Start()
    {
        if (PlayerPrefs.GetInt("NoADS") == 1)
        {
            gameObject.SetActive(false);
        }
    }
}
