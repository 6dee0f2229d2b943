// Stand-in for the engine's input, screen, application, saved preferences, clock and console,
// all fed or read by the host (the example or a test) in place of a device.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        /// <summary>Set by the host: whether mouse button 0 is down during the next frames.</summary>
        public static bool mouseButtonHeld;
        /// <summary>Touches of the next frame only; the host adds them.</summary>
        public static readonly List<Touch> touches = new List<Touch>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static bool wasHeld, pressed, released;

        internal static void BeginFrame()
        {
            pressed = mouseButtonHeld && !wasHeld;
            released = !mouseButtonHeld && wasHeld;
            wasHeld = mouseButtonHeld;
        }

        internal static void EndFrame()
        {
            touches.Clear();
            keysDown.Clear();
            keysUp.Clear();
        }

        public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseButtonHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && released; }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
        public static ScreenOrientation orientation;
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; }

        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadLevel(string name) { Host.pendingLevel = name; }
        public static void LoadLevel(int index)
        {
            Host.pendingLevel = index >= 0 && index < Host.scenes.Count ? Host.scenes[index].Key : "#" + index;
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        internal static double scaled, levelStart, real;

        public static float deltaTime { get; private set; }
        public static float timeSinceLevelLoad { get { return (float)(scaled - levelStart); } }

        internal static void Advance(float step)
        {
            deltaTime = step * timeScale;
            scaled += deltaTime;
            real += step;
        }
    }

    /// <summary>Writes to the console; a line repeated on end is written once with a count.</summary>
    public static class Debug
    {
        static string last;
        static int repeats;

        public static void Log(object message)
        {
            string text = message == null ? "Null" : message.ToString();
            if (text == last)
            {
                repeats++;
                return;
            }
            if (repeats > 0) Console.WriteLine("  (" + repeats + " more times)");
            last = text;
            repeats = 0;
            Console.WriteLine(text);
        }
    }
}
