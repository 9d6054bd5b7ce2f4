// Stand-in for the Unity engine's static services (Time, Input, PlayerPrefs, Application, Debug,
// GUI, Screen, Physics, RenderSettings) and small types: plain values that the engine stand-in
// (Engine.cs) and the host set and the game's scripts read. Unity can't be had here; see README.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now, sinceLevelLoad, realtime;
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time => (float)now;
        public static float timeSinceLevelLoad { get => (float)sinceLevelLoad; internal set => sinceLevelLoad = value; }
        public static float realtimeSinceStartup => (float)realtime;
        public static int frameCount { get; private set; }

        internal static void Advance(float seconds)
        {
            unscaledDeltaTime = seconds;
            deltaTime = seconds * timeScale;
            now += deltaTime;
            sinceLevelLoad += deltaTime;
            realtime += seconds;
            frameCount++;
        }

        internal static void Restart()
        {
            now = sinceLevelLoad = realtime = 0;
            deltaTime = unscaledDeltaTime = 0;
            timeScale = 1;
            frameCount = 0;
        }
    }

    public enum TouchPhase { Began, Moved, Ended }

    public enum KeyCode { Escape = 27 }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position, deltaPosition;
        public float deltaTime;
    }

    public static class Input
    {
        public static int touchCount => Engine.touches.Length;
        public static Touch[] touches => (Touch[])Engine.touches.Clone();
        public static Touch GetTouch(int index) => Engine.touches[index];
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        // What the game asked of the device; printed, and kept for the host to read.
        public static bool quitRequested { get; private set; }
        public static string openedURL { get; private set; }

        // Takes effect at the end of the frame.
        public static void LoadLevel(string name) => Engine.levelToLoad = name;

        public static void Quit()
        {
            // Unity closes the running player here and ignores the call in the editor; in this
            // stub the run goes on and only the flag is set.
            quitRequested = true;
            Debug.Log("Application.Quit");
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("Application.OpenURL " + url);
        }

        internal static void Restart()
        {
            quitRequested = false;
            openedURL = null;
            loadedLevelName = "";
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Nothing is drawn: the values stay for callers to read back.
    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static int depth { get; set; }
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public static class Screen
    {
        /// <summary>
        /// These sizes are fixed in this stub; Unity reports the real screen or window size in
        /// pixels.
        /// </summary>
        public static int width => 800;
        public static int height => 480;
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class ExecuteInEditMode : Attribute { }
}
