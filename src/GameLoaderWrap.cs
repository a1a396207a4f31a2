/*
 * Binds GameLoader to Lua with ToLua: two file-reading methods, a New constructor, __tostring and
 * a read-write ConfigManager property, with each callback unpacking the stack, calling GameLoader
 * and pushing the result, and with exceptions turned into Lua errors.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class GameLoaderWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(GameLoader), typeof(Singleton<GameLoader>), null);
        L.RegFunction("LoadFileString", new LuaCSFunction(LoadFileString));
        L.RegFunction("LoadFilesString", new LuaCSFunction(LoadFilesString));
        L.RegFunction("New", new LuaCSFunction(_CreateGameLoader));
        L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
        // RegVar pairs a getter and a setter, so Lua can both read and replace the ConfigManager
        // field.
        L.RegVar("ConfigManager", new LuaCSFunction(get_ConfigManager), new LuaCSFunction(set_ConfigManager));
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateGameLoader(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);
            if (count == 0)
            {
                // New calls the constructor directly, producing a new GameLoader each time it is
                // called.
                GameLoader obj = new GameLoader();
                ToLua.PushObject(L, obj);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GameLoader.New");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LoadFileString(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            GameLoader obj = (GameLoader)ToLua.CheckObject<GameLoader>(L, 1);
            string arg0 = ToLua.CheckString(L, 2);
            // A missing file reaches Lua as an empty string, not nil.
            string result = obj.LoadFileString(arg0);
            LuaDLL.lua_pushstring(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LoadFilesString(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            GameLoader obj = (GameLoader)ToLua.CheckObject<GameLoader>(L, 1);
            string arg0 = ToLua.CheckString(L, 2);
            List<string> result = obj.LoadFilesString(arg0);
            // A missing directory throws in LoadFilesString and reaches Lua as an error through
            // the catch below.
            ToLua.PushSealed(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ConfigManager(IntPtr L)
    {
        object o = null;

        try
        {
            // ToObject reads index 1 without a type check; if it is nil the cast gives null and
            // the field access throws, which is reported with the nil-index message.
            o = ToLua.ToObject(L, 1);
            GameLoader obj = (GameLoader)o;
            ConfigManager ret = obj.ConfigManager;
            ToLua.PushObject(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ConfigManager on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_ConfigManager(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            GameLoader obj = (GameLoader)o;
            // The new value must be a ConfigManager; anything else raises a Lua error and the
            // field is left unchanged.
            ConfigManager arg0 = (ConfigManager)ToLua.CheckObject<ConfigManager>(L, 2);
            obj.ConfigManager = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ConfigManager on a nil value");
        }
    }
}
