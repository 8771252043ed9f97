// Stand-in for the Unity engine: Time, Input, PlayerPrefs, Application, Resources and WaitForSeconds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Every frame lasts a fixed 0.02 s here, unlike Unity, where deltaTime is the measured
        /// time of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Input
    {
        internal static HashSet<string> Down = new HashSet<string>();
        internal static HashSet<string> Up = new HashSet<string>();
        internal static HashSet<string> NextDown = new HashSet<string>();
        internal static HashSet<string> NextUp = new HashSet<string>();

        public static bool GetKeyDown(string name) => Down.Contains(name);

        public static bool GetKeyUp(string name) => Up.Contains(name);

        internal static void NextFrame()
        {
            Down = NextDown;
            Up = NextUp;
            NextDown = new HashSet<string>();
            NextUp = new HashSet<string>();
        }

        internal static void Clear()
        {
            Down.Clear();
            Up.Clear();
            NextDown.Clear();
            NextUp.Clear();
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        internal static void Load()
        {
            values = new Dictionary<string, object>();
            if (!File.Exists(FilePath))
            {
                return;
            }
            Dictionary<string, string[]> saved = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath));
            foreach (KeyValuePair<string, string[]> entry in saved)
            {
                string text = entry.Value[1];
                values[entry.Key] = entry.Value[0] switch
                {
                    "int" => int.Parse(text, CultureInfo.InvariantCulture),
                    "float" => float.Parse(text, CultureInfo.InvariantCulture),
                    _ => text
                };
            }
        }

        public static void Save()
        {
            // Only this call writes the file, unlike Unity, which also saves PlayerPrefs when the
            // application quits.
            Dictionary<string, string[]> saved = new Dictionary<string, string[]>();
            foreach (KeyValuePair<string, object> entry in values)
            {
                string kind = entry.Value is int ? "int" : entry.Value is float ? "float" : "string";
                saved[entry.Key] = new[] { kind, System.Convert.ToString(entry.Value, CultureInfo.InvariantCulture) };
            }
            File.WriteAllText(FilePath, JsonSerializer.Serialize(saved));
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void SetFloat(string key, float value) => values[key] = value;

        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Application
    {
        // PERSISTENT_DATA_PATH names the folder; as in Unity, no separator ends it
        public static string persistentDataPath
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BounceBall");
                }
                Directory.CreateDirectory(folder);
                return Path.TrimEndingDirectorySeparator(Path.GetFullPath(folder));
            }
        }

        public static void OpenURL(string url)
        {
            // Only logs the address, unlike Unity, which opens it.
            Engine.Log("OpenURL " + url);
        }
    }

    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            return Engine.Resources.TryGetValue(path, out Object asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }
}
