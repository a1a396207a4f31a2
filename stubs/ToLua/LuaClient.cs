// Stand-in for tolua (LuaInterface): the MonoBehaviour that owns the Lua state. Awake builds it (loader,
// state, libraries, binder, start) and calls OnLoadFinished; OnDestroy / OnApplicationQuit dispose it.
using System;
using UnityEngine;

namespace LuaInterface
{
    public class LuaClient : MonoBehaviour
    {
        protected LuaState luaState = null;

        protected virtual LuaFileUtils InitLoader()
        {
            return new LuaResLoader();
        }

        protected virtual void Awake()
        {
            LuaFileUtils loader = InitLoader();
            luaState = new LuaState();
            OpenLibs();
            luaState.LuaSetTop(0);
            Bind();
            luaState.Start();
            OnLoadFinished();
        }

        // The standard Lua libraries are opened with the state; subclasses add theirs.
        protected virtual void OpenLibs() { }

        protected void OpenCJson()
        {
            LuaCJson.Open(luaState);
        }

        // Calls the project's generated binder, LuaBinder.Bind(LuaState), found by name.
        protected virtual void Bind()
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type binder = asm.GetType("LuaBinder");
                if (binder == null) continue;
                binder.GetMethod("Bind", new[] { typeof(LuaState) })?.Invoke(null, new object[] { luaState });
                return;
            }
            Debugger.LogWarning("LuaBinder not found: no C# classes bound to Lua");
        }

        protected virtual void OnLoadFinished() { }

        protected void OnDestroy() { CloseState(); }

        protected void OnApplicationQuit() { CloseState(); }

        void CloseState()
        {
            if (luaState == null) return;
            luaState.Dispose();
            luaState = null;
        }
    }
}
