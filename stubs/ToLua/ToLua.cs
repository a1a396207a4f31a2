// Stand-in for tolua (LuaInterface): the Check*/To*/Push* helpers the wraps call, on KeraLua.
// Values: nil/bool/int/string as Lua values, numbers read as float or enum; Vector3 {x,y,z} and arrays as
// Lua tables (Bounds {center,size} and Ray {origin,direction} read from tables); LuaFunction/LuaTable as
// their Lua values; everything else (enums, delegates, structs, objects) as userdata (see LuaState).
// A failed check throws LuaException, which the wrap's catch hands to toluaL_exception, so its message
// reaches the Lua caller as an error.
using System;
using KeraLua;
using UnityEngine;

namespace LuaInterface
{
    public static class ToLua
    {
        static Lua K(IntPtr L) { return Lua.FromIntPtr(L); }

        internal static LuaException ArgError(Lua l, int pos, string expected)
        {
            return new LuaException("bad argument #" + pos + " to '" + LuaState.current + "' (" + expected + " expected, got " + l.TypeName(l.Type(pos)) + ")");
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = K(L).GetTop();
            if (n != count) throw new LuaException("no overload for method '" + LuaState.current + "' takes '" + n + "' arguments");
        }

        public static object ToObject(IntPtr L, int pos)
        {
            Lua l = K(L);
            return LuaState.Get(l).GetObject(l, pos);
        }

        // A string; anything else is a Lua error.
        public static string CheckString(IntPtr L, int pos)
        {
            Lua l = K(L);
            if (l.Type(pos) != LuaType.String) throw ArgError(l, pos, "string");
            return l.ToString(pos, false);
        }

        public static object CheckObject<T>(IntPtr L, int pos) { return CheckObject(L, pos, typeof(T)); }

        public static object CheckObject(IntPtr L, int pos, Type type)
        {
            Lua l = K(L);
            if (!CheckType(l, pos, type)) throw ArgError(l, pos, type.Name);
            return ToType(l, pos, type);
        }

        public static Delegate CheckDelegate<T>(IntPtr L, int pos) { return (Delegate)CheckObject(L, pos, typeof(T)); }
        public static LuaFunction CheckLuaFunction(IntPtr L, int pos) { return (LuaFunction)CheckObject(L, pos, typeof(LuaFunction)); }
        public static LuaTable CheckLuaTable(IntPtr L, int pos) { return (LuaTable)CheckObject(L, pos, typeof(LuaTable)); }

        public static Vector3 ToVector3(IntPtr L, int pos) { return (Vector3)ToType(K(L), pos, typeof(Vector3)); }
        public static Bounds ToBounds(IntPtr L, int pos) { return (Bounds)ToType(K(L), pos, typeof(Bounds)); }
        public static Ray ToRay(IntPtr L, int pos) { return (Ray)ToType(K(L), pos, typeof(Ray)); }
        public static T[] ToObjectArray<T>(IntPtr L, int pos) { return (T[])ToType(K(L), pos, typeof(T[])); }

        public static int op_ToString(IntPtr L)
        {
            LuaDLL.lua_pushstring(L, ToObject(L, 1).ToString());
            return 1;
        }

        public static void Push(IntPtr L, object o) { Push(K(L), o); }
        public static void PushObject(IntPtr L, object o) { Lua l = K(L); LuaState.Get(l).PushObject(l, o); }
        public static void PushSealed<T>(IntPtr L, T o) { PushObject(L, o); }
        public static void PushValue<T>(IntPtr L, T o) where T : struct { PushObject(L, o); }

        internal static void Push(Lua l, object o)
        {
            switch (o)
            {
                case null: l.PushNil(); return;
                case string s: l.PushString(s); return;
                case bool b: l.PushBoolean(b); return;
                // Of the numeric types only int becomes a Lua number here: a float, double or long
                // falls through to userdata, while tolua pushes every numeric type as a number.
                case int i: l.PushInteger(i); return;
                // A plain table with x, y and z and no metatable, while tolua builds its Vector3
                // through the Lua-side Vector3 class, so that class's methods and operators work
                // on it.
                case Vector3 v:
                    l.CreateTable(0, 3);
                    l.PushNumber(v.x); l.SetField(-2, "x");
                    l.PushNumber(v.y); l.SetField(-2, "y");
                    l.PushNumber(v.z); l.SetField(-2, "z");
                    return;
                // The array is copied into a new Lua table with 1-based keys, so changes made in
                // Lua do not reach the C# array; tolua pushes arrays as userdata.
                case Array a:
                    l.CreateTable(a.Length, 0);
                    for (int i = 0; i < a.Length; i++) { Push(l, a.GetValue(i)); l.RawSetInteger(-2, i + 1); }
                    return;
            }
            LuaState.Get(l).PushObject(l, o);
        }

        static LuaType Field(Lua l, int pos, string key)
        {
            l.PushString(key);
            LuaType t = l.RawGet(pos);
            l.Pop(1);
            return t;
        }

        static T FieldOf<T>(Lua l, int pos, string key)
        {
            l.PushString(key);
            l.RawGet(pos);
            T v = (T)ToType(l, -1, typeof(T));
            l.Pop(1);
            return v;
        }

        // Whether the Lua value at pos can be read as type t (nil passes for reference types).
        internal static bool CheckType(Lua l, int pos, Type t)
        {
            switch (l.Type(pos))
            {
                case LuaType.Nil: return !t.IsValueType;
                // Only float and enums accept a Lua number here, so an int, double or long
                // parameter rejects a number, while tolua accepts a number for every numeric type.
                case LuaType.Number: return t == typeof(float) || t.IsEnum;
                case LuaType.Function: return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
                case LuaType.Table:
                    if (t == typeof(LuaTable) || t.IsArray) return true;
                    if (t == typeof(Vector3)) return Field(l, pos, "x") == LuaType.Number;
                    if (t == typeof(Bounds)) return Field(l, pos, "center") == LuaType.Table && Field(l, pos, "size") == LuaType.Table;
                    if (t == typeof(Ray)) return Field(l, pos, "origin") == LuaType.Table && Field(l, pos, "direction") == LuaType.Table;
                    return false;
                case LuaType.UserData:
                    return t.IsInstanceOfType(LuaState.Get(l).GetObject(l, pos));
            }
            return false;
        }

        // The Lua value at pos as type t; t's default when it does not fit.
        internal static object ToType(Lua l, int pos, Type t)
        {
            pos = l.AbsIndex(pos);
            switch (l.Type(pos))
            {
                case LuaType.Number:
                    if (t.IsEnum) return Enum.ToObject(t, (long)l.ToNumber(pos));
                    if (t == typeof(float)) return (float)l.ToNumber(pos);
                    break;
                case LuaType.String:
                    if (t == typeof(string)) return l.ToString(pos, false);
                    break;
                case LuaType.Boolean:
                    if (t == typeof(bool)) return l.ToBoolean(pos);
                    break;
                case LuaType.Function:
                    if (t == typeof(LuaFunction)) return new LuaFunction(Ref(l, pos), LuaState.Get(l));
                    if (typeof(Delegate).IsAssignableFrom(t)) return LuaDelegate.Create(t, new LuaFunction(Ref(l, pos), LuaState.Get(l)), null);
                    break;
                case LuaType.Table:
                    if (t == typeof(Vector3)) return new Vector3(FieldOf<float>(l, pos, "x"), FieldOf<float>(l, pos, "y"), FieldOf<float>(l, pos, "z"));
                    if (t == typeof(Bounds)) return new Bounds(FieldOf<Vector3>(l, pos, "center"), FieldOf<Vector3>(l, pos, "size"));
                    if (t == typeof(Ray)) return new Ray(FieldOf<Vector3>(l, pos, "origin"), FieldOf<Vector3>(l, pos, "direction"));
                    if (t.IsArray)
                    {
                        Type e = t.GetElementType();
                        Array a = Array.CreateInstance(e, (int)l.RawLen(pos));
                        for (int i = 0; i < a.Length; i++)
                        {
                            l.RawGetInteger(pos, i + 1);
                            a.SetValue(ToType(l, -1, e), i);
                            l.Pop(1);
                        }
                        return a;
                    }
                    if (t == typeof(LuaTable)) return new LuaTable(Ref(l, pos), LuaState.Get(l));
                    break;
                case LuaType.UserData:
                    object o = LuaState.Get(l).GetObject(l, pos);
                    if (t.IsInstanceOfType(o)) return o;
                    break;
            }
            return t.IsValueType ? Activator.CreateInstance(t) : null;
        }

        static int Ref(Lua l, int pos)
        {
            l.PushCopy(pos);
            return l.Ref(LuaRegistry.Index);
        }
    }

    public static class TypeChecker
    {
        public static bool CheckTypes<T>(IntPtr L, int pos) { return ToLua.CheckType(Lua.FromIntPtr(L), pos, typeof(T)); }

        public static bool CheckTypes<T1, T2>(IntPtr L, int pos)
        {
            Lua l = Lua.FromIntPtr(L);
            return ToLua.CheckType(l, pos, typeof(T1)) && ToLua.CheckType(l, pos + 1, typeof(T2));
        }
    }

    public static class StackTraits<T>
    {
        public static T To(IntPtr L, int pos) { return (T)ToLua.ToType(Lua.FromIntPtr(L), pos, typeof(T)); }
    }
}
