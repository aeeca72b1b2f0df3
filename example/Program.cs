using System;
using UnityEngine;

/// <summary>
/// The example host: does the engine's part for one session of a new player, from the splash
/// screen through the tutorial and the menu to a run in the tower and back to the menu. All it
/// prints is read from the scripts' own texts, objects and PlayerPrefs.
/// </summary>
public static class Program
{
    const float Dt = 1f / 60f;

    public static void Main()
    {
        Scenes.Register();

        // First launch: tables seeded, the language picker, the day-1 bonus counted up.
        Engine.LoadScene("Zastavka");
        Frames(1);
        Say("first launch: tables seeded " + (PlayerPrefs.GetInt("OneZapusk") == 1)
            + ", Asia level 1 needs " + PlayerPrefs.GetInt("AsianClassic10") + " of its first item"
            + ", language picker shown " + SplashScene.Vybor.gameObject.activeInHierarchy);
        SplashScene.Vybor.ENG();
        Seconds(8f);
        Say("language " + PlayerPrefs.GetString("Language") + ", bonus day " + PlayerPrefs.GetInt("BonusBylo")
            + " counted up to " + SplashScene.GemText.text + " gems");
        SplashScene.Bon.LoadLev();
        Seconds(2f);

        // The tutorial, skipped.
        Say("scene " + Application.loadedLevelName + ": step " + TutorialScene.Tutor.Shag + ", continue button shown " + TutorialScene.Continued.activeSelf);
        TutorialScene.Tutor.ClosedTutorial();
        Frames(1);

        // The menu: a touch on a character in the carousel starts the game.
        Frames(10);
        Say("scene " + Application.loadedLevelName + ": gems " + MenuScene.GemsText.text + ", best floor " + MenuScene.BestScoreText.text);
        MenuScene.Shop.SetActive(true);
        MenuScene.SelectNinja.SetActive(true);
        var ninja = MenuScene.Ninja[4];
        Engine.Tap(700f, 900f);
        Frames(1);
        ninja.Vybor();
        Frames(2);
        Say("character " + PlayerPrefs.GetInt("BirdType") + " chosen, extra lives " + ninja.txt.text);

        // The run: taps climb, the floor trigger makes the next floor, a gem, a hit.
        Say("scene " + Application.loadedLevelName + ": floor " + PlayerPrefs.GetInt("NumberEtazha") + ", lives " + GameScene.LivesText.text);
        for (int i = 0; i < 240; i++)
        {
            if (i % 10 == 0)
                Engine.Tap(540f, 800f);
            Frames(1);
        }
        Engine.Find("NewFloorTrigger").SendMessage("OnTriggerEnter2D", GameScene.PlayerCollider);
        Frames(1);
        var nextFloor = Engine.Find("NewFloorTrigger").transform.parent.gameObject;
        Say("reached floor " + PlayerPrefs.GetInt("NumberEtazha") + ", the next floor is built: "
            + nextFloor.GetComponentInChildren<TextEtazh>().GetComponent<UnityEngine.UI.Text>().text);
        var gem = GameObject.FindGameObjectWithTag("Gem");
        GameScene.PlayerObj.SendMessage("OnTriggerEnter2D", gem.GetComponent<Collider2D>());
        Frames(1);
        Say("gem picked up: gems " + GameScene.GemText.text);
        var enemy = GameObject.FindGameObjectWithTag("Enemy");
        GameScene.PlayerObj.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
        Frames(1);
        Say("hit by " + enemy.name + ": lives " + GameScene.LivesText.text);

        // No more taps: the player falls and the run ends.
        for (int i = 0; i < 600 && !GameScene.GameOver.activeSelf; i++)
            Frames(1);
        Frames(1);
        Say("run over " + GameScene.GameOver.activeSelf + ": score " + GameScene.ScoreText.text
            + ", best floor " + GameScene.BestFloorText.text + ", max floor " + PlayerPrefs.GetInt("SaveNumberEtazha"));

        // Back to the menu.
        GameScene.Menu.OpenLevel();
        Frames(10);
        Say("scene " + Application.loadedLevelName + ": gems " + MenuScene.GemsText.text + ", best floor " + MenuScene.BestScoreText.text);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(Dt);
    }

    static void Seconds(float seconds)
    {
        Frames((int)Math.Ceiling(seconds / Dt));
    }

    static void Say(string line)
    {
        Console.WriteLine("> " + line);
    }
}
