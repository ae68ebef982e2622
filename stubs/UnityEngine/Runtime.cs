// Stand-in for Unity's run-time services: Time, Input, Screen, Application, Debug and PlayerPrefs.
// The host part (Host.cs) sets time, input and screen size per frame; PlayerPrefs keeps its values in
// a file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float unscaledDeltaTime;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
    }

    public enum KeyCode { None, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static Touch[] touches = new Touch[0];

        public static bool GetMouseButton(int button) { return held[button]; }
        public static bool GetMouseButtonDown(int button) { return down[button]; }
        public static bool GetMouseButtonUp(int button) { return up[button]; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    public static class Screen
    {
        public static int height = 1920;
    }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-standin");
        /// <summary>
        /// Always LinuxPlayer here, whatever the machine; Unity reports the platform the player
        /// actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static void Quit() { Host.quit = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> values;
        static string file;

        static Dictionary<string, string> Values()
        {
            string path = Path.Combine(Application.persistentDataPath, "playerprefs.txt");
            if (values == null || file != path)
            {
                file = path;
                values = new Dictionary<string, string>();
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                }
            }
            return values;
        }

        public static bool HasKey(string key) { return Values().ContainsKey(key); }
        public static void SetInt(string key, int value) { Values()[key] = value.ToString(); }
        public static int GetInt(string key) { return Values().TryGetValue(key, out string v) ? int.Parse(v) : 0; }
        public static void SetFloat(string key, float value) { Values()[key] = value.ToString("R", System.Globalization.CultureInfo.InvariantCulture); }
        public static float GetFloat(string key) { return Values().TryGetValue(key, out string v) ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : 0f; }
        /// <summary>
        /// Newlines become spaces here, because the file stores one entry per line; Unity's
        /// PlayerPrefs keeps the string as given.
        /// </summary>
        public static void SetString(string key, string value) { Values()[key] = value.Replace("\n", " "); }
        public static string GetString(string key) { return Values().TryGetValue(key, out string v) ? v : ""; }

        public static void Save()
        {
            Dictionary<string, string> all = Values();
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(file, all.Select(p => p.Key + "\t" + p.Value));
        }
    }
}
