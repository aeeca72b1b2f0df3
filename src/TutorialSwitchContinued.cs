/*
 * Each frame it checks Pers; once Pers has an x scale of 1, it starts the tutorial fade-out
 * through Pros and disables itself.
 */
using UnityEngine;

public class TutorialSwitchContinued : MonoBehaviour {

    public Transform Pers;
    public Tutorial Tutor;

    public void Update()
    {
        if(Pers.transform.localScale.x == 1)
        {
            Tutor.Pros();
            gameObject.GetComponent<TutorialSwitchContinued>().enabled = false;
        }
    }
}
