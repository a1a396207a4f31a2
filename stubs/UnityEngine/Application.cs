// Stand-in for UnityEngine (Unity engine): paths set by the host, log event, Quit/OpenURL recorded for the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        public static string dataPath { get; set; } = "";
        public static string streamingAssetsPath { get; set; } = "";
        public static string persistentDataPath { get; set; } = "";
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>True once Quit was called (the host decides what to do).</summary>
        public static bool quitRequested { get; private set; }
        /// <summary>Every URL passed to OpenURL, in order.</summary>
        public static readonly List<string> openedURLs = new List<string>();

        public static void Quit() => quitRequested = true;
        public static void OpenURL(string url) => openedURLs.Add(url);

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }

        internal static void Reset()
        {
            logMessageReceived = null;
            quitRequested = false;
            openedURLs.Clear();
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }
}
