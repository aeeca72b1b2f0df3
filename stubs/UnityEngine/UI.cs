// Stand-in for the Unity engine's UI: Canvas and the UnityEngine.UI components the scripts use (state only).
namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class RawImage : Graphic
    {
        public Texture texture { get; set; }
    }

    public class Button : Behaviour { }

    public class Slider : Behaviour
    {
        public float value { get; set; }
    }

    public class Dropdown : Behaviour
    {
        public int value { get; set; }
    }
}
