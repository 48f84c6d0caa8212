// Stand-in for Unity's runtime services: Time, Input/KeyCode, Debug, Application paths, Screen and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Set by EngineLoop.Step.</summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        None = 0, Return = 13, Escape = 27, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    }

    /// <summary>Keys are held through EngineLoop.HoldKey.</summary>
    public static class Input
    {
        /// <summary>True only in the frame the key goes down, not while it stays held.</summary>
        public static bool GetKeyDown(KeyCode key) => EngineLoop.IsKeyHeld(key) && !EngineLoop.WasKeyHeld(key);
    }

    /// <summary>Prints to the console; warnings and errors carry a prefix.</summary>
    public static class Debug
    {
        public static bool isDebugBuild { get; set; }

        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine("[warning] " + message);

        public static void LogError(object message) => Console.WriteLine("[error] " + message);
    }

    /// <summary>Both folders are created when first asked for.</summary>
    public static class Application
    {
        private static string dataPath = Path.Combine(Path.GetTempPath(), "UnityStandIn", "persistent");

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set => dataPath = value;
        }

        /// <summary>persistentDataPath + "/tmp".</summary>
        public static string temporaryCachePath
        {
            get
            {
                string path = persistentDataPath + "/tmp";
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    /// <summary>
    /// Kept in memory and written by Save (and EngineLoop.Quit) to "PlayerPrefs.txt" in persistentDataPath, a JSON object
    /// whose values carry their kind: {"coins": "i:5", "name": "s:Ann"}.
    /// Reloaded from the file whenever persistentDataPath has changed.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values = new Dictionary<string, string>();
        private static string loadedFrom;

        private static Dictionary<string, string> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                if (file != loadedFrom)
                {
                    loadedFrom = file;
                    values = File.Exists(file)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return TryGet(key, 'i', out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value) => Values[key] = "i:" + value.ToString(CultureInfo.InvariantCulture);

        public static string GetString(string key, string defaultValue = "") => TryGet(key, 's', out string value) ? value : defaultValue;

        public static void SetString(string key, string value) => Values[key] = "s:" + value;

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void Save()
        {
            Dictionary<string, string> current = Values;
            File.WriteAllText(loadedFrom, JsonSerializer.Serialize(current, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        }

        private static bool TryGet(string key, char kind, out string value)
        {
            value = null;
            if (!Values.TryGetValue(key, out string stored) || stored.Length < 2 || stored[0] != kind)
            {
                return false;
            }
            value = stored.Substring(2);
            return true;
        }
    }
}
