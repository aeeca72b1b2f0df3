/*
 * Cycles the Image sprite through spr every 5 seconds, wrapping back to the first.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmenaIkonkiMoreGames : MonoBehaviour
{
    public Sprite[] spr;
    int r;

    float Times = 5f;

    // Update is called once per frame
    void Update()
    {
        Times -= Time.deltaTime;
        if (Times <= 0)
        {
            Times = 5f;
            GetComponent<Image>().sprite = spr[r];
            // With 3 sprites, r goes 0, 1, 2, then 0; the first swap happens after 5 seconds.
            if (spr.Length > r + 1)
            {
                r++;
            }
            else
            {
                r = 0;
            }
        }
    }
}
