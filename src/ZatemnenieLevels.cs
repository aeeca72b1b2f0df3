/*
 * On start, darkens this Image according to NumberEtazha. Values 16 to 25 lose 25 per step above
 * 15, so 20 gives 255 - 5 × 25 = 130 grey. Values above 25 turn it black.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZatemnenieLevels : MonoBehaviour {

    void Start () {
        if (PlayerPrefs.GetInt("NumberEtazha") > 15 && PlayerPrefs.GetInt("NumberEtazha") <= 25)
        {
            float ff = Mathf.Abs(15-(float)PlayerPrefs.GetInt("NumberEtazha"));
            ff = 255 - ff * 25;

            gameObject.GetComponent<Image>().color = new Color32((byte)ff, (byte)ff, (byte)ff, 255);
        }
        else if (PlayerPrefs.GetInt("NumberEtazha") > 25) 
        {
            gameObject.GetComponent<Image>().color = new Color32(0, 0, 0, 255);
        }

    }
}
