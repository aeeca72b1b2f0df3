/*
 * When an object tagged Player enters this 2D trigger with an x scale of -1, the tutorial pauses.
 * The continue button moves off-screen, the switch button appears and the TutorialSwitchContinued
 * watcher is enabled. The trigger then destroys itself, so it fires once.
 */
using UnityEngine;

public class TriggerBUttonSwitchTutorial : MonoBehaviour
{
    public GameObject ButtonContinued;
    public GameObject Pustyshka;
    public GameObject Osn;

    public GameObject ButtonSwitch;
    public Transform Text;
    public Tutorial Tutor;

    public TutorialSwitchContinued Cont;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            if(other.GetComponent<Transform>().localScale.x == -1)
            {
                Tutor.Pause();
                ButtonContinued.transform.localPosition = new Vector2(1000, 0);
                Text.localPosition = new Vector2(0, -100);
                ButtonSwitch.SetActive(true);
                Cont.enabled = true;
                Pustyshka.SetActive(false);
                Osn.SetActive(true);

                Destroy(this.gameObject);
            }
        }
    }
}
