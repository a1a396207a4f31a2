// Stand-in for UnityEngine (Unity engine): log to the console and raise Application.logMessageReceived.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public static class Debug
    {
        public static Logger unityLogger { get; } = new Logger();

        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogException(Exception exception)
        {
            Raise(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
        }

        /// <summary>
        /// This stub draws nothing; Unity shows the line in the Scene view for the given duration.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }

        internal static void Write(LogType type, object message)
        {
            string text = message?.ToString() ?? "Null";
            // Plain logs get an empty stack trace here, while Unity by default passes a stack
            // trace for Log too.
            string stack = type == LogType.Log ? "" : new StackTrace(2, false).ToString();
            Raise(type, text, stack);
        }

        [ThreadStatic] static bool raising;

        static void Raise(LogType type, string condition, string stackTrace)
        {
            if (!unityLogger.logEnabled) return;
            string prefix = type == LogType.Log ? "" : "[" + type + "] ";
            Console.WriteLine(prefix + condition + (type == LogType.Exception ? "\n" + stackTrace : ""));
            if (raising) return;
            raising = true;
            try { Application.RaiseLog(condition, stackTrace, type); }
            catch (Exception e) { Console.WriteLine("[Exception] in logMessageReceived: " + e); }
            finally { raising = false; }
        }
    }
}
