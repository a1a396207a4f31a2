// Stand-in for tolua (LuaInterface): tolua's logger, forwarding to UnityEngine.Debug.
using System;

namespace LuaInterface
{
    public static class Debugger
    {
        /// <summary>
        /// Unlike tolua's Debugger, this stub has no useLog switch, so nothing is dropped.
        /// </summary>
        public static void Log(object message) { UnityEngine.Debug.Log(message); }
        public static void LogWarning(object message) { UnityEngine.Debug.LogWarning(message); }
        public static void LogError(object message) { UnityEngine.Debug.LogError(message); }
        public static void LogException(Exception e) { UnityEngine.Debug.LogException(e); }
    }
}
