/*
 * Registers two Lua functions with an EventManager under names, then calls them through each
 * CallLuaFunc overload: no arguments, or one or two values of bool, string, number and GameObject.
 * The Lua rec function records the type and value of each call's arguments in the global table
 * got, so one joined string shows exactly what reached Lua.
 */
using LuaInterface;
using UnityEngine;
using Xunit;

/// <summary>
/// EventManager calling Lua functions by name.
/// </summary>
public class LuaBridgeTests
{
    [Fact]
    public void EventManager_EveryCallLuaFuncOverloadReachesLua()
    {
        using var lua = new LuaTestState();
        lua.L.DoString(@"
            got = {}
            function rec(...)
                local t = {}
                for i = 1, select('#', ...) do
                    local v = select(i, ...)
                    if type(v) == 'userdata' then last_go = v t[i] = 'ud' else t[i] = type(v) .. ':' .. tostring(v) end
                end
                got[#got + 1] = table.concat(t, ',')
            end
            function bad() error('bad thing') end", "bridge");
        var em = new EventManager();
        em.AddLuaFunc("rec", lua.L.GetFunction("rec"));
        em.AddLuaFunc("bad", lua.L.GetFunction("bad"));
        var go = new GameObject("Hero");

        em.CallLuaFunc("rec");
        em.CallLuaFunc("rec", true);
        em.CallLuaFunc("rec", "msg");
        em.CallLuaFunc("rec", "k", "v");
        em.CallLuaFunc("rec", 1, 2);
        em.CallLuaFunc("rec", 3, "Enemy");
        em.CallLuaFunc("rec", 4);
        em.CallLuaFunc("rec", "7", go);

        // Calls are separated by ';' and arguments by ','. The empty first entry is the call made
        // with no arguments.
        Assert.Equal(";boolean:true;string:msg;string:k,string:v;number:1,number:2;number:3,string:Enemy;number:4;string:7,ud",
            lua.Run("return table.concat(got, ';')"));
        Assert.Same(go, lua.Run<GameObject>("return last_go"));

        // An unknown name and a Lua error are both only logged as errors and are not thrown to the
        // caller.
        em.CallLuaFunc("nope", 5);
        Assert.Contains(lua.Log, l => l.StartsWith("Error") && l.Contains("没有找到 nope"));
        em.CallLuaFunc("bad");
        Assert.Contains(lua.Log, l => l.StartsWith("Error") && l.Contains("bad thing"));
    }
}
