using LuaInterface;

/// <summary>
/// Registers the project's Lua wraps (the binder tolua generates); LuaClient.Bind calls it.
/// </summary>
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        L.BeginModule(null);
        GameLoaderWrap.Register(L);
        GameSaveManagerWrap.Register(L);
        FightPropWrap.Register(L);
        AstarPathWrap.Register(L);
        L.BeginModule("FairyGUI");
        FairyGUI_GTreeWrap.Register(L);
        L.EndModule();
        L.EndModule();
    }
}
