/*
 * Enables this object's PolygonCollider2D only while the Player-tagged object is within 150 units
 * vertically, rechecking every 0.1 seconds.
 */
using UnityEngine;
using UnityEngine.Profiling;

public class ActMeshCollider : MonoBehaviour {

    private Transform PlayerTr;
    private Transform GOTr;
    private PolygonCollider2D Box;
    public float x;
    private bool Smena = true;


    void Start()
    {
        GOTr = GetComponent<Transform>();
        Box = GetComponent<PolygonCollider2D>();
        PlayerTr = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }


    void Update()
    {
        // Frame time is subtracted here until x reaches zero, and then it resets to 0.1, so at 60
        // fps a check runs about every sixth frame.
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
