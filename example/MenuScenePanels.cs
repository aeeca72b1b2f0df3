public static partial class MenuScene
{
}
