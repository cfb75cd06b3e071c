// Stand-in for UnityEngine.Application (Unity engine): paths, platform (Android), version, OpenURL (logged), Quit (raises quitting).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string s_PersistentDataPath;
        static string s_Root;

        /// <summary>
        /// Always Android here, whatever the host runs on; Unity reports the platform actually
        /// running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>
        /// Fixed strings here; Unity gives the version and product name set in the player settings.
        /// </summary>
        public static string version { get { return "1.0.0"; } }
        public static string productName { get { return "TaldeTec"; } }
        public static int targetFrameRate { get; set; } = -1;

        // $TALDETEC_DATA or ~/.taldetec/data (created on first use).
        public static string persistentDataPath
        {
            get
            {
                if (s_PersistentDataPath == null)
                {
                    var p = Environment.GetEnvironmentVariable("TALDETEC_DATA");
                    if (string.IsNullOrEmpty(p))
                        p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".taldetec", "data");
                    Directory.CreateDirectory(p);
                    s_PersistentDataPath = p;
                }
                return s_PersistentDataPath;
            }
        }

        // <repo>/src/Assets
        public static string dataPath { get { return Path.Combine(RepositoryRoot, "src", "Assets"); } }

        // <repo>/src/Assets/StreamingAssets
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }

        // $TALDETEC_ROOT, or the folder holding TaldeTec.slnx above the app's base directory.
        internal static string RepositoryRoot
        {
            get
            {
                if (s_Root != null) return s_Root;
                var env = Environment.GetEnvironmentVariable("TALDETEC_ROOT");
                if (!string.IsNullOrEmpty(env)) return s_Root = env;
                foreach (var start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
                    for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                        if (File.Exists(Path.Combine(d.FullName, "TaldeTec.slnx"))) return s_Root = d.FullName;
                return s_Root = Directory.GetCurrentDirectory();
            }
        }

        public static void OpenURL(string url)
        {
            // Only logged here; Unity hands the URL to the device's browser or the app that
            // handles it.
            Debug.Log("Application.OpenURL: " + url);
        }

        // Raised by Quit; the host ends the player when it comes.
        public static event Action quitting;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitting?.Invoke();
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11
    }
}
