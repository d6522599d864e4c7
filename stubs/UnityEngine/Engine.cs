// Stands in for the Unity engine's services (Time, Screen, Application, Resources, PlayerPrefs,
// Sprite, AudioSource, ParticleSystem), and holds, in Host, what the Unity player keeps for the
// program that runs the scene (the example): only what the game's scripts and the example call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Not a Unity API: the scene and the level request, kept for the host that runs frames.</summary>
    public static class Host
    {
        /// <summary>The scene's root objects, in the order they came in.</summary>
        public static readonly List<GameObject> roots = new List<GameObject>();

        /// <summary>The level Application.LoadLevel asked for, loaded by the host after the frame; -1 for none.</summary>
        public static int levelToLoad = -1;

        /// <summary>The scene's active objects, each root's tree depth first.</summary>
        public static IEnumerable<GameObject> ActiveObjects()
        {
            return roots.ToArray().SelectMany(root => root.GetComponentsInChildren<Transform>()).Select(t => t.gameObject).Where(o => o.activeInHierarchy);
        }
    }

    /// <summary>Set by the host at the start of each frame.</summary>
    public static class Time
    {
        public static float time { get; set; }
        public static float deltaTime { get; set; }
    }

    public static class Screen
    {
        public static int height { get; set; } = 1920;
    }

    public static class Application
    {
        public static void LoadLevel(int level)
        {
            Host.levelToLoad = level;
        }

        /// <summary>No web page hosts the game here, so the script is printed.</summary>
        public static void ExternalEval(string script)
        {
            Console.WriteLine("ExternalEval: " + script);
        }
    }

    public class Sprite : Object
    {
    }

    public static class Resources
    {
        /// <summary>A file of that name, any extension, under the Resources folder beside the program, else null.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Path.GetFileName(path);
            if (file == string.Empty || !Directory.Exists(folder) || Directory.GetFiles(folder, file + ".*").Length == 0) {
                return null;
            }
            return new T { name = file };
        }
    }

    /// <summary>Kept in memory and written by Save to a plain text file, one key a line.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private static string file;

        /// <summary>Not a Unity API: the host names the file and the saved keys are read from it.</summary>
        public static void Load(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) {
                return;
            }
            foreach (string line in File.ReadAllLines(path)) {
                string[] parts = line.Split('\t', 3);
                values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[1] == "float" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : parts[2];
            }
        }

        public static void Save()
        {
            File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + (pair.Value is int ? "int" : pair.Value is float ? "float" : "string") + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture)));
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public class AudioSource : Component
    {
        public bool loop;

        /// <summary>Stands in for the clip's length: a sound that does not loop ends after it.</summary>
        public float length = 1f;
        private float? started;

        public bool isPlaying => started != null && (loop || Time.time < started + length);

        public void Play()
        {
            started = Time.time;
        }

        public void Stop()
        {
            started = null;
        }
    }

    /// <summary>Nothing is rendered, so playing shows nothing.</summary>
    public class ParticleSystem : Component
    {
        public void Play()
        {
        }
    }
}
