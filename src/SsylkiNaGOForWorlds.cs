/*
 * Only holds an inspector-assigned array of Image references; no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class SsylkiNaGOForWorlds : MonoBehaviour
{
    public Image[] Img;
}
