/*
 * Fills a world's menu panel from the progress saved in PlayerPrefs. It shows the next level
 * number, the four element counts and the reward for that level, or a completed state once every
 * level of the world is done.
 */
using UnityEngine;
using UnityEngine.UI;
/*Данный скритп предназначен для вывешивания информации для слежения за прогрессом во вторых и третьих мирах 
 */
public class WorldsDannyeMenu : MonoBehaviour {

    public int MaxLevel;//колличество уровней
    public Text TekLevel;//Текущий левел
    public string NameWorld, NameWorldForElementy;//имя мира и имя элемента(Потому как на уровень требуеться определене вводное количество имен 
    //таких как мира "Fruit" +номер элемента (1-4) + номер уровня
    public Text NeedSobr1, NeedSobr2, NeedSobr3, NeedSobr4;//количество собранных элементов
    public Text ButtonStartText;//Текст кнопки (Начать + Возобновить(когда уже топтался на этом уровне))
    public Button ButtonStart;//кнопка старт(собственно запуск уровня)
    public bool TwoWorld, ThreeWorld;//котонации для мира для определения к какому миру относиться скрипт проверка осущесвляется по мир имени (Fruit(2 world) ForestAnimals)(3 world) 
    public GameObject Nagrada, Completed, Deact, LevelLeght;//уневерсальные элементы вывешивания данных о величине награды после прохождения уровня
    void Start() {
        // The NameWorld key holds the number of levels completed so far (0 when missing), so the
        // next level is that count plus 1; once MaxLevel levels are completed, the else branch
        // runs.
        if (PlayerPrefs.GetInt(NameWorld) + 1 <= MaxLevel) {//определка кнопок и текущего уревня
            int Level = PlayerPrefs.GetInt(NameWorld) + 1;
            // Shown level numbers run on across worlds: TwoWorld adds 18 and ThreeWorld adds 39,
            // with TwoWorld checked first. Example: 4 levels completed in world two shows Level
            // 23.
            if (TwoWorld == true) {
                Level = Level + 18;
            } else {
                if (ThreeWorld == true) {
                    Level = Level + 39;
                }
            }
            if (PlayerPrefs.GetString("Language") == "ENG") {
                TekLevel.text = "Level " + Level.ToString();
            } else {
                TekLevel.text = "Уровень " + Level.ToString();
            }
            // Element and reward keys use the completed count, not the displayed number. Example:
            // with prefix P and 4 levels completed, the first count is read from key P14 and the
            // reward from PNagrada4.
            NeedSobr1.text = PlayerPrefs.GetInt(NameWorldForElementy + "1" + PlayerPrefs.GetInt(NameWorld)).ToString();
            NeedSobr2.text = PlayerPrefs.GetInt(NameWorldForElementy + "2" + PlayerPrefs.GetInt(NameWorld)).ToString();
            NeedSobr3.text = PlayerPrefs.GetInt(NameWorldForElementy + "3" + PlayerPrefs.GetInt(NameWorld)).ToString();
            NeedSobr4.text = PlayerPrefs.GetInt(NameWorldForElementy + "4" + PlayerPrefs.GetInt(NameWorld)).ToString();
            if (PlayerPrefs.GetString("Language") == "ENG") {
                // The reward text goes to the first Text found on Nagrada or its children, with
                // Nagrada itself checked first.
                Nagrada.GetComponentInChildren<Text>().text = "level rewards  " + PlayerPrefs.GetInt(NameWorldForElementy + "Nagrada" + PlayerPrefs.GetInt(NameWorld)).ToString();
            } else {
                Nagrada.GetComponentInChildren<Text>().text = "награда уровня " + PlayerPrefs.GetInt(NameWorldForElementy + "Nagrada" + PlayerPrefs.GetInt(NameWorld)).ToString();

            }
        } else {//иначе все лвуни пройдены
            LevelLeght.SetActive(false);
            Completed.SetActive(true);
            Deact.SetActive(false);
        }
    }


}
