/*
 * Shows the saved MaxEtazh value in this Text at start, 0 if unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class BestScore : MonoBehaviour {

	void Start() {
	
			GetComponent<Text> ().text = PlayerPrefs.GetInt ("MaxEtazh").ToString ();
	}
}
