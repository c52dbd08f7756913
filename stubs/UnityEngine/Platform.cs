// Stand-in for the Unity engine's platform services (PlayerPrefs, Resources, TextAsset,
// Application, Screen, Debug and the attributes the scripts carry). PlayerPrefs are kept in a plain
// file, a key and its value a line, tab between, under Application.persistentDataPath, which the
// setting GAME_DATA_PATH can point elsewhere. Resources are read from Assets/Resources under the
// working directory, as in the editor: a .prefab file loads as an empty GameObject, any other file
// with an extension as a TextAsset, and one without is not imported. The system language follows LANG.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> data;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        private static Dictionary<string, string> Data
        {
            get
            {
                if (data == null)
                {
                    data = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) data[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                }
                return data;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) =>
            Data.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;

        public static void SetInt(string key, int value) => Data[key] = value.ToString(CultureInfo.InvariantCulture);

        public static string GetString(string key, string defaultValue = "") =>
            Data.TryGetValue(key, out string v) ? v : defaultValue;

        public static void SetString(string key, string value) => Data[key] = value;

        public static bool HasKey(string key) => Data.ContainsKey(key);

        public static void DeleteKey(string key) => Data.Remove(key);

        public static void Save()
        {
            File.WriteAllLines(FilePath, Data.Select(p => p.Key + "\t" + p.Value));
        }

        internal static void Reload() => data = null;
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            string full = Path.Combine(Directory.GetCurrentDirectory(), "Assets", "Resources", path);
            string dir = Path.GetDirectoryName(full);
            string file = Directory.Exists(dir)
                ? Directory.GetFiles(dir).FirstOrDefault(f => Path.HasExtension(f) && Path.ChangeExtension(f, null) == full)
                : null;
            if (file == null) return null;
            if (file.EndsWith(".prefab")) return new GameObject(Path.GetFileName(path), false);
            return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
        }
    }

    public enum SystemLanguage
    {
        English = 10,
        Russian = 30,
    }

    public static class Application
    {
        private static string dataPath =
            Environment.GetEnvironmentVariable("GAME_DATA_PATH") ??
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "truck-puzzle");

        /// <summary>As in Unity, the folder exists.</summary>
        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(dataPath).FullName;
            set => dataPath = value;
        }

        public static SystemLanguage systemLanguage =>
            (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.English;

        /// <summary>No browser here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);

        public static void LogException(Exception e) => Console.Error.WriteLine(e);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}
