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
            // The module has only encode, decode and null, unlike lua-cjson, which also has
            // configuration functions such as encode_sparse_array.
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
            // Forward slashes are written unescaped here, while lua-cjson writes them as \/.
            using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                Write(l, 1, w);
            l.PushString(Encoding.UTF8.GetString(ms.ToArray()));
            return 1;
        }

        static void Write(Lua l, int idx, Utf8JsonWriter w)
        {
            idx = l.AbsIndex(idx);
            l.CheckStack(4); // each level keeps a key and a value on the stack
            switch (l.Type(idx))
            {
                case LuaType.Nil: w.WriteNullValue(); return;
                case LuaType.Boolean: w.WriteBooleanValue(l.ToBoolean(idx)); return;
                case LuaType.String: w.WriteStringValue(l.ToString(idx, false)); return;
                case LuaType.LightUserData when l.ToUserData(idx) == IntPtr.Zero: w.WriteNullValue(); return;
                case LuaType.Number:
                    if (l.IsInteger(idx)) w.WriteNumberValue(l.ToInteger(idx));
                    else w.WriteNumberValue(l.ToNumber(idx));
                    return;
                case LuaType.Table:
                    long n = ArrayLength(l, idx);
                    if (n > 0)
                    {
                        w.WriteStartArray();
                        for (long i = 1; i <= n; i++) { l.RawGetInteger(idx, i); Write(l, -1, w); l.Pop(1); }
                        w.WriteEndArray();
                        return;
                    }
                    w.WriteStartObject();
                    l.PushNil();
                    while (l.Next(idx))
                    {
                        l.PushCopy(-2);
                        w.WritePropertyName(l.ToString(-1, false));
                        l.Pop(1);
                        Write(l, -1, w);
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
            // Any hole makes the table an object: keys 1 and 3 (count 2, max 3) give
            // {"1":…,"3":…}, where lua-cjson by default writes [x,null,y] for arrays this sparse.
            return max == count ? count : 0;
        }

        static int Decode(IntPtr L)
        {
            Lua l = Lua.FromIntPtr(L);
            ToLua.CheckArgsCount(L, 1);
            using (JsonDocument doc = JsonDocument.Parse(ToLua.CheckString(L, 1)))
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
