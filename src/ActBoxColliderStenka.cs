/*
 * Enables this object's BoxCollider2D only while the Player-tagged object is within 200 units
 * horizontally, rechecking every 0.1 seconds.
 */
using UnityEngine;

public class ActBoxColliderStenka : MonoBehaviour {

    private Transform PlayerTr;
    /// <summary>
    /// Read once in Start, so moving this object later does not change the distance test.
    /// </summary>
    private float PosX;
    private BoxCollider2D Box;
    /// <summary>
    /// Starts true, so nothing is written until the first out-of-range check disables the collider.
    /// </summary>
    private bool Smena = true;
    private float x = 0.1f;


    void Start()
    {
        PosX = GetComponent<Transform>().position.x;
        Box = GetComponent<BoxCollider2D>();
        PlayerTr = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }


    void Update()
    {

        x -= Time.deltaTime;

        if (x <= 0f)
        {
            x = 0.1f;
            if (Mathf.Abs(PlayerTr.position.x - PosX) < 200f)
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
