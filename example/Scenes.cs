using UnityEngine;

/// <summary>
/// Registers the game's four scenes by name and build index, and the prefabs it loads from Resources.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Zastavka", 0, SplashScene.Build);
        Engine.RegisterScene("Menu", 1, MenuScene.Build);
        Engine.RegisterScene("Game", 2, GameScene.Build);
        Engine.RegisterScene("Tutorial", 3, TutorialScene.Build);
        Prefabs.Register();
    }
}
