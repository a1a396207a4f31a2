// Stand-in for tolua (LuaInterface): a Lua-side error raised by a C# check (bad argument, wrong count).
using System;

namespace LuaInterface
{
    public class LuaException : Exception
    {
        public LuaException(string msg) : base(msg) { }
    }
}
