/*
 * Reveals TextPropuska whenever a Player-tagged collider enters this trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerelezTutorial : MonoBehaviour
{
    public GameObject TextPropuska;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            TextPropuska.SetActive(true);
        }
    }
}
