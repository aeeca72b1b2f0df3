/*
 * Shows the ninja chosen in the shop: BirdType, counted from 1, picks SprVybrPers[BirdType-1] for
 * every image in Img.
 */
using UnityEngine;
using UnityEngine.UI;

public class VybrannyiPersWorlds : MonoBehaviour {

    public Image[] Img;//основное изображение который должен быть спрайтом выбранным в маге на сцене мира так же изображения ниндзя которые вывешиваются на экран
    public Sprite[] SprVybrPers;//Все спрайты ниндзя
	void Start () {
        for (int i = SprVybrPers.Length; i > 0; i--) {//цикл определения выбора в магазине
                // Example: BirdType 3 sets SprVybrPers[2]; a BirdType of 0 or above the sprite
                // count matches nothing and leaves the images as they are.
                if (PlayerPrefs.GetInt("BirdType") == i){
                    for (int c = 0; c < Img.Length; c++) {
                    Img[c].sprite = SprVybrPers[i - 1];
                }
                break;// как только определен номер сломать цикл без перебора
            }

        }
	}
	

}
