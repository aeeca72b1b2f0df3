/*
 * Moves this object at start to the screen position saved under SwitchPosX and SwitchPosY.
 */
using UnityEngine;

public class SwitchPos : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        GetComponent<Transform>().position = new Vector2(PlayerPrefs.GetFloat("SwitchPosX"), PlayerPrefs.GetFloat("SwitchPosY"));
    }

}
