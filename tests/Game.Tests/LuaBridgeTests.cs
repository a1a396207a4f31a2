using LuaInterface;
using UnityEngine;
using Xunit;

/// <summary>
/// EventManager calling Lua functions by name, and the Lua state's own behaviour seen from C#.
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

        Assert.Equal(";boolean:true;string:msg;string:k,string:v;number:1,number:2;number:3,string:Enemy;number:4;string:7,ud",
            lua.Run("return table.concat(got, ';')"));
        Assert.Same(go, lua.Run<GameObject>("return last_go"));

        em.CallLuaFunc("nope", 5);
        Assert.Contains(lua.Log, l => l.StartsWith("Error") && l.Contains("没有找到 nope"));
        em.CallLuaFunc("bad");
        Assert.Contains(lua.Log, l => l.StartsWith("Error") && l.Contains("bad thing"));
    }

    [Fact]
    public void LuaState_ErrorsAreLoggedAndRequireUsesTheLoader()
    {
        using var lua = new LuaTestState();
        lua.L.DoString("error('boom')", "chunk");
        lua.L.DoString("this is not lua", "broken");
        Assert.Contains(lua.Log, l => l.StartsWith("Error") && l.Contains("boom"));
        Assert.Contains(lua.Log, l => l.StartsWith("Error") && l.Contains("broken"));

        System.IO.File.WriteAllText(System.IO.Path.Combine(lua.Dir, "mod.lua"), "return { v = 42 }");
        lua.L.AddSearchPath(lua.Dir);
        Assert.Equal("42 false", lua.Run("local ok = pcall(require, 'missing') return require('mod').v .. ' ' .. tostring(ok)"));
        Assert.Null(lua.L.GetFunction("no_such_function"));
        lua.L.DoString("print('from lua', 1)");
        Assert.Contains(lua.Log, l => l == "Log: from lua\t1");
    }

    class TestClient : LuaClient
    {
        public LuaState State => luaState;

        protected override void OpenLibs()
        {
            base.OpenLibs();
            OpenCJson();
        }
    }

    [Fact]
    public void LuaClient_BuildsBoundStateWithCJsonAndDisposesIt()
    {
        using var lua = new LuaTestState();
        var client = new GameObject("Lua").AddComponent<TestClient>();
        LuaState state = client.State;
        Assert.NotNull(state);
        state.DoString(@"
            local cjson = require 'cjson'
            local t = cjson.decode('{""a"":[1,2,{""b"":""中""}],""n"":null}')
            function result() return cjson.encode({ t.a[3].b, #t.a, t.n == cjson.null, FairyGUI.GTree ~= nil }) end", "client");
        LuaFunction f = state.GetFunction("result");
        f.BeginPCall();
        f.PCall();
        Assert.Equal("[\"中\",3,true,true]", f.CheckValue<string>());
        f.EndPCall();
        f.Dispose();

        Object.Destroy(client.gameObject);
        Host.Frame();
        Assert.Null(client.State);
        Assert.DoesNotContain(lua.Log, l => l.StartsWith("Error"));
    }
}
