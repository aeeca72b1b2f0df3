/*
 * Destroys this object about 2 seconds after it starts updating.
 */
using UnityEngine;

public class DestroyBombaTime : MonoBehaviour {
float x = 2f;


	void Update () {
x = x	-Time.deltaTime;

if (x < 0) {
		Destroy (gameObject);
}


	}
}
