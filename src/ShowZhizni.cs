using UnityEngine;
using UnityEngine.UI;

public class ShowZhizni : MonoBehaviour

{
    public Text txt;
    // Start is called before the first frame update
    void Start()
    {
        // Copies Zhizni into ZhizniUI once at start, so the display key can change independently
        // of the stored value.
        PlayerPrefs.SetInt("ZhizniUI", PlayerPrefs.GetInt("Zhizni"));
    }

    // Update is called once per frame
    void Update()
    {
        txt.text = PlayerPrefs.GetInt("ZhizniUI").ToString();
    }
}
