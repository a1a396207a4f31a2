// Stand-in for tolua (LuaInterface): a Lua table held from C# (e.g. the self of a delegate made from Lua).
namespace LuaInterface
{
    public class LuaTable : LuaBaseRef
    {
        internal LuaTable(int reference, LuaState state) : base(reference, state) { }
    }
}
