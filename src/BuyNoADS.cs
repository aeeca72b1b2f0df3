/*
 * Forwards button presses to the Purchaser20 component on the object tagged ScriptShop, which is
 * found in Start. The buttons buy the non-consumable (Buy first passes GO as BuyNoADSWindow) or
 * restore purchases.
 */
using UnityEngine;

public class BuyNoADS : MonoBehaviour
{
    CompleteProject.Purchaser20 Pur;
    public GameObject GO;
    public GameObject Restore;
    // Use this for initialization
    void Start ()
    {
        Pur = GameObject.FindGameObjectWithTag("ScriptShop").GetComponent<CompleteProject.Purchaser20>();
    }
	
	public void Open()
    {
        Pur.BuyNonConsumable();
    }
    public void Buy()
    {
        Pur.BuyNoADSWindow = GO;
        Pur.BuyNonConsumable();
    }

    public void Restoresss()
    {
        Pur.RestorePurchases();
    }
}
