/*
 * Applies the saved effects volume, VolumeZvuki from PlayerPrefs, to every listed audio source
 * when the scene starts.
 */
using UnityEngine;
public class VolumeInGameLevel : MonoBehaviour {

    public AudioSource[] Aud;//Массив источников аудиоданных
	void Start () {
        for (int i = 0; i < Aud.Length;i++ ) {//устанавливаем громкость длыя эффектов
            Aud[i].volume = PlayerPrefs.GetFloat("VolumeZvuki");
        }
	}
	

}
