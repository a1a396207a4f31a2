// Stand-in for tolua (LuaInterface): a C# handle on a Lua value kept in the registry.
using System;
using KeraLua;

namespace LuaInterface
{
    public abstract class LuaBaseRef : IDisposable
    {
        protected int reference;
        protected LuaState luaState;

        internal LuaBaseRef(int reference, LuaState state)
        {
            this.reference = reference;
            luaState = state;
        }

        internal void PushRef(Lua l) { l.RawGetInteger(LuaRegistry.Index, reference); }

        public void Dispose()
        {
            luaState.lua.Unref(LuaRegistry.Index, reference);
        }
    }
}
