// Stand-in for Unity (UnityEngine), not the real thing: the device's storage, camera and sound.
// Sounds and URLs are written to the console, so that a run shows what would be heard or opened.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        static string path;

        /// <summary>PERSISTENT_DATA_PATH, else "persistent" in the current directory; created on first use.</summary>
        public static string persistentDataPath
        {
            get
            {
                path ??= Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Environment.CurrentDirectory, "persistent");
                Directory.CreateDirectory(path);
                return path;
            }
            set => path = value;
        }

        public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);
    }

    /// <summary>Kept in a file in Application.persistentDataPath, saved on each set.</summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                var current = Path.Combine(Application.persistentDataPath, "playerprefs.json");
                if (current != file)
                {
                    file = current;
                    values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllText(file, JsonSerializer.Serialize(values));
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value.ToString());
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => Set(key, value);
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
    }

    public class Material : Object
    {
        public Color color;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip clip)
        {
            if (!mute)
                Console.WriteLine("sound: " + clip?.name);
        }
    }
}
