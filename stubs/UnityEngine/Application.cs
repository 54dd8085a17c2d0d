// Stand-in for the Unity engine (not here): facts about the running player. It runs as a
// desktop player. dataPath is the project's Assets folder: the nearest one above the program's
// folder. Its saved data lives under persistentDataPath (the GAMECLIENT_DATA environment
// variable, or a folder in the user's local application data).
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor,
        WindowsEditor,
        LinuxPlayer,
        IPhonePlayer,
        Android,
        WindowsPlayer,
        OSXPlayer,
        WSAPlayerX86,
        WSAPlayerX64,
        WSAPlayerARM,
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    public static class Application
    {
        private static string s_DataPath;

        /// <summary>
        /// The scripts run in the player, never in the editor.
        /// </summary>
        public static bool isPlaying
        {
            get
            {
                return true;
            }
        }

        public static string dataPath
        {
            get
            {
                if (s_DataPath == null)
                {
                    DirectoryInfo directory = new DirectoryInfo(AppContext.BaseDirectory);
                    while (directory != null && !Directory.Exists(Path.Combine(directory.FullName, "Assets")))
                    {
                        directory = directory.Parent;
                    }

                    s_DataPath = Path.Combine(directory == null ? Directory.GetCurrentDirectory() : directory.FullName, "Assets");
                }

                return s_DataPath;
            }
        }

        public static string streamingAssetsPath
        {
            get
            {
                return Path.Combine(dataPath, "StreamingAssets");
            }
        }

        public static RuntimePlatform platform
        {
            get
            {
                return RuntimePlatform.LinuxPlayer;
            }
        }

        /// <summary>
        /// Opens the address in the device's browser; there is none, so it is logged.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("[Application] OpenURL " + url);
        }

        public static void Quit()
        {
            Engine.QuitRequested = true;
        }

        public static string version
        {
            get
            {
                return "1.0.0";
            }
        }

        /// <summary>
        /// The language the device is set to.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                return SystemLanguage.English;
            }
        }

        public static NetworkReachability internetReachability
        {
            get
            {
                return NetworkReachability.ReachableViaLocalAreaNetwork;
            }
        }

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAMECLIENT_DATA");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GameClient");
                }

                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
