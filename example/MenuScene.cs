using UnityEngine;

public static partial class MenuScene
{
    public static void Build()
    {
    }
}
