// Stand-in for UnityEngine (Unity engine): Java bridge. There is no Java VM: every call is logged through
// Debug.Log and returns default(T).
using System;

namespace UnityEngine
{
    public class AndroidJavaClass
    {
        readonly string className;

        public AndroidJavaClass(string className) { this.className = className; }

        void LogCall(string methodName, object[] args)
        {
            Debug.Log(string.Format("[AndroidJava] CallStatic {0}.{1}({2})", className, methodName,
                string.Join(", ", Array.ConvertAll(args, a => a == null ? "null" : a.ToString()))));
        }

        public void CallStatic(string methodName, params object[] args) => LogCall(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) { LogCall(methodName, args); return default(T); }
    }
}
