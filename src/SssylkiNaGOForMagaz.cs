/*
 * Holds inspector-set GameObject and Animator references; defines no behaviour.
 */
using UnityEngine;

public class SssylkiNaGOForMagaz : MonoBehaviour
{
    public GameObject Shop, Ninja, Button, BuySwitch,ScrollButton;
    public Animator _animator;
}
