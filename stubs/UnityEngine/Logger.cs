// Stand-in for UnityEngine (Unity engine): the logger behind Debug (Debug.unityLogger); logEnabled silences it.
namespace UnityEngine
{
    public class Logger
    {
        public bool logEnabled { get; set; } = true;

        public void Log(object message) => Debug.Write(LogType.Log, message);
        public void LogWarning(string tag, object message) => Debug.Write(LogType.Warning, tag + ": " + message);
        public void LogError(string tag, object message) => Debug.Write(LogType.Error, tag + ": " + message);
    }
}
