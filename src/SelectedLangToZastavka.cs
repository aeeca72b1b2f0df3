/*
 * Switches the interface language by toggling a saved preference or from a dropdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectedLangToZastavka : MonoBehaviour
{
    public Dropdown DropSelected;
    public VyborJazyka Vyb;
    public LanguageText[] Lan;
    /// <summary>
    /// Toggles the saved Language between RUS and ENG (anything but RUS, including unset, becomes
    /// RUS), then reruns each LanguageText's Start.
    /// </summary>
    public void Smena()
    {
        if(PlayerPrefs.GetString("Language") != "RUS")
        {
            PlayerPrefs.SetString("Language", "RUS");
            for (int i = 0; i < Lan.Length; i++)
            {
                Lan[i].Start();
            }
        }
        else
        {
            PlayerPrefs.SetString("Language", "ENG");
            for (int i = 0; i < Lan.Length; i++)
            {
                Lan[i].Start();
            }
        }
    }
    public void Selected()
    {
        // Dropdown index 0 calls ENG, any other RUS.
        if(DropSelected.value == 0)
        {
            Vyb.ENG();
        }
        else
        {
            Vyb.RUS();
        }
    }
}
