// Stand-in for tolua (LuaInterface): a Lua function called from C#. Calls are protected (pcall with a
// traceback); a Lua error is logged through Debugger.LogError and the call returns normally.
using System;
using KeraLua;

namespace LuaInterface
{
    public class LuaFunction : LuaBaseRef
    {
        int oldTop, argCount, retPos;

        internal LuaFunction(int reference, LuaState state) : base(reference, state) { }

        // Pushes the traceback handler and the function; returns the stack top before them.
        int PushCall()
        {
            Lua l = luaState.lua;
            int top = l.GetTop();
            l.RawGetInteger(LuaRegistry.Index, luaState.tracebackRef);
            PushRef(l);
            return top;
        }

        public void BeginPCall()
        {
            oldTop = PushCall();
            argCount = 0;
        }

        public void Push(object o)
        {
            ToLua.Push(luaState.lua, o);
            argCount++;
        }

        public void PCall()
        {
            Lua l = luaState.lua;
            retPos = oldTop + 2;
            if (l.PCall(argCount, -1, oldTop + 1) != LuaStatus.OK)
            {
                Debugger.LogError(l.ToString(-1, false));
                l.SetTop(oldTop + 1);
            }
        }

        // The next return value of the last PCall as T (T's default when missing or of another type).
        public T CheckValue<T>()
        {
            Lua l = luaState.lua;
            if (retPos > l.GetTop()) return default;
            return (T)ToLua.ToType(l, retPos++, typeof(T));
        }

        public void EndPCall()
        {
            luaState.lua.SetTop(oldTop);
        }

        public void Call() { Invoke(null, Array.Empty<object>()); }
        public void Call<T1>(T1 arg1) { Invoke(null, new object[] { arg1 }); }
        public void Call<T1, T2>(T1 arg1, T2 arg2) { Invoke(null, new object[] { arg1, arg2 }); }

        // Calls the function with (self, args...); its results are dropped.
        internal void Invoke(LuaTable self, object[] args)
        {
            int top = PushCall();
            Lua l = luaState.lua;
            self?.PushRef(l);
            foreach (object a in args) ToLua.Push(l, a);
            if (l.PCall(args.Length + (self != null ? 1 : 0), 0, top + 1) != LuaStatus.OK)
                Debugger.LogError(l.ToString(-1, false));
            l.SetTop(top);
        }
    }
}
