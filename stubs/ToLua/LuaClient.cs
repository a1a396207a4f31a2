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

        protected void Awake()
        {
            InitLoader();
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
        protected void Bind()
        {
            Type.GetType("LuaBinder, Game").GetMethod("Bind").Invoke(null, new object[] { luaState });
        }

        protected virtual void OnLoadFinished() { }

        protected void OnDestroy() { luaState.Dispose(); }

        protected void OnApplicationQuit() { luaState.Dispose(); }
    }
}
