/*
 * When the player enters this trigger, it pauses the tutorial and shows the message panel. It also
 * relabels the continue button Replay and sets Shag to 10, so that Continue reloads the Tutorial
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialPerelezTrigger : MonoBehaviour
{

    public Tutorial Tutor;
    public GameObject PerelezMessege;
    public GameObject Opisanie;
    public Text ButtonContibue;

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            Tutor.Pause();
            PerelezMessege.SetActive(true);
            PerelezMessege.transform.localPosition = new Vector2(919, 0);
            ButtonContibue.text = "Replay";
            Tutor.Shag = 10;
            Opisanie.SetActive(false);
        }
    }
}
