// Stand-in for tolua (LuaInterface): a Lua function called from C#. Calls are protected (pcall with a
// traceback); a Lua error is logged through Debugger.LogError and the call returns normally.
using System;
using KeraLua;

namespace LuaInterface
{
    public class LuaFunction : LuaBaseRef
    {
        int oldTop = -1, argCount, retPos;

        internal LuaFunction(int reference, LuaState state) : base(reference, state) { }

        // Pushes the traceback handler and the function; top is the stack top before them (-1, with a warning, when the state is gone).
        bool PushCall(out int top)
        {
            top = -1;
            if (!IsAlive) { Debugger.LogWarning("Lua function called after its LuaState was disposed"); return false; }
            Lua l = luaState.lua;
            top = l.GetTop();
            l.RawGetInteger(LuaRegistry.Index, luaState.tracebackRef);
            PushRef(l);
            return true;
        }

        public void BeginPCall()
        {
            PushCall(out oldTop);
            argCount = 0;
        }

        public void Push(object o)
        {
            if (oldTop < 0) return;
            ToLua.Push(luaState.lua, o);
            argCount++;
        }

        public void PCall()
        {
            if (oldTop < 0) return;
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
            if (oldTop < 0 || retPos > l.GetTop()) return default;
            return (T)ToLua.ToType(l, retPos++, typeof(T));
        }

        public void EndPCall()
        {
            if (oldTop >= 0 && luaState.lua != null) luaState.lua.SetTop(oldTop);
            oldTop = -1;
        }

        public void Call() { Invoke(null, Array.Empty<object>(), typeof(void)); }
        public void Call<T1>(T1 arg1) { Invoke(null, new object[] { arg1 }, typeof(void)); }
        public void Call<T1, T2>(T1 arg1, T2 arg2) { Invoke(null, new object[] { arg1, arg2 }, typeof(void)); }

        // Calls the function with (self, args...) and returns its first result as ret (null for void).
        internal object Invoke(LuaTable self, object[] args, Type ret)
        {
            if (!PushCall(out int top)) return ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
            Lua l = luaState.lua;
            if (self != null) ToLua.Push(l, self);
            foreach (object a in args) ToLua.Push(l, a);
            object r = null;
            bool hasRet = ret != typeof(void);
            if (l.PCall(args.Length + (self != null ? 1 : 0), hasRet ? 1 : 0, top + 1) != LuaStatus.OK)
                Debugger.LogError(l.ToString(-1, false));
            else if (hasRet)
                r = ToLua.ToType(l, -1, ret);
            l.SetTop(top);
            if (r == null && hasRet && ret.IsValueType) r = Activator.CreateInstance(ret);
            return r;
        }
    }
}
