/*
 * Activates GO only on the first start ever, storing the shown state under IzbegatRed.
 */
using UnityEngine;
using UnityEngine.UI;


public class IzbegatOneBomba : MonoBehaviour
{
    public GameObject GO;


    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("IzbegatRed") != 1)
        {
            GO.SetActive(true);
            PlayerPrefs.SetInt("IzbegatRed", 1);
        }
    }
}
