/*
 * Binds GameSaveManager to Lua with ToLua, exposing SaveGame and LoadGame plus a New constructor
 * and __tostring; each callback checks the exact argument count, calls the manager and pushes its
 * result.
 */
using System;
using LuaInterface;

public class GameSaveManagerWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(GameSaveManager), typeof(Singleton<GameSaveManager>), null);
        L.RegFunction("SaveGame", new LuaCSFunction(SaveGame));
        L.RegFunction("LoadGame", new LuaCSFunction(LoadGame));
        L.RegFunction("New", new LuaCSFunction(_CreateGameSaveManager));
        L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateGameSaveManager(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);
            if (count == 0)
            {
                // Each New call constructs a fresh GameSaveManager.
                GameSaveManager obj = new GameSaveManager();
                ToLua.PushObject(L, obj);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GameSaveManager.New");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SaveGame(IntPtr L)
    {
        try
        {
            // Four stack values are required: the manager, then fileName, folder and content in
            // that order.
            ToLua.CheckArgsCount(L, 4);
            GameSaveManager obj = (GameSaveManager)ToLua.CheckObject<GameSaveManager>(L, 1);
            string arg0 = ToLua.CheckString(L, 2);
            string arg1 = ToLua.CheckString(L, 3);
            string arg2 = ToLua.CheckString(L, 4);
            bool result = obj.SaveGame(arg0, arg1, arg2);
            // Lua gets true on success and false when the write failed, since SaveGame catches its
            // own exceptions.
            LuaDLL.lua_pushboolean(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LoadGame(IntPtr L)
    {
        try
        {
            // Three values are required: the manager, fileName and folder.
            ToLua.CheckArgsCount(L, 3);
            GameSaveManager obj = (GameSaveManager)ToLua.CheckObject<GameSaveManager>(L, 1);
            string arg0 = ToLua.CheckString(L, 2);
            string arg1 = ToLua.CheckString(L, 3);
            string result = obj.LoadGame(arg0, arg1);
            // A missing save comes back as an empty string, so Lua must test for "" rather than
            // nil.
            LuaDLL.lua_pushstring(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
