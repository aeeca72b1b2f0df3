/*
 * Drives the options screen for music and sound-effect volume, keeping every value in PlayerPrefs.
 * Start applies the saved levels to the effect sources and sliders and restores the mute button
 * sprites. The slider handlers store new levels and switch the buttons back to their on sprite.
 * Zvuk and Music toggle muting by keeping the current level under a save key and restoring it
 * later.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeOpt : MonoBehaviour {

    public AudioSource[] Aud;//Массив источников аудиоданных
    public Slider _sliderMusic, _sliderZvuk;//ползунки громкости
    AudioSource MusicAud;//источник лоадер мензыки
    public Image ButZvuk, ButMusic;//кнопки выключения
    public Sprite VklZvuk, VyklZvuk, VklMusic, VyklMusic; //спрайты для произведения игроком анимации взаимодействия с спрайтами кнопок выключения4
    /// <summary>
    /// ActZvuk and ActMusic are only ever set to true, so once Start has run, each slider handler
    /// always clears the matching mute flag.
    /// </summary>
    bool ActZvuk, ActMusic;//bool для обозначения выполнения процесса для определенной кнопки
	void Start () {
        // Expects an object tagged Music that has an AudioSource; MusicVolume and Music later set
        // that source's volume.
        MusicAud = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();//инициализация источников данных мензыки
        MusicAud.Play();//старт проигрывания мензыки
        for (int i = 0; i < Aud.Length; i++) {//методы схожи с аналогичным методом ползунка громкости музыки
            Aud[i].volume = PlayerPrefs.GetFloat("VolumeZvuki");
        }
       _sliderMusic.value = PlayerPrefs.GetFloat("VolumeMusic");
       _sliderZvuk.value = PlayerPrefs.GetFloat("VolumeZvuki");
       if (PlayerPrefs.GetInt("ZvukActs") == 1) {
           ButZvuk.sprite = VyklZvuk;
           ActZvuk = true;
       }
       if (PlayerPrefs.GetInt("MusicActs") == 1) {
           ButMusic.sprite = VyklMusic;
           ActMusic = true;
       }
       ActZvuk = true;//после старта ползунок снимает выключение, с какой бы кнопки оно ни было
       ActMusic = true;
	}
    public void MusicVolume() {//процесс громкости музыки и переключения спрайта выключения 
                               //ВКЛ-выкл
        PlayerPrefs.SetFloat("VolumeMusic", _sliderMusic.value);
       // Moving the music slider cancels a mute: MusicActs goes back to 0 and the button shows its
       // on sprite.
       if (ActMusic == true) {
           PlayerPrefs.SetInt("MusicActs", 0);
       }
       ButMusic.sprite = VklMusic;

        MusicAud.volume = PlayerPrefs.GetFloat("VolumeMusic");
    }
    public void ZvukVolume() {//процесс громкости эффектов и переключения спрайта выключения 
        //ВКЛ-выкл
        PlayerPrefs.SetFloat("VolumeZvuki", _sliderZvuk.value);
        if (ActZvuk == true) {
            PlayerPrefs.SetInt("ZvukActs", 0);
        }
        ButZvuk.sprite = VklZvuk;
        // Every effect source takes the new level at once, not only sources started later.
        for (int i = 0; i < Aud.Length; i++) {
            Aud[i].volume = PlayerPrefs.GetFloat("VolumeZvuki");
        }
    }
    public void Zvuk() {//методы для обозначения автивации громкости эффектов и перключения спрайтов по 
        //обозначению на ВКЛ-ВЫКЛ
        if (PlayerPrefs.GetInt("ZvukActs") != 1) {
            // Muting keeps the current level under SaveVolumeZvuks before setting it to 0.
            // Example: at 0.7, muting stores 0.7 and sets 0; pressing again restores 0.7 to the
            // prefs, the slider and every effect source.
            PlayerPrefs.SetFloat("SaveVolumeZvuks", PlayerPrefs.GetFloat("VolumeZvuki"));
            PlayerPrefs.SetFloat("VolumeZvuki", 0);
            _sliderZvuk.value = PlayerPrefs.GetFloat("VolumeZvuki");
            PlayerPrefs.SetInt("ZvukActs", 1);
            ButZvuk.sprite = VyklZvuk;
            for (int i = 0; i < Aud.Length; i++) {
                Aud[i].volume = PlayerPrefs.GetFloat("VolumeZvuki");
            }
        } else {
            ButZvuk.sprite = VklZvuk;
            ActZvuk = true;
            PlayerPrefs.SetInt("ZvukActs", 0);
            // Unmuting restores whatever SaveVolumeZvuks holds; if it was never written,
            // PlayerPrefs returns 0.
            PlayerPrefs.SetFloat("VolumeZvuki", PlayerPrefs.GetFloat("SaveVolumeZvuks"));
            _sliderZvuk.value = PlayerPrefs.GetFloat("VolumeZvuki");
            for (int i = 0; i < Aud.Length; i++) {
                Aud[i].volume = PlayerPrefs.GetFloat("VolumeZvuki");
            }

        }

    }
    public void Music() {//методы для обозначения автивации громкости музыки и перключения спрайтов по 
    //обозначению на ВКЛ-ВЫКЛ

        if (PlayerPrefs.GetInt("MusicActs") != 1) {
            // The same mute toggle for music, using SaveVolumeMusic and only the single music
            // source.
            PlayerPrefs.SetFloat("SaveVolumeMusic", PlayerPrefs.GetFloat("VolumeMusic"));
            PlayerPrefs.SetFloat("VolumeMusic", 0);
            _sliderMusic.value = PlayerPrefs.GetFloat("VolumeMusic");
            PlayerPrefs.SetInt("MusicActs", 1);
            ButMusic.sprite = VyklMusic;

            MusicAud.volume = PlayerPrefs.GetFloat("VolumeMusic");
        } else {
            ButMusic.sprite = VklMusic;
            ActMusic = true;
            PlayerPrefs.SetInt("MusicActs", 0);
            PlayerPrefs.SetFloat("VolumeMusic", PlayerPrefs.GetFloat("SaveVolumeMusic"));
            _sliderMusic.value = PlayerPrefs.GetFloat("VolumeMusic");
            MusicAud.volume = PlayerPrefs.GetFloat("VolumeMusic");

        }
    }

}
