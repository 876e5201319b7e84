// Stand-in for Unity's value types, assets, attributes and services that the game's scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;
        public static Vector2 zero => new Vector2();
    }

    public struct Vector3 {
        public float x, y, z;
        public static Vector3 zero => new Vector3();
        public static Vector3 one => new Vector3 { x = 1, y = 1, z = 1 };
    }

    public static class Mathf {
        public static float Ceil(float f) => (float)Math.Ceiling(f);
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public enum KeyCode { Escape }

    public class Canvas : Behaviour {
        public bool overrideSorting;
        public string sortingLayerName;
        public int sortingOrder;
    }

    public class Camera : Behaviour { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>
    /// Load never returns null here, even for a path that holds no asset, unlike Unity, which
    /// returns null when nothing is found at the path.
    /// </summary>
    public static class Resources {
        // The art is not here: a blank asset named by its path.
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
    }

    // Kept in memory for the life of the process.
    public static class PlayerPrefs {
        private static readonly Dictionary<string, object> values = new();

        private static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var value) ? (T)value : defaultValue;

        public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }
}

namespace UnityEngine.Analytics {
    // The analytics service: prints each event.
    public static class Analytics {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) {
            Console.WriteLine("analytics " + customEventName + " " + string.Join(", ", eventData.Select(pair => pair.Key + "=" + pair.Value)));
        }
    }
}
