// Stand-in for the Unity engine: Application, Time, Screen, Debug, PlayerPrefs, Resources and assets.
// Paths come from the settings GAME_SAVE_DIR (persistent data) and the project's data/ folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer, LinuxPlayer }
    public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        static string s_DataRoot;
        // 工程的 data/ 目录：GAME_DATA_DIR 或从程序目录向上查找
        internal static string DataRoot
        {
            get
            {
                if (s_DataRoot != null) return s_DataRoot;
                var env = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (!string.IsNullOrEmpty(env)) return s_DataRoot = Path.GetFullPath(env);
                for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
                    if (Directory.Exists(Path.Combine(dir.FullName, "data", "Resources")))
                        return s_DataRoot = Path.Combine(dir.FullName, "data");
                return s_DataRoot = Path.GetFullPath("data");
            }
        }

        public static string dataPath { get { return DataRoot.Replace('\\', '/'); } }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        public static string persistentDataPath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", identifier);
                Directory.CreateDirectory(dir);
                return dir.Replace('\\', '/');
            }
        }
        public static string temporaryCachePath
        {
            get
            {
                var dir = Path.Combine(persistentDataPath, "cache");
                Directory.CreateDirectory(dir);
                return dir.Replace('\\', '/');
            }
        }
        public static string identifier { get { return "cn.word.idiom"; } }
        public static string version { get { return "1.0.0"; } }
        /// <summary>
        /// These are fixed values: the stub always reports a mobile platform and LinuxPlayer,
        /// unlike Unity, which reports the device it runs on.
        /// </summary>
        public static bool isMobilePlatform { get { return true; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static int targetFrameRate { get; set; }

        public static void OpenURL(string url)
        {
            // Only prints the address, unlike Unity, which opens it in the system's browser or
            // handler.
            Console.WriteLine("OpenURL " + url);
        }

        public static bool IsQuitRequested { get; private set; }
        /// <summary>
        /// Only raises IsQuitRequested for the caller to check, unlike Unity, which shuts the
        /// player down.
        /// </summary>
        public static void Quit() { IsQuitRequested = true; }

        internal static void Report(string message, string stack, LogType type) { logMessageReceived?.Invoke(message, stack, type); }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup { get { return time; } }
        /// <summary>
        /// time grows by the unscaled delta, so timeScale affects only deltaTime, unlike Unity,
        /// where Time.time is scaled; realtimeSinceStartup is game time here, not wall-clock time.
        /// </summary>
        internal static void Advance(float delta) { deltaTime = delta * timeScale; time += delta; }
        internal static void Reset() { time = 0; deltaTime = 0; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        /// <summary>
        /// The size is fixed at 720 by 1280, unlike Unity, which reports the actual screen.
        /// </summary>
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
    }

    public static class Debug
    {
        public static bool isDebugBuild { get { return false; } }
        static void Write(string message, LogType type)
        {
            Console.Error.WriteLine(message);
            Application.Report(message, Environment.StackTrace, type);
        }
        public static void Log(object message) { Write(message?.ToString(), LogType.Log); }
        public static void LogWarning(object message) { Write(message?.ToString(), LogType.Warning); }
        public static void LogError(object message) { Write(message?.ToString(), LogType.Error); }
        public static void LogException(Exception e) { Write(e?.ToString(), LogType.Exception); }
    }

    // PlayerPrefs 保存在 persistentDataPath 下的一个文件中
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Values;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = File.Exists(FilePath)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, object>();
                }
                return s_Values;
            }
        }

        internal static void Unload() { s_Values = null; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }
        public static void SetInt(string key, int value) { Values[key] = (long)value; }
        public static void SetFloat(string key, float value) { Values[key] = (double)value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out var v) && v is long l ? (int)l : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return Values.TryGetValue(key, out var v) && (v is double || v is long) ? Convert.ToSingle(v) : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        /// <summary>
        /// Values reach the file only through this call, unlike Unity, which also writes them when
        /// the application quits.
        /// </summary>
        public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values)); }
    }

    public class TextAsset : Object
    {
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public byte[] bytes { get; internal set; } = new byte[0];
    }
    public class Sprite : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class RenderTexture : Texture { }
    public class Material : Object { }
    public class AudioClip : Object { }
    public class ScriptableObject : Object { }

    // Resources：读取 data/Resources；没有文件的路径得到以路径命名的空白占位
    public static class Resources
    {
        static readonly Dictionary<string, Object> Cache = new Dictionary<string, Object>();

        /// <summary>
        /// Without a type this loads a GameObject, unlike Unity, which loads an asset of any type
        /// at the path.
        /// </summary>
        public static Object Load(string path) { return Load(path, typeof(GameObject)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type type)
        {
            var key = type.FullName + ":" + path;
            if (Cache.TryGetValue(key, out var cached) && cached) return cached;
            var name = Path.GetFileName(path);
            Object asset;
            var file = FindFile(path);
            if (file != null && (type == typeof(TextAsset) || type == typeof(Object)))
                asset = new TextAsset { name = name, bytes = File.ReadAllBytes(file) };
            else if (type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type))
            {
                // Unity returns null for a path with no asset; this stub makes a placeholder
                // instead.
                var go = new GameObject(name, true) { Placeholder = true };
                go.MakeAsset();
                asset = typeof(Component).IsAssignableFrom(type) ? (Object)go.GetComponent(type) : go;
            }
            else if (type == typeof(TextAsset)) return null;
            else
            {
                asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
            }
            Cache[key] = asset;
            return asset;
        }

        static string FindFile(string path)
        {
            var full = Path.Combine(Application.DataRoot, "Resources", path);
            var dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            return Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault(f => !f.EndsWith(".meta"));
        }
    }
}
