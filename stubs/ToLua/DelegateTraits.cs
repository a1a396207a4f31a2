// Stand-in for tolua (LuaInterface): C# delegates (of the void types the project uses) that call a Lua function (optionally with a self table).
using System;
using System.Linq;
using System.Linq.Expressions;

namespace LuaInterface
{
    public static class DelegateTraits<T>
    {
        public static T Create(LuaFunction func, LuaTable self = null) { return (T)(object)LuaDelegate.Create(typeof(T), func, self); }
    }

    // The target of a delegate made from Lua; a compiled expression builds the delegate around it.
    public sealed class LuaDelegate
    {
        readonly LuaFunction func;
        readonly LuaTable self;

        LuaDelegate(LuaFunction func, LuaTable self)
        {
            this.func = func;
            this.self = self;
        }

        public void Invoke(object[] args) { func.Invoke(self, args); }

        internal static Delegate Create(Type t, LuaFunction func, LuaTable self)
        {
            var ps = t.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression body = Expression.Call(Expression.Constant(new LuaDelegate(func, self)), typeof(LuaDelegate).GetMethod(nameof(Invoke)),
                Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
            return Expression.Lambda(t, body, ps).Compile();
        }
    }
}
