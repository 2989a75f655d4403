// Stand-in for the Unity engine's UnityEngine.Application: the player's paths (streaming assets of the repository, a persistent folder of the host), platform, level loading, Quit, the log callback, OpenURL (the address kept, no browser).
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        static string streamingAssets, persistentData;

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        // 001_ZentaRix/StreamingAssets of the repository, looked for above the working directory and the assembly;
        // UNITY_STREAMING_ASSETS moves it.
        public static string streamingAssetsPath
        {
            get
            {
                if (streamingAssets == null)
                {
                    string env = Environment.GetEnvironmentVariable("UNITY_STREAMING_ASSETS");
                    streamingAssets = !string.IsNullOrEmpty(env) ? Path.GetFullPath(env) : FindInRepository(Path.Combine("001_ZentaRix", "StreamingAssets"));
                }
                return streamingAssets;
            }
        }

        // The game's folder in the repository (the parent of StreamingAssets).
        public static string dataPath { get { return Path.GetDirectoryName(streamingAssetsPath.TrimEnd('/', '\\')).Replace('\\', '/'); } }

        // A folder of the host's: UNITY_PERSISTENT_DATA_PATH, else one under the temp dir.
        public static string persistentDataPath
        {
            get
            {
                if (persistentData == null)
                {
                    string env = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                    persistentData = !string.IsNullOrEmpty(env) ? Path.GetFullPath(env) : Path.Combine(Path.GetTempPath(), "ZentaRix", "persistent");
                    Directory.CreateDirectory(persistentData);
                }
                return persistentData.Replace('\\', '/');
            }
        }

        internal static string FindInRepository(string relative)
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory, Path.GetDirectoryName(typeof(Application).Assembly.Location) })
            {
                if (string.IsNullOrEmpty(start)) continue;
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    string candidate = Path.Combine(d.FullName, relative);
                    if (Directory.Exists(candidate)) return candidate.Replace('\\', '/');
                }
            }
            return Path.Combine(Directory.GetCurrentDirectory(), relative).Replace('\\', '/');
        }

        public static void Quit() { Engine.RequestQuit(); }

        // Every line logged through Debug, as it is logged.
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        internal static void CallLogCallback(string text, LogType type)
        {
            LogCallback callback = logMessageReceived;
            if (callback != null) callback(text, "", type);
        }

        // The address last asked to open; no browser is started.
        public static string LastOpenedURL { get; private set; }
        public static void OpenURL(string url) { LastOpenedURL = url; Debug.Log("OpenURL: " + url); }

        // ---- Levels: there are no scene files; loading one destroys every root object not kept by DontDestroyOnLoad,
        // then the level holds what a new scene holds: its main camera, carrying the bloom effect the game's scene
        // cameras carry (the image-effects stand-in, added by its name).
        public static void LoadLevel(string name)
        {
            Engine.UnloadScene();
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            camera.AddComponent("BloomAndLensFlares");
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            AsyncOperation op = new AsyncOperation();
            op.Finish();
            return op;
        }
    }
}
