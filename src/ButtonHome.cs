/*
 * Records Persy's x and Shop's y at start so Act can snap both back there, keeping their other
 * axis as it is.
 */
using UnityEngine;

public class ButtonHome : MonoBehaviour {
	public Transform Shop;
	public Transform Persy;
	float PersyX;
	float ShopY;
	void Start () { PersyX = Persy.position.x;ShopY = Shop.position.y;
	}

	public void Act () {
		Persy.position = new Vector2 (PersyX, Persy.position.y);
		Shop.position = new Vector2 (Shop.position.x, ShopY);	
	}

}
