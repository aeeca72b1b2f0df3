/*
 * Lets the player drag the switch button within a bounded screen region, then keep or discard the
 * new spot. Start computes the bounds from the screen size and places the switch at the saved
 * SwitchPosX/SwitchPosY. Smena moves it with the finger during a drag. Apply saves the position,
 * Exit restores the saved one, and Revert moves it to bottom center. Update clears R when the
 * single touch ends, so the next drag captures a fresh offset.
 */
using UnityEngine;

public class RaspolozhenieButtonSwitch : MonoBehaviour
{
    public float MinY;
    public float MaxY;

    public float MinX;
    public float MaxX;

    public float x;
    public float y;

    public float RaznicaX;
    public float RaznicaY;
    public Transform SwitchTr;

    public GameObject OknoSmeny;

    bool R;
    // Use this for initialization
    void Start()
    {
        // Height uses integer division; e.g. a 1920 by 1080 screen gives MinY 240, MaxY 480, MinX
        // about 196.4 and MaxX about 883.6.
        MinY = Screen.height / 8;
        MaxY = Screen.height / 4;
        MinX = Screen.width / 5.5f;
        MaxX = Screen.width - Screen.width / 5.5f;
        SwitchTr.position = new Vector2(PlayerPrefs.GetFloat("SwitchPosX"), PlayerPrefs.GetFloat("SwitchPosY"));
    }
    public void Apply()
    {
        PlayerPrefs.SetFloat("SwitchPosX", SwitchTr.position.x);
        PlayerPrefs.SetFloat("SwitchPosY", SwitchTr.position.y);
        OknoSmeny.SetActive(false);
    }
    public void Exit()
    {
        SwitchTr.position = new Vector2(PlayerPrefs.GetFloat("SwitchPosX"), PlayerPrefs.GetFloat("SwitchPosY"));
        OknoSmeny.SetActive(false);
    }
    public void Revert()
    {
        SwitchTr.position = new Vector2(Screen.width / 2, Screen.height / 8);
    }

    public void Smena()
    {
        if (!R)
        {
            // The finger-to-switch offset is taken once per drag, so the switch keeps its place
            // under the finger instead of jumping to it.
            RaznicaX = Input.GetTouch(0).position.x - SwitchTr.position.x;
            RaznicaY = Input.GetTouch(0).position.y - SwitchTr.position.y;
            R = true;
        }
        x = Input.GetTouch(0).position.x - RaznicaX;
        y = Input.GetTouch(0).position.y - RaznicaY;

        // Clamping applies after the offset, so dragging past an edge pins the switch to that
        // bound.
        x = Mathf.Clamp(x, MinX, MaxX);
        y = Mathf.Clamp(y, MinY, MaxY);

        SwitchTr.position = new Vector2(x, y);
    }

    // Update is called once per frame
    void Update()
    {
        // R resets only when exactly one touch is down as it ends.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                R = false;
            }
        }
    }


}
