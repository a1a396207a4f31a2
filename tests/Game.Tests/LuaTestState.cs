using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// A fresh test world (TestWorld) and a Lua state bound through LuaBinder, as LuaClient does.
/// Run(body, args) runs `function(...) body end` with the arguments and returns its first result.
/// </summary>
internal sealed class LuaTestState : IDisposable
{
    public readonly LuaState L;
    public readonly List<string> Log;
    public readonly string Dir;

    public LuaTestState()
    {
        Dir = TestWorld.Begin();
        Log = TestWorld.CaptureLog();
        new LuaResLoader();
        L = new LuaState();
        L.LuaSetTop(0);
        LuaBinder.Bind(L);
        L.Start();
    }

    public T Run<T>(string body, params object[] args)
    {
        L.DoString("function __test(...)\n" + body + "\nend", "test");
        LuaFunction f = L.GetFunction("__test");
        f.BeginPCall();
        foreach (object a in args) f.Push(a);
        f.PCall();
        T r = f.CheckValue<T>();
        f.EndPCall();
        f.Dispose();
        return r;
    }

    public string Run(string body, params object[] args) { return Run<string>(body, args); }

    public void Dispose() { L.Dispose(); }
}
