using UnityEngine;
using Firebase.Analytics;

/// <summary>
/// Logs each event name once, with no parameters, every time this component starts.
/// </summary>
public class FireBaseAnalyticsMy : MonoBehaviour {

	void Start () {
        //Открыл магазин
        FirebaseAnalytics.LogEvent("EnterShop");
        //Пользователь нажал на кнопку
        FirebaseAnalytics.LogEvent("ButtonMenu");
        //Пользователь пропустил обучение
        FirebaseAnalytics.LogEvent("SkipTutorial");
        //Затраченое время игрока до прохождения уровня
        FirebaseAnalytics.LogEvent("TimeForLevels");
        //Выбор языка
        FirebaseAnalytics.LogEvent("Language");
        //Время затраченое в игре
        FirebaseAnalytics.LogEvent("AllTimeInGame");
        //Во сколько прошел уровень (+ на каком уровне)
        FirebaseAnalytics.LogEvent("Rating");
        //На каком уровне проиграл
        FirebaseAnalytics.LogEvent("GameOverLevel");
    }
}
