/*
 * Passes this object's NameShop to the Purchaser20 on the ScriptShop-tagged object, looking that
 * object up again on each call.
 */
using UnityEngine;

public class AnalyticsShop : MonoBehaviour
{
    public string NameShop;
    CompleteProject.Purchaser20 Pur;

    public void NameShopToPurchaser20()
    {
        Pur = GameObject.FindGameObjectWithTag("ScriptShop").GetComponent<CompleteProject.Purchaser20>();
        Pur.NameShop = NameShop;
    }
}
