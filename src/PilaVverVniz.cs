/*
 * From floor 10 onward, enables the animator at start with a chance that rises with the floor.
 */
using UnityEngine;

public class PilaVverVniz : MonoBehaviour
{
    public Animator Anim;
    int Verojatn;

    void Start()
    {
        if (PlayerPrefs.GetInt("NumberEtazha") > 9)
        {
            int Rasch = Random.Range(0, 100);
            // Example: floor 20 gives 80, so rolls 0 to 79 enable it; from floor 30 on it always
            // enables.
            Verojatn = PlayerPrefs.GetInt("NumberEtazha") * 2 + 40;
            if (Rasch < Verojatn)
            {
                Anim.enabled = true;
            }
        }
    }
}
