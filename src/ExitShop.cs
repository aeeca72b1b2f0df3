/*
 * Closes the shop in two steps: Exit plays the Exit animation and at once hides BuyPersy,
 * DownGranica, Ninja and this Image. Update then deactivates Shop and Button after 0.01 seconds of
 * scaled time.
 */
using UnityEngine;

public class ExitShop : MonoBehaviour {

    public GameObject Shop;
    public GameObject BuyPersy;
    public GameObject DownGranica;
    public GameObject Ninja;
    public GameObject Button;
    public bool Deact;
    public Animator _animator;

    public float x=0.01f;

    public void Exit()
    {
        Deact = true;
        _animator.Play("Exit");
        BuyPersy.SetActive(false);
        DownGranica.SetActive(false);
        Ninja.SetActive(false);
        GetComponent<UnityEngine.UI.Image>().enabled = false;
    }

    void Update()
    {
        if (Deact)
        {
            x -= Time.deltaTime;
            if (x<0)
            {
                Shop.SetActive(false);
                x = 0.01f;
                Deact = false;
                // Button may be left unassigned.
                if (Button!=null)
                {
                    Button.SetActive(false);
                }
            }
        }
    }
}
