// Stand-in for UnityEngine's static services (Time, Screen, Application, PlayerPrefs, Debug, Input),
// its enums and its attributes. The engine stand-in (Engine.cs) sets the values a device would give.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = 0;
            timeScale = 1f;
            frameCount = 0;
        }

        internal static void Advance(float frame)
        {
            frameCount++;
            deltaTime = frame * timeScale;
            time += deltaTime;
            unscaledTime += frame;
        }
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
    }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
        public static ScreenOrientation orientation { get; set; }
    }

    public enum SystemLanguage
    {
        English = 10,
        Japanese = 22,
    }

    public enum RuntimePlatform
    {
        LinuxPlayer = 13,
        IPhonePlayer = 8,
        Android = 11,
    }

    public static class Application
    {
        public static SystemLanguage systemLanguage { get; internal set; } = SystemLanguage.English;
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// Defaults to the working directory, whereas Unity gives a fixed per-application folder on
        /// the device.
        /// </summary>
        public static string persistentDataPath { get; internal set; } = ".";
        public static int targetFrameRate { get; set; }
    }

    /// <summary>Kept in PlayerPrefs.json under the data folder: read at start, written on Save.</summary>
    public static class PlayerPrefs
    {
        private sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store store = new Store();
        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        internal static void Load()
        {
            store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
        }

        /// <summary>
        /// Written only when Save is called, whereas Unity also saves PlayerPrefs when the
        /// application quits.
        /// </summary>
        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(store));

        public static bool HasKey(string key) => store.ints.ContainsKey(key) || store.floats.ContainsKey(key) || store.strings.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            store.ints.Remove(key);
            store.floats.Remove(key);
            store.strings.Remove(key);
        }

        public static void SetInt(string key, int value)
        {
            DeleteKey(key);
            store.ints[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0) => store.ints.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetString(string key, string value)
        {
            DeleteKey(key);
            store.strings[key] = value;
        }

        public static string GetString(string key, string defaultValue = "") => store.strings.TryGetValue(key, out var v) ? v : defaultValue;
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    public static class Debug
    {
        private sealed class Logger : ILogger
        {
            public bool logEnabled { get; set; } = true;
        }

        public static ILogger unityLogger { get; } = new Logger();

        public static void Log(object message)
        {
            if (unityLogger.logEnabled) Console.WriteLine(message);
        }

        /// <summary>
        /// Goes to standard output exactly like Log with no warning marking, unlike Unity, which
        /// logs it as a warning.
        /// </summary>
        public static void LogWarning(object message) => Log(message);

        public static void LogError(object message)
        {
            if (unityLogger.logEnabled) Console.Error.WriteLine(message);
        }

        /// <summary>
        /// Draws nothing, whereas Unity draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static int touchCount => Engine.touches.Count;
        public static Touch GetTouch(int index) => Engine.touches[index];
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    public abstract class PropertyAttribute : Attribute
    {
        public int order { get; set; }
    }

    public sealed class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}

namespace UnityEngine.Assertions
{
    /// <summary>Only the namespace is used.</summary>
    public static class Assert
    {
    }
}
