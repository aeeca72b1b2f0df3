/*
 * Routes shop button presses to the Purchaser20 on the ScriptShop-tagged object. Update records
 * where a single touch began and where it last moved; each Buy method plays the click sound and
 * buys only if those x positions differ by less than 10 pixels, so a swipe across the offers does
 * not buy. Open, BuyADS and RestoreADS call through without that check.
 */
using UnityEngine;

public class FindShopScript : MonoBehaviour {

    public CompleteProject.Purchaser20 Shop;

    private float Starts;
    private float Ends;

    public AudioSource Aud;

    public GameObject MessegeRestore;

    void Start () {
        Shop = GameObject.FindGameObjectWithTag("ScriptShop").GetComponent<CompleteProject.Purchaser20>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                Starts = Input.GetTouch(0).position.x;
                // Ends is reset together with Starts, so a new tap without movement reads as zero
                // distance.
                Ends = Input.GetTouch(0).position.x;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Ends = Input.GetTouch(0).position.x;
            }
        }
    }
    public void Buy100()
    {
        Aud.Play();
        // For example, a touch that began at x 300 and moved to 306 differs by 6, so the purchase
        // goes through; if it moved to 340 the difference is 40 and the purchase is skipped.
        if (Mathf.Abs(Starts - Ends) < 10f)
        {
            Shop.BuyConsumable100();
        }
    }
    public void Buy200()
    {
        Aud.Play();
        if (Mathf.Abs(Starts - Ends) < 10f)
        {
            Shop.BuyConsumable200();
        }
    }
    public void Buy500()
    {
        Aud.Play();
        if (Mathf.Abs(Starts - Ends) < 10f)
        {
            Shop.BuyConsumable500();
        }
    }
    public void Buy1000()
    {
        Aud.Play();
        if (Mathf.Abs(Starts - Ends) < 10f)
        {
            Shop.BuyConsumable1000();
        }
    }
    public void Buy2500()
    {
        Aud.Play();
        if (Mathf.Abs(Starts - Ends) < 10f)
        {
            Shop.BuyConsumable2500();
        }
    }
    public void Buy5000()
    {
        Aud.Play();
        if (Mathf.Abs(Starts - Ends) < 10f)
        {
            Shop.BuyConsumable5000();
        }
    }
    public void Buy15000()
    {
        Aud.Play();
        if (Mathf.Abs(Starts - Ends) < 10f)
        {
            Shop.BuyConsumable15000();
        }
    }
    public void Buy350000()
    {
        Aud.Play();
        if (Mathf.Abs(Starts - Ends) < 10f)
        {
            Shop.BuyConsumable350000();
        }
    }
    public void Open()
    {
        Shop.BuyNonConsumable();
    }
    public void BuyADS()
    {
        Shop.BuyNonConsumable();
    }
    public void RestoreADS()
    {
        Shop.RestorePurchases();
    }
}
