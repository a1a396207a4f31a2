/*
 * Lets C# code invoke Lua functions by name. AddLuaFunc registers a LuaFunction under a string,
 * and each CallLuaFunc overload looks that name up and calls it with arguments of fixed C# types.
 * Registering a name that already exists replaces the earlier function, so only the latest
 * registration is called. Calling a name that was never registered logs an error instead of
 * throwing, so a call made before registration does nothing beyond the log.
 */
using LuaInterface;
using System.Collections.Generic;
using UnityEngine;

public class EventManager : Singleton<EventManager>
{
    /// <summary>
    /// Keyed by the exact string that callers later pass to CallLuaFunc; the default comparer makes
    /// the lookup case-sensitive.
    /// </summary>
    private Dictionary<string, LuaFunction> luaFuncDict = new Dictionary<string, LuaFunction>();
    public void AddLuaFunc(string funcName,LuaFunction luaFunc)
    {
        // Recreates the map if the field was set to null, so registration still succeeds
        // afterwards.
        if(luaFuncDict == null)
        {
            luaFuncDict = new Dictionary<string, LuaFunction>();
        }
        if (luaFuncDict.ContainsKey(funcName))
        {
            luaFuncDict[funcName] = luaFunc;
            return;
        }
        luaFuncDict.Add(funcName, luaFunc);
    }
    public void CallLuaFunc(string funcName)
    {
        // Every overload repeats this lookup. The overload is picked by the C# argument types, for
        // example two ints select Call<int,int>, which passes selfId first and otherId second.
        if (luaFuncDict.ContainsKey(funcName))
        {
            luaFuncDict[funcName].Call();
            return;
        }
        Debug.LogError("CallLuaFunction错误:没有找到 " + funcName);
    }
    public void CallLuaFunc(string funcName,bool isBool)
    {
        if (luaFuncDict.ContainsKey(funcName))
        {
            luaFuncDict[funcName].Call<bool>(isBool);
            return;
        }
        Debug.LogError("CallLuaFunction错误:没有找到 " + funcName);
    }
    public void CallLuaFunc(string funcName,string msg)
    {
        if (luaFuncDict.ContainsKey(funcName))
        {
            luaFuncDict[funcName].Call<string>(msg);
            return;
        }
        Debug.LogError("CallLuaFunction错误:没有找到 " + funcName);
    }
    public void CallLuaFunc(string funcName, string key, string msg)
    {
        if (luaFuncDict.ContainsKey(funcName))
        {
            luaFuncDict[funcName].Call<string, string>(key, msg);
            return;
        }
        Debug.LogError("CallLuaFunction错误:没有找到 " + funcName);
    }

    public void CallLuaFunc(string funcName,int selfId,int otherId)
    {
        if (luaFuncDict.ContainsKey(funcName))
        {
            luaFuncDict[funcName].Call<int,int>(selfId, otherId);
            return;
        }
        Debug.LogError("CallLuaFunction错误:没有找到 " + funcName);
    }
    public void CallLuaFunc(string funcName,int selfId,string otherTag)
    {
        if (luaFuncDict.ContainsKey(funcName))
        {
            luaFuncDict[funcName].Call<int,string>(selfId, otherTag);
            return;
        }
        Debug.LogError("CallLuaFunction错误:没有找到 " + funcName);
    }

    public void CallLuaFunc(string funcName,int selfId)
    {
        if (luaFuncDict.ContainsKey(funcName))
        {
            luaFuncDict[funcName].Call<int>(selfId);
            return;
        }
        Debug.LogError("CallLuaFunction错误:没有找到 " + funcName);
    }

    public void CallLuaFunc(string funcName,string index, GameObject gameObject)
    {
        if (luaFuncDict.ContainsKey(funcName))
        {
            luaFuncDict[funcName].Call<string, GameObject>(index, gameObject);
            return;
        }
        Debug.LogError("CallLuaFunction错误:没有找到 " + funcName);
    }
}
