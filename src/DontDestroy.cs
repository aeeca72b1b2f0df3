/*
 * Keeps this object alive across scene loads. When MusicBool is set, it reapplies the saved
 * VolumeMusic to its AudioSource on a touch, at most once every 2 seconds of unscaled time, so the
 * timer still counts while time scale is 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDestroy : MonoBehaviour
{
    public bool MusicBool;
    private AudioSource Aud;
    private float _time=2f;

    void Start () {
        
        DontDestroyOnLoad(gameObject); 
        Aud = GetComponent<AudioSource>();
	}
	

	void Update () {

        if (MusicBool)
        {
            if (_time <= 0f)
            {
                if (Input.touchCount > 0)
                {
                    _time = 2f;
                    Aud.volume = PlayerPrefs.GetFloat("VolumeMusic");
                }
            }
            else
                _time -= Time.unscaledDeltaTime;
        }
	}
}
