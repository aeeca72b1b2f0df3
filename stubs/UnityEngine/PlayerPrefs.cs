// Stand-in for the Unity engine: PlayerPrefs, kept in memory.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Typed values by key; a missing key (or one of another type) reads as 0, 0f or "".</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary and are gone when the process ends, unlike Unity,
        /// which saves them to disk.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            Engine.MainThread("GetInt");
            lock (Engine.Sync)
                return values.TryGetValue(key, out var v) && v is int i ? i : 0;
        }

        public static float GetFloat(string key)
        {
            Engine.MainThread("GetFloat");
            lock (Engine.Sync)
                return values.TryGetValue(key, out var v) && v is float f ? f : 0f;
        }

        public static string GetString(string key)
        {
            Engine.MainThread("GetString");
            lock (Engine.Sync)
                return values.TryGetValue(key, out var v) && v is string s ? s : "";
        }

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteKey(string key)
        {
            Engine.MainThread("DeleteKey");
            lock (Engine.Sync)
                values.Remove(key);
        }

        static void Set(string key, object value)
        {
            Engine.MainThread("PlayerPrefs.Set");
            lock (Engine.Sync)
                values[key] = value;
        }

        internal static void Clear()
        {
            lock (Engine.Sync)
                values.Clear();
        }
    }
}
