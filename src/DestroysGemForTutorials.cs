/*
 * Destroys the watched image's object once its alpha falls below 0.15.
 */
using UnityEngine;
using UnityEngine.UI;

public class DestroysGemForTutorials : MonoBehaviour
{
    public Image Img;
    private void Update()
    {
        if(Img.color.a < 0.15f)
        {
            Destroy(Img.gameObject);
        }
    }
}
