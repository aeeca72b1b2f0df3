/*
 * Act takes two calls. The first plays the closing animation and sets Ends. The second logs a
 * NoSkip analytics event and user property, then loads the Menu scene.
 */
using Firebase.Analytics;
using UnityEngine;

public class TutorEnd : MonoBehaviour {
    public Animator _animator;
    public bool Ends;

    public void Act()
    {
        if (Ends == false)
        {
            _animator.Play("AnimkaTutorEndTwo");
            Ends = true;
        }
        else
        {
            FirebaseAnalytics.LogEvent("SkipTutorial", "NoSkip", 1);
            FirebaseAnalytics.SetUserProperty("SkipTutorial", "NoSkip");
            Application.LoadLevel("Menu");
        }
    }
}
