/*
 * Enables this object's BoxCollider2D only while the Player-tagged object is within 150 units
 * vertically, rechecking every 0.1 seconds rather than every frame.
 */
using UnityEngine;

public class ActBoxCollider : MonoBehaviour {

    private Transform PlayerTr;
    private Transform GOTr;
    /// <summary>
    /// Holds the last state written, so the collider is touched only on a change; it starts false,
    /// so the first in-range check writes enabled.
    /// </summary>
    private bool Smena;
    private BoxCollider2D Box;
    private float x;


    void Start () {
        GOTr = GetComponent<Transform>();
        Box = GetComponent<BoxCollider2D>();
        PlayerTr = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }
	

	void Update () {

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
