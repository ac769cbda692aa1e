// Stand-in for the Unity engine: Application. A desktop Linux player, not the editor, always playing.
// persistentDataPath is the folder named by the CARDGAME_HOME environment variable, else
// ~/.local/share/cardgame; dataPath is its "Data" folder. OpenURL only logs the address (nothing is opened).
// Quit raises quitting and sets HasQuit for the start program to end its frame loop.
// internetReachability answers ReachableViaLocalAreaNetwork: the game's server runs in-process.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        #region Fields
        private static int s_targetFrameRate = -1;
        private static bool s_bRunInBackground;
        private static NetworkReachability s_internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        #endregion

        #region Events
        /// <summary>Every message written through Debug.</summary>
        public static event LogCallback logMessageReceived;

        /// <summary>Raised once by Quit.</summary>
        public static event Action quitting;
        #endregion

        #region Player
        public static bool isEditor
        {
            get { return false; }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static int targetFrameRate
        {
            get { return s_targetFrameRate; }
            set { s_targetFrameRate = value; }
        }

        public static bool runInBackground
        {
            get { return s_bRunInBackground; }
            set { s_bRunInBackground = value; }
        }

        /// <summary>Reachable by default; the start program or a test may set it to NotReachable.</summary>
        public static NetworkReachability internetReachability
        {
            get { return s_internetReachability; }
            set { s_internetReachability = value; }
        }

        /// <summary>True once Quit has been called.</summary>
        public static bool HasQuit { get; private set; }
        #endregion

        #region Paths
        /// <summary>The folder that holds the player's saved files (PlayerPrefs, caches).</summary>
        public static string persistentDataPath
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("CARDGAME_HOME");
                if (string.IsNullOrEmpty(root))
                {
                    root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "cardgame");
                }
                Directory.CreateDirectory(root);
                return root.Replace('\\', '/');
            }
        }

        /// <summary>The game's own data folder (its StreamingAssets live inside it).</summary>
        public static string dataPath
        {
            get { return persistentDataPath + "/Data"; }
        }
        #endregion

        #region Actions
        public static void OpenURL(string url)
        {
            Console.Out.WriteLine("[Application] OpenURL (not opened): " + url);
        }

        public static void Quit()
        {
            if (HasQuit)
            {
                return;
            }
            HasQuit = true;
            Console.Out.WriteLine("[Application] Quit");
            Action handler = quitting;
            if (handler != null)
            {
                handler();
            }
        }

        internal static void RaiseLogMessage(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null)
            {
                handler(condition, stackTrace, type);
            }
        }
        #endregion
    }
}
