/*
 * Attached to each selectable ninja button, it stores the chosen ninja and its extra lives in
 * PlayerPrefs. Start writes the lives label in the chosen language, and Update records where a
 * touch begins so Vybor can compare it with the press position and ignore swipes. In a plain menu
 * a tap loads the Game scene at once. When Worlds is set, the choice goes through a deferred call
 * to Vybr instead, which only updates the world screen's icons and closes the shop without
 * changing scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class VyborNinja : MonoBehaviour {

    public int NumberNinja;//Номер ниндзя (равняется номеру спрайта в массиве спрайтов)
    public int Zhizni;//жизни которые дает ниндзя
    public Text txt;//исполненный текст жизней в меню
    private float Starts;
    private float Ends;//начальные и конечные координаты касания
    public bool Worlds;//bool для определения присутствия скриптов двух миров в сцене
    public Image[] ImgIconPers;//массив изображений для устаноки спрайта
    public GameObject Shop, FonShop;//группа объектов для магазина 
    public bool InGame;//bool для определения статуса работы скрипта
    public AudioSource Aud;//Источник аудиоданных

    void Start() {
        // Any positive Zhizni is shown as a number; zero or less shows the no-extra-life text, in
        // English only when Language is exactly ENG.
        if (Zhizni > 0) {//проверка и вывод  надписи о экстра жизнях
            txt.text = Zhizni.ToString() ;
        } else {
            if (PlayerPrefs.GetString("Language") == "ENG") {
                txt.text = "No Extra Life";
            } else {
                txt.text = "Без экстра жизней";
            }
        }
    }
    void Update() {
        if (Input.touchCount == 1) {
            if (Input.GetTouch(0).phase == TouchPhase.Began) {//определение начала касания
                Starts = Input.GetTouch(0).position.x;
            }
        }
    }
    public void Vybor() {//метод для разцпознавания статуса работы скрипта была ли сцена загружена с игры или окончательно исчезло (переход в меню или на след карту мира) а также выбор ниндзя в магазине
        // Menu path: before loading, it clears the three Load keys and sets OsnLevel to 1.
        if (InGame == false) {//проверка в игре ли скрипт?
            if (Worlds == false) {//проверка в игре ли , если да мы не лезем в этом обьекте
                Ends = Input.GetTouch(0).position.x;
                // Example: a start of 120 and an end of 127 give 7 and select the ninja; a gap of
                // 10 or more is ignored.
                if (Mathf.Abs(Starts - Ends) < 10) {//проверка на случайный или умышленный свайп ***БЕЗ риска Mathf.Abs - перепишет переменные т.к отт отнемание пойдет с минусом в итоге если допустим было 20, а после 280 то относительный минус будет минус 260 если без Mathf.Abs а с ним будет 260 что как правило отделяет случайный клик от умышленного
                    PlayerPrefs.DeleteKey("AsianClassicLoad");
                    PlayerPrefs.DeleteKey("NewEuropeLoad");
                    PlayerPrefs.DeleteKey("AmericanGoldLoad");//DeleteKey будет пытаться удалить ключи если они вообще созданы
                    PlayerPrefs.SetInt("OsnLevel", 1);//безопасно выставляем какую игру загружать обучение или основную (основная игра в любом случае 1 т.е это главный номер карты пишется
                    PlayerPrefs.SetInt("BirdType", NumberNinja);//записываем номер выбора ниндзя в магазине и во время выбора сразу по окончани загружаем сцену с игрой
                    PlayerPrefs.SetInt("Zhizni", Zhizni);//отдаем инфорцию о жизнях при игре
                    Application.LoadLevel("Game");//загружаем игру
                }
            } else {
                Invoke("Vybr", 0.001f);//если же Worlds true т.е он в сцене с миром и его в этот момент не возможно подключить то закидывает метод вывоза метода Vybr (снизу) этот момент ожидания чтобы колаба не возникло можгет показвться не продолжительным, но все таки это бывает
            }
        } else {//если же раньше мы загружали эту сцену не из конца мира или еще раз нажимая на меню то тогда сработает else (Далее игровые позможности так же незапрещены переход между игрой и меню где тут же можно изменить ниндзя за середину уровня посмотреть его характер и даже из игры нет блокировки на просмотр мира)
            // Both inner branches do the same steps; unlike the menu path, they leave the Load
            // keys and OsnLevel as they are.
            if (PlayerPrefs.GetInt("OsnLevel") == 1) {//(неодичратно говорилось это наша основная игра 18 уровней...1 мир)  
                if (Worlds == false) {
                    Ends = Input.GetTouch(0).position.x;
                    if (Mathf.Abs(Starts - Ends) < 10) {
                        PlayerPrefs.SetInt("BirdType", NumberNinja);
                        PlayerPrefs.SetInt("Zhizni", Zhizni);
                        Application.LoadLevel("Game");
                    }
                } else {
                    Invoke("Vybr", 0.001f);
                }
            } else {
                if (Worlds == false) {
                    Ends = Input.GetTouch(0).position.x;
                    if (Mathf.Abs(Starts - Ends) < 10) {

                        PlayerPrefs.SetInt("BirdType", NumberNinja);
                        PlayerPrefs.SetInt("Zhizni", Zhizni);
                        Application.LoadLevel("Game");
                    }
                } else {
                    Invoke("Vybr", 0.001f);
                }
            }
        }
    }
    public void Vybr() {//основной метод выбора ниндзя в погоне за тем чтобы достать этот скрипт из мира чтобы нормально выбрать ниндзя из мира
        Ends = Input.mousePosition.x;//касание к этому кадру уже закончилось, берем его последнюю позицию
        // Same tap threshold of 10 as Vybor; here a tap also plays the click sound.
        if (Mathf.Abs(Starts - Ends) < 10) {
            // BirdType is read later by VybrannyiPersWorlds in its Start to pick the ninja sprite.
            PlayerPrefs.SetInt("BirdType", NumberNinja);
            PlayerPrefs.SetInt("Zhizni", Zhizni);
            Aud.Play();//проиграть звук клика
            for (int i = 0; i < ImgIconPers.Length; i++) {
                // Every icon copies the sprite of this button's own Image, so the world screen
                // shows the chosen ninja without a reload.
                ImgIconPers[i].sprite = this.GetComponent<Image>().sprite;//устонавливаем спрайт под выбранным номером
            }
            Shop.SetActive(false);//закрываем охватывающий магазин
            FonShop.GetComponent<Animator>().Play("AnimkaShop 0");//закрываем выезжающий магазин с боку
        }
    }
}
