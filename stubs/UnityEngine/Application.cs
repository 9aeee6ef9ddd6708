// Stand-in for UnityEngine.Application and PlayerPrefs (the Unity engine can't be had here). dataPath is the
// repo's src/ folder (src/Resources, src/StreamingAssets) unless GAME_DATA_PATH or the setter says otherwise;
// persistentDataPath comes from GAME_PERSISTENT_PATH or the setter; platform from GAME_PLATFORM or the setter
// (default WindowsPlayer). PlayerPrefs live in PlayerPrefs.json under persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, WebGLPlayer = 17 }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum SystemLanguage { Chinese = 6, English = 10, Japanese = 22, Indonesian = 26, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public static class Application
    {
        static string s_data, s_persistent;
        static RuntimePlatform? s_platform;
        static bool s_cancel;

        public static string dataPath
        {
            get => s_data ??= Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? FindSrc();
            set => s_data = value;
        }
        public static string persistentDataPath
        {
            get
            {
                s_persistent ??= Environment.GetEnvironmentVariable("GAME_PERSISTENT_PATH")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GamePlayer");
                Directory.CreateDirectory(s_persistent);
                return s_persistent;
            }
            set => s_persistent = value;
        }
        public static string streamingAssetsPath => dataPath + "/StreamingAssets";
        public static RuntimePlatform platform
        {
            get => s_platform ??= Enum.TryParse(Environment.GetEnvironmentVariable("GAME_PLATFORM"), out RuntimePlatform p) ? p : RuntimePlatform.WindowsPlayer;
            set => s_platform = value;
        }
        /// <summary>
        /// Always false here, even when platform is set to an editor value, whereas Unity gives
        /// true while running inside the Editor.
        /// </summary>
        public static bool isEditor => false;
        /// <summary>
        /// Both are plain settings here, defaulting to LAN reachability and English; Unity offers
        /// no setter and reports the device's actual network state and language.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static int targetFrameRate { get; set; } = -1;

        static string FindSrc()
        {
            for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "src", "Game.csproj"))) return Path.Combine(d.FullName, "src");
            return AppContext.BaseDirectory;
        }

        // Sends OnApplicationQuit to every script; unless one calls CancelQuit, EngineLoop.QuitRequested turns true.
        public static void Quit()
        {
            s_cancel = false;
            EngineLoop.Quit(() => !s_cancel);
        }
        public static void CancelQuit() => s_cancel = true;
        /// <summary>
        /// Here the URL is only written to standard error; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Console.Error.WriteLine("OpenURL: " + url);
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_prefs;
        static string File_ => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, object> Prefs => s_prefs ??= File.Exists(File_)
            ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(File_), new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }) : new Dictionary<string, object>();

        internal static void Reset() => s_prefs = null;
        /// <summary>
        /// Every Set, DeleteKey and DeleteAll rewrites PlayerPrefs.json at once, whereas Unity
        /// keeps changes in memory until Save or quit.
        /// </summary>
        static void Set(string key, object v) { Prefs[key] = v; Save(); }
        public static void Save() => File.WriteAllText(File_, JsonConvert.SerializeObject(Prefs));

        public static void SetInt(string key, int value) => Set(key, (long)value);
        public static void SetFloat(string key, float value) => Set(key, (double)value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) && v is long l ? (int)l : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Prefs.TryGetValue(key, out var v) && v is double d ? (float)d : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteKey(string key) { Prefs.Remove(key); Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
    }
}
