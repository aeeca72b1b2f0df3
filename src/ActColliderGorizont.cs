/*
 * Enables this object's BoxCollider2D only while the Player-tagged object is within 150 units
 * vertically, checking every 0.1 seconds. The transform is read at each check, so the test follows
 * this object if it moves.
 */
using UnityEngine;

public class ActColliderGorizont : MonoBehaviour {

    private Transform PlayerTr;
    private Transform TrGO;
    private BoxCollider2D Box;
    /// <summary>
    /// Starts true, so the first out-of-range check is what disables the collider.
    /// </summary>
    private bool Smena = true;
    private float x = 0.1f;


    void Start()
    {
        TrGO = GetComponent<Transform>();
        Box = GetComponent<BoxCollider2D>();
        PlayerTr = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }


    void Update()
    {

        x -= Time.deltaTime;

        if (x <= 0f)
        {
            x = 0.1f;
            if (Mathf.Abs(PlayerTr.position.y - TrGO.position.y) < 150f)
            {
                if (!Smena)
                {
                    Box.enabled = true;
                    Smena = true;
                }
            }
            else
            {
                if (Smena)
                {
                    Box.enabled = false;
                    Smena = false;
                }
            }
        }

    }
}
