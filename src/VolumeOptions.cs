/*
 * Keeps music and sound-effect volumes, sliders and on/off button sprites in step with
 * PlayerPrefs. Start applies the saved volumes to every listed AudioSource. The slider handlers
 * store a new volume and mark the channel on. Zvuk and Music toggle mute, keeping the pre-mute
 * volume under a separate key. MusicActs and ZvukActs are 1 when muted and any other value means
 * on.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeOptions : MonoBehaviour {
	public AudioSource[] Aud;
	public Slider _sliderMusic;
	public Slider _sliderZvuk;
	public AudioSource[] MusicAud;

	public Image ButZvuk;
	public Image ButMusic;
	public Sprite VklZvuk;
	public Sprite VyklZvuk;
	

	public Sprite VklMusic;
	public Sprite VyklMusic;

	void Start () {
		if (Application.loadedLevelName == "Menu") {
			// In the Menu scene slot 0 becomes the AudioSource on the object tagged Music, so that
			// source also gets the saved volume.
			MusicAud [0] = GameObject.FindGameObjectWithTag ("Music").GetComponent<AudioSource> ();


		}

		// Every slot, 0 included, takes the saved music volume at startup.
		for (int i = 0; i < MusicAud.Length; i++) {
				MusicAud [i].volume = PlayerPrefs.GetFloat ("VolumeMusic");
			} 

		for (int i = 0; i < Aud.Length; i++) {
			Aud [i].volume = PlayerPrefs.GetFloat ("VolumeZvuki");
		}

		// Only when sound is on does the slider take the saved volume; when muted, the slider and
		// sprite stay as set in the scene.
		if (PlayerPrefs.GetInt ("ZvukActs") == 0) {
			ButZvuk.sprite = VklZvuk;


			_sliderZvuk.value = PlayerPrefs.GetFloat ("VolumeZvuki");
		} 



		if (PlayerPrefs.GetInt ("MusicActs") == 0) {
			ButMusic.sprite = VklMusic;



			_sliderMusic.value = PlayerPrefs.GetFloat ("VolumeMusic");
		}

	}

public void MusicVolume(){
		
PlayerPrefs.SetFloat ("VolumeMusic", _sliderMusic.value);
		
// Moving the slider turns music back on, clearing a muted state.
PlayerPrefs.SetInt ("MusicActs", 0); ButMusic.sprite = VklMusic;
		for (int i = 0; i < MusicAud.Length; i++) {
			MusicAud [i].volume = PlayerPrefs.GetFloat ("VolumeMusic");
		}
	
	}

public void ZvukVolume(){
		
PlayerPrefs.SetFloat ("VolumeZvuki", _sliderZvuk.value);
PlayerPrefs.SetInt ("ZvukActs", 0); ButZvuk.sprite = VklZvuk;
		for (int i = 0; i < Aud.Length; i++) {
			Aud [i].volume = PlayerPrefs.GetFloat ("VolumeZvuki");
		}
	
	}

public void Zvuk(){ if (PlayerPrefs.GetInt ("ZvukActs") != 1) {
// The pre-mute volume is kept so unmuting restores it: e.g. 0.7 is saved, VolumeZvuki drops to 0,
// and unmuting sets it back to 0.7.
PlayerPrefs.SetFloat ("SaveVolumeZvuks", PlayerPrefs.GetFloat ("VolumeZvuki"));
PlayerPrefs.SetFloat ("VolumeZvuki", 0);
_sliderZvuk.value = PlayerPrefs.GetFloat ("VolumeZvuki");

PlayerPrefs.SetInt ("ZvukActs", 1); ButZvuk.sprite = VyklZvuk;
			for (int i = 0; i < Aud.Length; i++) {
				Aud [i].volume = PlayerPrefs.GetFloat ("VolumeZvuki");
			}
		} else {
ButZvuk.sprite = VklZvuk;
PlayerPrefs.SetInt ("ZvukActs", 0);
PlayerPrefs.SetFloat ("VolumeZvuki", PlayerPrefs.GetFloat ("SaveVolumeZvuks"));
_sliderZvuk.value = PlayerPrefs.GetFloat ("VolumeZvuki");

			for (int i = 0; i < Aud.Length; i++) {
				Aud [i].volume = PlayerPrefs.GetFloat ("VolumeZvuki");
			}

		}
	


	}

public void Music(){ if (PlayerPrefs.GetInt ("MusicActs") != 1) {
// Works like Zvuk, with SaveVolumeMusic holding the pre-mute music volume.
PlayerPrefs.SetFloat ("SaveVolumeMusic", PlayerPrefs.GetFloat ("VolumeMusic"));
PlayerPrefs.SetFloat ("VolumeMusic", 0);
_sliderMusic.value = PlayerPrefs.GetFloat ("VolumeMusic");

PlayerPrefs.SetInt ("MusicActs", 1); ButMusic.sprite = VyklMusic;
			for (int i = 0; i < MusicAud.Length; i++) {
				MusicAud [i].volume = PlayerPrefs.GetFloat ("VolumeMusic");
			}
		} else {
ButMusic.sprite = VklMusic;
PlayerPrefs.SetInt ("MusicActs", 0);
PlayerPrefs.SetFloat ("VolumeMusic", PlayerPrefs.GetFloat ("SaveVolumeMusic"));
_sliderMusic.value = PlayerPrefs.GetFloat ("VolumeMusic");
for (int i = 0; i < MusicAud.Length; i++) {
				MusicAud [i].volume = PlayerPrefs.GetFloat ("VolumeMusic");
			} 

		}



	} }
