/*
 * Logs a Firebase ButtonMenu event, with NameButton as parameter and value 1, when Act is called.
 */
using UnityEngine;
using Firebase.Analytics;

public class AnalyticsButtonMenu : MonoBehaviour
{
    public string NameButton;

    public void Act()
    {
        FirebaseAnalytics.LogEvent("ButtonMenu", NameButton, 1);
    }
}
