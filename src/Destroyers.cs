/*
 * Names the object DestroyDownFloor removes when this object's collider enters its trigger.
 */
using UnityEngine;

public class Destroyers : MonoBehaviour
{
    public GameObject GODestroy;
}
