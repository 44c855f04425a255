// Stand-in for the Unity engine: time, input, screen, logging, application, saved prefs and
// resources. The host sets what a phone would: screen size, keys, touches and file places.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode { None, Escape }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float time;
    }

    public static class Input
    {
        static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        /// <summary>Host side: the key counts as pressed until the end of the next frame.</summary>
        public static void pressKey(KeyCode key) { keysDown.Add(key); }

        internal static void endFrame() { keysDown.Clear(); }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Debug
    {
        /// <summary>Where log lines go; silent unless the host gives a writer.</summary>
        public static TextWriter output = TextWriter.Null;

        public static void Log(object message) { output.WriteLine(message); }
        public static void LogWarning(object message) { output.WriteLine("Warning: " + message); }
    }

    public static class Application
    {
        public static void Quit()
        {
            PlayerPrefs.Save();
            if (Engine.onQuit != null) Engine.onQuit();
        }

        /// <summary>The scene loads at the end of the current frame.</summary>
        public static void LoadLevel(string sceneName) { Engine.requestScene(sceneName); }

    }

    /// <summary>Saved settings, kept in the file the host names so they outlive a run.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string path;

        /// <summary>Host side: the file to load from and save to; null keeps prefs in memory.</summary>
        public static string filePath
        {
            get { return path; }
            set { path = value; values = null; }
        }

        static Dictionary<string, string> data
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (path != null && File.Exists(path))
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
        }

        public static bool HasKey(string key) { return data.ContainsKey(key); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return data.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return data.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value) { data[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void SetString(string key, string value) { data[key] = value.Replace('\n', ' '); }

        public static void DeleteKey(string key) { data.Remove(key); }

        public static void Save()
        {
            if (path == null || values == null) return;
            var lines = new List<string>();
            foreach (var kv in values) lines.Add(kv.Key + "\t" + kv.Value);
            File.WriteAllLines(path, lines);
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    /// <summary>
    /// Text data comes from files named path + ".txt" in the host's folder; prefabs are the
    /// engine assets the host registers by name.
    /// </summary>
    public static class Resources
    {
        public static string folder;
        static Dictionary<string, Func<GameObject>> builders = new Dictionary<string, Func<GameObject>>();
        static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static void addPrefab(string path, Func<GameObject> build)
        {
            builders[path] = build;
            prefabs.Remove(path);
        }

        public static Object Load(string path)
        {
            if (folder != null)
            {
                string file = Path.Combine(folder, path + ".txt");
                if (File.Exists(file)) return new TextAsset { name = path, text = File.ReadAllText(file) };
            }
            if (!prefabs.TryGetValue(path, out GameObject prefab) && builders.TryGetValue(path, out Func<GameObject> build))
            {
                prefab = Engine.buildPrefab(build);
                prefabs[path] = prefab;
            }
            return prefab;
        }
    }
}
