/*
 * Opens and closes the Options panel with animations. _time is a cooldown that Update counts down,
 * so clicks within 0.8 s of the last accepted one are ignored.
 */
using UnityEngine;

public class ButtonOptions : MonoBehaviour {
	
public GameObject Options;
public float _time=-1;


public void Open(){
if (_time < 0) {
			
			Options.SetActive (true);
			Options.GetComponent<Animator>().Play("OptionsAnimka");
_time = 0.8f;
		}
	}

public void Closed() {
if (_time < 0) {
			// Deactivation is delayed 0.8 s so the reverse animation can finish first.
			Invoke ("Otkl", (0.8f));
			Options.GetComponent<Animator>().Play("OptionsAnimkaRevers");
_time = 0.8f;
		}
		}

	
public void Otkl(){
			Options.SetActive (false);
		
	}



	void Update () {
_time = _time-Time.deltaTime;

	
	}
}
