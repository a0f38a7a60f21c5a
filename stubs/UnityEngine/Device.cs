// Stand-in for the game engine's device and data access: input and screen flags, the device's
// network, PlayerPrefs kept in a file, and data files loaded from the Resources folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public static class Input
    {
        public static bool multiTouchEnabled = true;
    }

    public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Screen
    {
        public static bool autorotateToLandscapeRight = true;
        public static bool autorotateToLandscapeLeft = true;
        public static bool autorotateToPortrait = true;
        public static bool autorotateToPortraitUpsideDown = true;
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
        public static int height = 1920;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// The device's network; set it to NotReachable to take the network away.
        /// </summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// Where saved data lives: IDLEFISHING_DATA, else the user's local application data.
        /// </summary>
        public static string persistentDataPath = Environment.GetEnvironmentVariable("IDLEFISHING_DATA")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "IdleFishing");
    }

    /// <summary>
    /// Kept in playerprefs.json under Application.persistentDataPath, written on each change.
    /// </summary>
    public static class PlayerPrefs
    {
        private static string s_file;
        private static Dictionary<string, string> s_values;

        private static Dictionary<string, string> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "playerprefs.json");
                if (file != s_file)
                {
                    s_file = file;
                    s_values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
                }
                return s_values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return int.Parse(GetString(key, defaultValue.ToString())); }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out string value) ? value : defaultValue; }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(s_file, JsonSerializer.Serialize(s_values));
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    /// <summary>
    /// Data files are JSON under Resources/ beside the program. An asset file holds one object, or
    /// an array of objects each naming its script class in "m_Script".
    /// </summary>
    public static class Resources
    {
        private static string PathOf(string path) { return Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json"); }

        public static T Load<T>(string path) where T : Object
        {
            string file = PathOf(path);
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } as T : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var assets = new List<T>();
            foreach (JsonNode node in JsonNode.Parse(File.ReadAllText(PathOf(path))).AsArray())
            {
                Type type = typeof(T).Assembly.GetType((string)node["m_Script"]);
                assets.Add((T)node.Deserialize(type, JsonUtility.s_options));
            }
            return assets.ToArray();
        }
    }

    /// <summary>
    /// Public fields by name; enums may be written by name.
    /// </summary>
    public static class JsonUtility
    {
        internal static readonly JsonSerializerOptions s_options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, s_options); }
    }
}
