// Stand-in for Unity: the static services of UnityEngine (Time, Screen, Application, PlayerPrefs, Debug, Input).
// The host sets the input for each frame through Engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float fixedDeltaTime = 0.02f;

        public static float time { get { return (float)(Engine.inFixed ? Engine.fixedTime : Engine.time); } }
        public static float deltaTime { get { return Engine.inFixed ? fixedDeltaTime : Engine.deltaTime; } }
        public static float timeScale { get; set; } = 1;
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public enum RuntimePlatform { WindowsEditor, LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static int loadedLevel { get { return Engine.loaded; } }
        public static string loadedLevelName { get { return Engine.SceneName(Engine.loaded); } }

        public static void LoadLevel(int index) { Engine.Request(index, false); }
        public static void LoadLevel(string name) { Engine.Request(Engine.SceneIndex(name), false); }
        public static AsyncOperation LoadLevelAsync(int index) { return Engine.RequestAsync(index); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestAsync(Engine.SceneIndex(name)); }

        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.quit = true;
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue)
        {
            object v;
            return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void Save() { Engine.SavePrefs(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        /// <summary>
        /// Draws nothing in this stub, while Unity shows the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public enum KeyCode { None, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
        /// <summary>
        /// An unknown key name gives false in this stub, while Unity throws an ArgumentException.
        /// </summary>
        public static bool GetKeyDown(string name)
        {
            KeyCode key;
            return Enum.TryParse(name, true, out key) && GetKeyDown(key);
        }
        /// <summary>
        /// An axis that is not set gives 0 in this stub, while Unity throws an exception.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float v;
            return Engine.axes.TryGetValue(axisName, out v) ? v : 0;
        }

        public static int touchCount { get { return Engine.touches.Length; } }
        public static Touch GetTouch(int index) { return Engine.touches[index]; }

        public static Vector3 mousePosition { get { return Engine.mousePosition; } }
        /// <summary>
        /// Only button 0 is tracked in this stub, so buttons 1 and 2 always give false, unlike
        /// Unity.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && Engine.mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseHeld && !Engine.mouseWasHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !Engine.mouseHeld && Engine.mouseWasHeld; }

        public static Vector3 acceleration { get { return Engine.acceleration; } }
    }
}
