/*
 * Holds a multi-line inspector note in Zametka and has no runtime behavior.
 */
using UnityEngine;

public class Pometka : MonoBehaviour
{
    [TextArea]
    public string Zametka;
}
