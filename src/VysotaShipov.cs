/*
 * Holds a single inspector-set float, Vysota, with no behaviour of its own.
 */
using UnityEngine;

public class VysotaShipov : MonoBehaviour {

    public float Vysota;
}
