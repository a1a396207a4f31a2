// Stand-in for tolua (LuaInterface): C# delegates of any type that call a Lua function (optionally with a self table).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace LuaInterface
{
    public static class DelegateTraits<T>
    {
        public static T Create(LuaFunction func) { return (T)(object)LuaDelegate.Create(typeof(T), func, null); }
        public static T Create(LuaFunction func, LuaTable self) { return (T)(object)LuaDelegate.Create(typeof(T), func, self); }
    }

    // The target of a delegate made from Lua; a compiled factory per delegate type builds the delegate around it.
    public sealed class LuaDelegate
    {
        static readonly Dictionary<Type, Func<LuaDelegate, Delegate>> factories = new Dictionary<Type, Func<LuaDelegate, Delegate>>();
        readonly LuaFunction func;
        readonly LuaTable self;

        LuaDelegate(LuaFunction func, LuaTable self)
        {
            this.func = func;
            this.self = self;
        }

        public object Invoke(object[] args, Type ret) { return func.Invoke(self, args, ret); }

        internal static Delegate Create(Type t, LuaFunction func, LuaTable self)
        {
            if (func == null) return null;
            if (!factories.TryGetValue(t, out Func<LuaDelegate, Delegate> make))
            {
                var invoke = t.GetMethod("Invoke");
                var target = Expression.Parameter(typeof(LuaDelegate), "target");
                var ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
                Expression body = Expression.Call(target, typeof(LuaDelegate).GetMethod(nameof(Invoke)),
                    Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))),
                    Expression.Constant(invoke.ReturnType, typeof(Type)));
                if (invoke.ReturnType != typeof(void)) body = Expression.Convert(body, invoke.ReturnType);
                var inner = Expression.Lambda(t, body, ps);
                make = Expression.Lambda<Func<LuaDelegate, Delegate>>(Expression.Convert(inner, typeof(Delegate)), target).Compile();
                factories[t] = make;
            }
            return make(new LuaDelegate(func, self));
        }
    }
}
