/*
 * Hides Switch once, on the first frame the referenced Animator is enabled; Act blocks repeats.
 */
using UnityEngine;

public class HideSwitch : MonoBehaviour
{
    public Animator _animator;
    public GameObject Switch;
    bool Act;
    void Update()
    {
        if (!Act)
        {
            if (_animator.enabled)
            {
                Act = true;
                Switch.SetActive(false);
            }
        }
    }
}
