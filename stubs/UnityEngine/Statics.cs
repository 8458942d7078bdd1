// Stand-in for the Unity engine (not the engine itself): time, input, screen, scenes, stored
// preferences, resources and the log, as the game's scripts call them. The host sets their state
// through EngineHost.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Frame time times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
        /// <summary>Scaled time since the host started.</summary>
        public static float time { get; internal set; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static Vector3 mousePosition { get { return EngineHost.pointer; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && EngineHost.pointerDown && !EngineHost.pointerWasDown; }
        public static bool GetKeyDown(KeyCode key) { return EngineHost.keys.Contains(key) && !EngineHost.keysWereDown.Contains(key); }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        public static int loadedLevel { get { return EngineHost.loadedScene; } }
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
    }

    /// <summary>Ints by key, 0 when missing, kept in memory.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Resources
    {
        /// <summary>An AudioClip named after the file Resources/path.* beside the program, else null.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            if (systemTypeInstance != typeof(AudioClip) || !Directory.Exists(dir)) return null;
            string[] files = Directory.GetFiles(dir, Path.GetFileName(path) + ".*");
            return files.Length == 0 ? null : new AudioClip { name = Path.GetFileNameWithoutExtension(files[0]) };
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Acts at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) { EngineHost.pendingScene = sceneBuildIndex; }
        public static void LoadScene(string sceneName) { LoadScene(Array.IndexOf(EngineHost.buildList, sceneName)); }
    }
}

// Namespaces the scripts import and use nothing from.
namespace UnityEngine.Advertisements { }
namespace UnityEngine.Purchasing { }
namespace UnityEngine.Events { }
namespace UnityEngine.EventSystems { }
