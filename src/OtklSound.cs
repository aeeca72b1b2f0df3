/*
 * Counts x down each frame; below 0.5 it enables Animka, and below 0 it hides Zvuk and disables
 * this component, ending the countdown.
 */
using UnityEngine;

public class OtklSound : MonoBehaviour
{
    public float x;
    public GameObject Zvuk;
    public Animator Animka;
    // Update is called once per frame
    void Update()
    {
        x -= Time.deltaTime;
        if (x < 0f)
        {
            Zvuk.SetActive(false);
            this.gameObject.GetComponent<OtklSound>().enabled = false;
        }
        if (x < 0.5f)
        {
            Animka.enabled = true;
        }
    }
}
