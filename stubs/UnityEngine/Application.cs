// Stands in for the Unity engine: the running player (folders, log event, quit, URLs).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            if (logMessageReceived != null) logMessageReceived(condition, stackTrace, type);
        }

        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;

        // The host's program name (its assembly's product, else its name).
        public static string productName
        {
            get
            {
                Assembly entry = Assembly.GetEntryAssembly() ?? typeof(Application).Assembly;
                var product = entry.GetCustomAttribute<AssemblyProductAttribute>();
                return product != null ? product.Product : entry.GetName().Name;
            }
        }

        public static string unityVersion { get { return typeof(Application).Assembly.GetName().Version.ToString(); } }

        // Folders under EngineLoop.DataFolder, made on first use.
        public static string persistentDataPath { get { return Folder("persistent"); } }
        public static string temporaryCachePath { get { return Folder("cache"); } }
        public static string streamingAssetsPath { get { return Folder("StreamingAssets"); } }
        // The folder that holds the Resources folder (EngineResources.Folder).
        public static string dataPath { get { return Path.GetDirectoryName(Path.GetFullPath(EngineResources.Folder)); } }

        static string Folder(string name)
        {
            string path = Path.Combine(EngineLoop.DataFolder, name);
            Directory.CreateDirectory(path);
            return path;
        }

        public static bool CanStreamedLevelBeLoaded(string levelName) { return EngineScenes.Find(levelName) >= 0; }

        // There is no browser: the URL is logged.
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        // Sends OnApplicationQuit, saves PlayerPrefs and tells the host to stop (EngineLoop.quitRequested).
        public static void Quit()
        {
            if (EngineLoop.quitRequested) return;
            EngineLoop.quitRequested = true;
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>().ToList()) b.Message("OnApplicationQuit");
            PlayerPrefs.Save();
        }
    }
}
