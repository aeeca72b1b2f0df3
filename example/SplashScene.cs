using UnityEngine;

public static class SplashScene
{
    public static void Build()
    {
    }
}
