using UnityEngine;

public class EndTutorialTrigger : MonoBehaviour
{
    public Tutorial Tutor;
    public bool Ends;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // With Ends false, the first Player contact calls SwitchSmena and sets Ends, so the
            // next contact calls Endd instead.
            if (Ends)
            {
                Tutor.Endd();
            }
            else
            {
                Tutor.SwitchSmena();
                // Lifts the trigger 1000 local units, so the second contact happens at that new
                // spot.
                gameObject.transform.localPosition = new Vector2(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y + 1000);
                Ends = true;
            }
        }
    }
}
