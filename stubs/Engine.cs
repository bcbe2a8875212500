// Stand-in for UnityEngine's engine services: time, screen, input, log, levels, prefs, physics bodies and sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, timeScale = 1, realtimeSinceStartup;
    }

    public static class Screen
    {
        /// <summary>
        /// Writable here so the host can change the size, unlike Unity, where Screen.width and
        /// Screen.height are read-only.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public enum KeyCode { U }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.key == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void LoadLevel(int level) => Host.next = level;
    }

    // Kept in memory, read from PlayerPrefs.txt in the working folder at first use and written by Save.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;
        static Dictionary<string, int> Prefs => prefs ??= File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Prefs[key] = value;
        public static void Save() => File.WriteAllLines(file, Prefs.Select(p => p.Key + "\t" + p.Value));

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Velocity is only stored here and nothing moves the body, unlike Unity, where the physics
        /// step moves the body by it.
        /// </summary>
        public Vector3 velocity;
        public bool isKinematic;
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
        public Vector3 relativeVelocity;
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Debug.Log("play " + gameObject.name);
    }

    public class Sprite : Object { }
}
