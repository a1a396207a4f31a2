// Stand-in for tolua's bundled lua-cjson (LuaInterface): package.loaded.cjson with encode/decode and null,
// done in C# with System.Text.Json. Tables with keys 1..n are arrays, other tables objects; JSON null is cjson.null.
using System;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using KeraLua;

namespace LuaInterface
{
    static class LuaCJson
    {
        internal static void Open(LuaState state)
        {
            Lua l = state.lua;
            l.GetField(LuaRegistry.Index, "_LOADED");
            l.CreateTable(0, 3);
            state.PushWrapped(l, Encode, "encode");
            l.SetField(-2, "encode");
            state.PushWrapped(l, Decode, "decode");
            l.SetField(-2, "decode");
            l.PushLightUserData(IntPtr.Zero);
            l.SetField(-2, "null");
            l.SetField(-2, "cjson");
            l.Pop(1);
        }

        static int Encode(IntPtr L)
        {
            Lua l = Lua.FromIntPtr(L);
            ToLua.CheckArgsCount(L, 1);
            var ms = new MemoryStream();
            using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                Write(l, 1, w, 0);
            l.PushString(Encoding.UTF8.GetString(ms.ToArray()));
            return 1;
        }

        static void Write(Lua l, int idx, Utf8JsonWriter w, int depth)
        {
            idx = l.AbsIndex(idx);
            if (depth > 1000) throw new LuaException("Cannot serialise, excessive nesting (1001)");
            l.CheckStack(4); // each level keeps a key and a value on the stack
            switch (l.Type(idx))
            {
                case LuaType.Nil: w.WriteNullValue(); return;
                case LuaType.Boolean: w.WriteBooleanValue(l.ToBoolean(idx)); return;
                case LuaType.String: w.WriteStringValue(l.ToString(idx, false)); return;
                case LuaType.LightUserData when l.ToUserData(idx) == IntPtr.Zero: w.WriteNullValue(); return;
                case LuaType.Number:
                    if (l.IsInteger(idx)) { w.WriteNumberValue(l.ToInteger(idx)); return; }
                    double d = l.ToNumber(idx);
                    if (double.IsNaN(d) || double.IsInfinity(d)) throw new LuaException("Cannot serialise number: must not be NaN or Inf");
                    w.WriteNumberValue(d);
                    return;
                case LuaType.Table:
                    long n = ArrayLength(l, idx);
                    if (n > 0)
                    {
                        w.WriteStartArray();
                        for (long i = 1; i <= n; i++) { l.RawGetInteger(idx, i); Write(l, -1, w, depth + 1); l.Pop(1); }
                        w.WriteEndArray();
                        return;
                    }
                    w.WriteStartObject();
                    l.PushNil();
                    while (l.Next(idx))
                    {
                        LuaType kt = l.Type(-2);
                        if (kt != LuaType.String && kt != LuaType.Number) throw new LuaException("Cannot serialise table: table key must be a number or string");
                        l.PushCopy(-2);
                        w.WritePropertyName(l.ToString(-1, false));
                        l.Pop(1);
                        Write(l, -1, w, depth + 1);
                        l.Pop(1);
                    }
                    w.WriteEndObject();
                    return;
            }
            throw new LuaException("Cannot serialise " + l.TypeName(l.Type(idx)) + ": type not supported");
        }

        // n when the keys are exactly 1..n, else 0.
        static long ArrayLength(Lua l, int idx)
        {
            long count = 0, max = 0;
            l.PushNil();
            while (l.Next(idx))
            {
                l.Pop(1);
                if (!l.IsInteger(-1) || l.ToInteger(-1) < 1) { l.Pop(1); return 0; }
                max = Math.Max(max, l.ToInteger(-1));
                count++;
            }
            return max == count ? count : 0;
        }

        static int Decode(IntPtr L)
        {
            Lua l = Lua.FromIntPtr(L);
            ToLua.CheckArgsCount(L, 1);
            string s = ToLua.CheckString(L, 1) ?? throw ToLua.ArgError(l, 1, "string");
            using (JsonDocument doc = JsonDocument.Parse(s))
                Read(l, doc.RootElement);
            return 1;
        }

        static void Read(Lua l, JsonElement e)
        {
            l.CheckStack(3);
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    l.NewTable();
                    foreach (JsonProperty p in e.EnumerateObject()) { l.PushString(p.Name); Read(l, p.Value); l.RawSet(-3); }
                    return;
                case JsonValueKind.Array:
                    l.NewTable();
                    int i = 1;
                    foreach (JsonElement x in e.EnumerateArray()) { Read(l, x); l.RawSetInteger(-2, i++); }
                    return;
                case JsonValueKind.String: l.PushString(e.GetString()); return;
                case JsonValueKind.Number:
                    if (e.TryGetInt64(out long n)) l.PushInteger(n);
                    else l.PushNumber(e.GetDouble());
                    return;
                case JsonValueKind.True: l.PushBoolean(true); return;
                case JsonValueKind.False: l.PushBoolean(false); return;
                default: l.PushLightUserData(IntPtr.Zero); return;
            }
        }
    }
}
