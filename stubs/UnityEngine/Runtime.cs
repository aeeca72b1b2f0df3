// Stand-in for the Unity engine: Time, Input, Screen, Application, SceneManager, Resources, Debug, LayerMask,
// RenderSettings, WaitForSeconds and the inspector attributes.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>What the host fed (Engine.Tap / Engine.Touch) for the current frame; readable until the next frame starts.</summary>
    public static class Input
    {
        /// <summary>
        /// Only one touch can be queued per frame, so touchCount is always 0 or 1, unlike Unity,
        /// which reports every finger on the screen.
        /// </summary>
        static Touch[] touches = Array.Empty<Touch>();
        static Touch? queued;
        static bool mouseDown, queuedMouse;

        public static Vector3 mousePosition { get; private set; }
        public static int touchCount => touches.Length;
        /// <summary>
        /// Only button 0 ever reports a press here, while Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static Touch GetTouch(int index) =>
            index >= 0 && index < touches.Length ? touches[index] : throw new ArgumentException("Index out of bounds.");

        internal static void Queue(Touch touch, bool mouse)
        {
            queued = touch;
            queuedMouse = mouse;
        }

        internal static void NextFrame()
        {
            touches = queued is Touch t ? new[] { t } : Array.Empty<Touch>();
            if (queued is Touch q)
                mousePosition = q.position;
            mouseDown = queuedMouse;
            queued = null;
            queuedMouse = false;
        }

        internal static void Clear()
        {
            queued = null;
            queuedMouse = false;
            NextFrame();
            mousePosition = default;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These stay a fixed 1080 × 1920 until the host sets another size, unlike Unity, which
        /// reports the real window or device size.
        /// </summary>
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; } = "";
        public static bool runInBackground { get; set; }

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.RequestLoad(name);
        public static void LoadLevel(int index) => Engine.RequestLoad(index);

        /// <summary>No browser here: records the address (Engine.OpenedUrls) and prints it.</summary>
        public static void OpenURL(string url)
        {
            lock (Engine.Sync)
                Engine.OpenedUrls.Add(url);
            Console.WriteLine("OpenURL: " + url);
        }
    }

    /// <summary>The prefabs the host registered under their Resources paths.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            lock (Engine.Sync)
                return Engine.prefabs.TryGetValue(path, out var found) ? found : null;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            var found = Load(path);
            return systemTypeInstance.IsInstanceOfType(found) ? found : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogFormat(string format, params object[] args) => Console.WriteLine(format, args);
    }

    /// <summary>Layer names of the project's settings.</summary>
    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Enemy" };

        public static int NameToLayer(string layerName) => layerName == null ? -1 : Array.IndexOf(names, layerName);

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (var name in layerNames)
                if (NameToLayer(name) >= 0)
                    mask |= 1 << NameToLayer(name);
            return mask;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    /// <summary>Yielded by a coroutine: resumes after that many seconds of scaled time.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        /// <summary>
        /// The min and max are dropped here, unlike Unity's RangeAttribute, which keeps them in
        /// public fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        /// <summary>
        /// The text is dropped here, while Unity's TooltipAttribute keeps it in a tooltip field.
        /// </summary>
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TextAreaAttribute : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);
    }
}
