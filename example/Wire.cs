using System.Reflection;
using UnityEngine;

/// <summary>
/// Wiring helpers for the scene builders: what a scene file would hold, set by hand.
/// </summary>
public static class Wire
{
    /// <summary>A plain object, optionally under a parent (at its origin) and with a tag.</summary>
    public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
            go.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
        if (tag != null)
            go.tag = tag;
        if (!active)
            go.SetActive(false);
        return go;
    }

    /// <summary>A root canvas (UI or world space).</summary>
    public static GameObject Canvas(string name)
    {
        var go = Obj(name);
        go.AddComponent<Canvas>();
        go.AddComponent<RectTransform>();
        return go;
    }

    /// <summary>The music object the splash keeps, or one made here when a scene is loaded on its own.</summary>
    public static GameObject Music()
    {
        var music = GameObject.FindGameObjectWithTag("Music");
        if (music == null)
        {
            music = Obj("Music", null, "Music");
            var aud = music.AddComponent<AudioSource>();
            aud.clip = new AudioClip { name = "MusicFon", length = 120f };
            aud.playOnAwake = false;
            music.AddComponent<DontDestroy>().MusicBool = true;
        }
        return music;
    }

    /// <summary>A text that follows the chosen language.</summary>
    public static LanguageText Lang(GameObject go, string eng, string rus)
    {
        go.AddComponent<UnityEngine.UI.Text>();
        var lan = go.AddComponent<LanguageText>();
        lan.TextENG = eng;
        lan.TextRUS = rus;
        return lan;
    }

    /// <summary>Sets a field the inspector would set, public or [SerializeField] private.</summary>
    public static void Set(object target, string field, object value)
    {
        var type = target.GetType();
        FieldInfo info = null;
        while (info == null && type != null)
        {
            info = type.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            type = type.BaseType;
        }
        info.SetValue(target, value);
    }
}
