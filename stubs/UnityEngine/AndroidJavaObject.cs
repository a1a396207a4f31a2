// Stand-in for UnityEngine (Unity engine): Java bridge. There is no Java VM: every call is logged through
// Debug.Log and returns default(T).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        protected void LogCall(string kind, string methodName, object[] args)
        {
            Debug.Log(string.Format("[AndroidJava] {0} {1}.{2}({3})", kind, className, methodName,
                args == null ? "" : string.Join(", ", Array.ConvertAll(args, a => a == null ? "null" : a.ToString()))));
        }

        public void CallStatic(string methodName, params object[] args) => LogCall("CallStatic", methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) { LogCall("CallStatic", methodName, args); return default(T); }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
