// Stand-in for the rest of the Unity engine (UnityEngine) that the game's scripts call: values,
// time, saved preferences, the application, sound, input, physics parts, art and the editor's
// gizmos. Everything a player would see change is reported through Engine.Changed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0);
        public override string ToString() => $"RGBA({r:0.000}, {g:0.000}, {b:0.000}, {a:0.000})";
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
        public static int Clamp(int value, int min, int max) => Math.Max(min, Math.Min(max, value));
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
        public static float Floor(float f) => (float)Math.Floor(f);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);
        public static int RoundToInt(float f) => (int)Math.Round(f);
        public static int Max(int a, int b) => Math.Max(a, b);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is left out.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        internal static double now;
        public static float timeScale = 1;
        /// <summary>The frame's seconds scaled by timeScale.</summary>
        public static float deltaTime { get; internal set; }
    }

    /// <summary>Saved values, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static void DeleteAll() => values.Clear();

        static void Set(string key, object value)
        {
            if (!values.TryGetValue(key, out var old) || !old.Equals(value))
                Engine.Report("saved " + key, value);
            values[key] = value;
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>
        /// Writable here, with a fixed start; in Unity it is read-only and comes from the player
        /// settings.
        /// </summary>
        public static string version = "1.0";
        /// <summary>Set by the host: the device's network.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// Only reports the link; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Engine.Report("url opened", url);

        /// <summary>
        /// Sets a flag and reports, and the run goes on; Unity's Quit closes the player.
        /// </summary>
        public static void Quit()
        {
            Engine.HasQuit = true;
            Engine.Report("game", "quit");
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => Set(true);
        public void Pause() => Set(false);

        /// <summary>
        /// Only flips the flag and reports; in Unity, Play and Pause also start and pause the clip.
        /// </summary>
        void Set(bool playing)
        {
            if (isPlaying != playing)
                Engine.Report(name + " sound", playing ? "playing" : "paused");
            isPlaying = playing;
        }
    }

    public static class AudioListener
    {
        /// <summary>
        /// A plain field that pauses nothing here; in Unity, setting it pauses the game's audio.
        /// </summary>
        public static bool pause;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Sprite : Object
    {
    }

    public enum HideFlags
    {
        None,
        DontSave
    }

    public class Mesh : Object
    {
        /// <summary>
        /// Plain fields, so reads return the stored arrays; Unity's Mesh properties return copies
        /// and check triangles against the vertices.
        /// </summary>
        public Vector3[] vertices;
        public int[] triangles;
        public Vector2[] uv;
        public Vector2[] uv2;
    }

    public class AsyncOperation
    {
        internal readonly string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }

        internal AsyncOperation(string scene) => this.scene = scene;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Report("log", message);
    }

    /// <summary>The editor's gizmos: each shape drawn is reported.</summary>
    public static class Gizmos
    {
        public static Color color;

        public static void DrawSphere(Vector3 center, float radius) => Engine.Report("gizmo sphere at " + center, $"radius {radius}, {color}");
        public static void DrawLine(Vector3 from, Vector3 to) => Engine.Report($"gizmo line {from} to {to}", color);
    }

    public class SerializeField : Attribute
    {
    }

    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// Ignores min and max; Unity's RangeAttribute keeps them in its min and max fields.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class ExecuteInEditMode : Attribute
    {
    }
}
