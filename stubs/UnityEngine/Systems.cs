// Stand-in for Unity's static services (time, screen, scenes, input, saved ints, resources, log) and for the phone's
// Java side: AndroidJavaClass prints the call it would make and returns.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1F;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1136;
        public static int height { get; internal set; } = 640;
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.pendingScene = name;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        Escape
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>What the host set for this frame.</summary>
    public static class Input
    {
        internal static List<Touch> touches = new List<Touch>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
        internal static bool jumpDown;
        internal static float horizontal;

        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index) => touches[index];

        public static bool GetKey(KeyCode key) => keys.Contains(key);

        /// <summary>Held this frame and not the frame before.</summary>
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !keysBefore.Contains(key);

        public static bool GetButtonDown(string button) => button == "Jump" && jumpDown;

        public static float GetAxis(string axis) => axis == "Horizontal" ? horizontal : 0F;
    }

    /// <summary>Keeps ints; Save writes them to PlayerPrefs.txt in the working directory, which the first read loads.</summary>
    public static class PlayerPrefs
    {
        internal const string File = "PlayerPrefs.txt";
        internal static Dictionary<string, int> values;

        private static Dictionary<string, int> Values => values ??= System.IO.File.Exists(File)
            ? System.IO.File.ReadAllLines(File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void Save() => System.IO.File.WriteAllLines(File, Values.Select(kv => kv.Key + "=" + kv.Value));
    }

    /// <summary>Serves the assets that the host registered.</summary>
    public static class Resources
    {
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string name) => assets.GetValueOrDefault(name);

        public static Object Load(string name, Type type) => type.IsInstanceOfType(Load(name)) ? Load(name) : null;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>The phone's Java side is not here: a static call prints as Class.method(args).</summary>
    public class AndroidJavaClass : IDisposable
    {
        private readonly string className;

        public AndroidJavaClass(string className) => this.className = className.Substring(className.LastIndexOf('.') + 1);

        public void CallStatic(string methodName, params object[] args) =>
            Console.WriteLine(className + "." + methodName + "(" + string.Join(", ", args) + ")");

        /// <summary>No Java reference is held here, so there is nothing to release.</summary>
        public void Dispose()
        {
        }
    }
}
