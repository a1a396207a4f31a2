// Stand-in for tolua (LuaInterface): the Lua C API calls the wraps make, handed to KeraLua (Lua 5.4).
// Errors never longjmp through C# frames: luaL_throw / toluaL_exception leave the message on the stack and
// return ERR; the dispatcher (LuaState) turns that into a marker that a Lua-side wrapper raises with error().
using System;
using KeraLua;

namespace LuaInterface
{
    public static class LuaDLL
    {
        internal const int ERR = -1;

        static Lua K(IntPtr L) { return Lua.FromIntPtr(L); }

        public static int lua_gettop(IntPtr L) { return K(L).GetTop(); }
        public static void lua_pushboolean(IntPtr L, bool value) { K(L).PushBoolean(value); }
        public static void lua_pushnumber(IntPtr L, double value) { K(L).PushNumber(value); }
        public static void lua_pushinteger(IntPtr L, long value) { K(L).PushInteger(value); }

        public static void lua_pushstring(IntPtr L, string s) { K(L).PushString(s); }

        public static double lua_tonumber(IntPtr L, int idx) { return K(L).ToNumber(idx); }

        public static double luaL_checknumber(IntPtr L, int idx)
        {
            Lua l = K(L);
            if (!l.IsNumber(idx)) throw ToLua.ArgError(l, idx, "number");
            return l.ToNumber(idx);
        }

        public static bool luaL_checkboolean(IntPtr L, int idx)
        {
            Lua l = K(L);
            if (!l.IsBoolean(idx)) throw ToLua.ArgError(l, idx, "boolean");
            return l.ToBoolean(idx);
        }

        // Raise a Lua error with this message (seen by a Lua pcall); always used as `return luaL_throw(...)`.
        public static int luaL_throw(IntPtr L, string message)
        {
            K(L).PushString(message);
            return ERR;
        }

        public static int toluaL_exception(IntPtr L, Exception e)
        {
            return luaL_throw(L, e.Message);
        }

        // For getters/setters: a nil self reports msg, anything else the exception's message.
        public static int toluaL_exception(IntPtr L, Exception e, object o, string msg)
        {
            if (o != null) msg = e.Message;
            return luaL_throw(L, msg);
        }
    }
}
