/*
 * Loads the scene NameLevel after resetting WE1 to WE4 to 0, clearing the four world flags and
 * setting the flag named by Worlds to 1; FonInGame reads these flags to pick a background.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {

    public string NameLevel;
    public string Worlds;
    public bool WorldsLevels;

    public void OpenLevel()
    {
        PlayerPrefs.SetInt("WE1", 0);
        PlayerPrefs.SetInt("WE2", 0);
        PlayerPrefs.SetInt("WE3", 0);
        PlayerPrefs.SetInt("WE4", 0);

        if (!WorldsLevels)
        {
            PlayerPrefs.DeleteKey("AsianClassicLoad");
            PlayerPrefs.DeleteKey("NewEuropeLoad");
            PlayerPrefs.DeleteKey("AmericanGoldLoad");
            PlayerPrefs.DeleteKey("OsnLevel");
            // Set after the deletions, so the flag named by Worlds survives even when it is one of
            // the cleared keys.
            PlayerPrefs.SetInt(Worlds, 1);
            UnityEngine.SceneManagement.SceneManager.LoadScene(NameLevel);
        }
        else
        {
            PlayerPrefs.DeleteKey("AsianClassicLoad");
            PlayerPrefs.DeleteKey("NewEuropeLoad");
            PlayerPrefs.DeleteKey("AmericanGoldLoad");
            PlayerPrefs.DeleteKey("OsnLevel");
            PlayerPrefs.SetInt(Worlds, 1);

            UnityEngine.SceneManagement.SceneManager.LoadScene(NameLevel);
        }
    }
}
