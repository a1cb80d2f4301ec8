// Stands in for the engine's process-level services: Debug (console log + Application.logMessageReceived),
// Application (platform, version, network (Wi-Fi unless a host sets it), data folders under
// HeadlessLoop.DataRoot, Quit), PlayerPrefs (kept in a
// file under persistentDataPath), Screen (a fixed-size virtual screen) and Input (no device: a host
// may tap the screen (Input.Tap), the pointer stays at the origin).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum LogType { Error = 0, Warning = 2, Log = 3, Exception = 4 }
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum NetworkReachability { ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception, exception.StackTrace); }

        static void Write(LogType type, object message, string stack = null)
        {
            string text = message is Exception e ? e.GetType().Name + ": " + e.Message : message?.ToString() ?? "Null";
            if (type == LogType.Log) Console.WriteLine(text);
            else Console.Error.WriteLine(type + ": " + text);
            if (stack == null && type != LogType.Log) stack = Environment.StackTrace;
            Application.RaiseLog(text, stack ?? "", type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string condition, string stack, LogType type)
        {
            try { logMessageReceived?.Invoke(condition, stack, type); }
            catch (Exception e) { Console.Error.WriteLine("logMessageReceived handler failed: " + e); }
        }

        public static RuntimePlatform platform { get { return HeadlessLoop.Platform; } }
        public static bool isEditor { get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.LinuxEditor; } }
        /// <summary>
        /// Unity gives false in the editor outside play mode; this stub always gives true.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// Unity gives the version set in the player settings; this stub always gives "1.0".
        /// </summary>
        public static string version { get { return "1.0"; } }
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;

        public static string dataPath { get { return Folder("Data"); } }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
        public static string persistentDataPath { get { return Folder("Persistent"); } }
        static string Folder(string name)
        {
            string path = Path.Combine(HeadlessLoop.DataRoot, name);
            Directory.CreateDirectory(path);
            return path.Replace('\\', '/');
        }

        // The player would exit: behaviours get OnApplicationQuit and the frame loop stops running.
        public static void Quit()
        {
            // Unity ignores Quit in the editor, but here it runs even when platform is one of the
            // editor values.
            if (HeadlessLoop.QuitRequested) return;
            HeadlessLoop.QuitRequested = true;
            HeadlessLoop.Broadcast(MonoBehaviour.Msg.OnApplicationQuit);
        }
    }

    // Saved as JSON in persistentDataPath/PlayerPrefs.json after every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                    prefs = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                return prefs;
            }
        }
        static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs)); }

        // Values are kept with a type mark ("i:" or "s:"): reading a key as the other type gives the default.
        public static void SetInt(string key, int value) { Prefs[key] = "i:" + value; Save(); }
        public static void SetString(string key, string value) { Prefs[key] = "s:" + value; Save(); }
        public static int GetInt(string key, int defaultValue)
        {
            return Prefs.TryGetValue(key, out string v) && v.StartsWith("i:") ? int.Parse(v.Substring(2)) : defaultValue;
        }
        public static string GetString(string key, string defaultValue)
        {
            return Prefs.TryGetValue(key, out string v) && v.StartsWith("s:") ? v.Substring(2) : defaultValue;
        }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        internal static int w = 750, h = 1334;
        public static int width { get { return w; } }
        public static int height { get { return h; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        /// <summary>
        /// Unity lists the display's supported resolutions; this stub lists only the current
        /// virtual screen size.
        /// </summary>
        public static Resolution[] resolutions { get { return new[] { new Resolution { width = w, height = h } }; } }
        /// <summary>
        /// The fullscreen argument is ignored here, while Unity applies it.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { w = width; h = height; }
    }

    public enum KeyCode { Escape = 27, C = 99, G = 103, Q = 113, RightArrow = 275, LeftArrow = 276 }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        /// <summary>
        /// Unity reads the real keyboard; here every key query gives false.
        /// </summary>
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        // A tap on the screen (a host's, as a player's finger): the button goes down on the next frame and
        // up on the one after.
        static int tapFrame = -10;
        public static void Tap() { tapFrame = HeadlessLoop.FrameCount + 1; }
        /// <summary>
        /// Unity's GetMouseButton stays true for as long as the button is held; here it is true
        /// only on the tap frame, the same as GetMouseButtonDown.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && HeadlessLoop.FrameCount == tapFrame; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && HeadlessLoop.FrameCount == tapFrame; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && HeadlessLoop.FrameCount == tapFrame + 1; }
    }
}
