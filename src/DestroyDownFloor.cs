/*
 * Destroys the GODestroy object held by the Destroyers component of any collider tagged Destroys
 * that enters this trigger.
 */
using UnityEngine;

public class DestroyDownFloor : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Destroys")
        {
            Destroy(other.gameObject.GetComponent<Destroyers>().GODestroy);
        }
    }
}
