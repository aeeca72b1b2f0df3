/*
 * Enables this object's CircleCollider2D only while the Player-tagged object is within 150 units
 * vertically, rechecking every 0.1 seconds.
 */
using UnityEngine;

public class ActCircleCollider : MonoBehaviour {

    private Transform PlayerTr;
    private Transform GOTr;
    private CircleCollider2D Box;
    /// <summary>
    /// Countdown to the next check. Because it is public, its inspector value sets the delay before
    /// the first check; after that it resets to 0.1.
    /// </summary>
    public float x;
    private bool Smena = true;

    void Start()
    {
        GOTr = GetComponent<Transform>();
        Box = GetComponent<CircleCollider2D>();
        PlayerTr = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }


    void Update()
    {

        x -= Time.deltaTime;

        if (x <= 0f)
        {
            x = 0.1f;
            if (Mathf.Abs(PlayerTr.position.y - GOTr.position.y) < 150f)
            {
                if (!Smena)
                {
                    Box.enabled = true;
                    Smena = true;
                }
            }
            else if (Smena)
            {
                Box.enabled = false;
                Smena = false;
            }
        }
    }
}
