// Stand-in for tolua (LuaInterface): the Lua state, on KeraLua (real Lua 5.4).
// C# objects live in Lua as 4-byte userdata holding an id into this state's object list; the metatable of
// a userdata is the class table of the nearest registered type up the C# type chain. Class tables are
// built by the bootstrap chunk below: functions in the table, getters/setters in ".get"/".set", base in ".base".
// Every C# function reaches Lua through one native dispatcher; a C# error comes back as (MARK, message)
// and the Lua-side wrapper calls error(), so no longjmp ever crosses a managed frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        const string Boot = @"
local MARK, gc, tostr, csprint, searcher = ...
local rawget, error, select, tostring, setmetatable, concat = rawget, error, select, tostring, setmetatable, table.concat
local function check(...)
    if (...) == MARK then error(select(2, ...), 2) end
    return ...
end
local function wrap(f) return function(...) return check(f(...)) end end
local function get(C, obj, key)
    local c = C
    repeat
        local v = rawget(c, key)
        if v ~= nil then return v end
        local g = rawget(c, '.get')[key]
        if g then return check(g(obj)) end
        c = rawget(c, '.base')
    until c == nil
    local item = type(key) == 'number' and rawget(C, '.item')
    if item then return check(item(obj, key)) end
    error('field or property ' .. tostring(key) .. ' does not exist', 2)
end
local function set(C, obj, key, v)
    local c = C
    repeat
        local s = rawget(c, '.set')[key]
        if s then return check(s(obj, v)) end
        if rawget(c, '.get')[key] then error('field or property ' .. tostring(key) .. ' is read-only', 2) end
        c = rawget(c, '.base')
    until c == nil
    error('field or property ' .. tostring(key) .. ' does not exist', 2)
end
local function newclass(base, name)
    local C = { ['.get'] = {}, ['.set'] = {}, ['.base'] = base, ['.ud'] = true, ['.name'] = name }
    C.__gc = gc
    C.__tostring = wrap(tostr)
    C.__index = function(obj, key) return get(C, obj, key) end
    C.__newindex = function(obj, key, v) return set(C, obj, key, v) end
    return setmetatable(C, {
        __index = function(_, key) return get(C, nil, key) end,
        __newindex = function(_, key, v) return set(C, nil, key, v) end,
    })
end
print = function(...)
    local t = {}
    for i = 1, select('#', ...) do t[i] = tostring((select(i, ...))) end
    csprint(concat(t, '\t'))
end
package.searchers = { package.searchers[1], wrap(searcher) }
local function traceback(msg) return debug.traceback(tostring(msg), 2) end
return wrap, newclass, setmetatable({}, { __mode = 'v' }), traceback, newclass(nil, 'System.Object')
";
        internal static readonly IntPtr MARK = (IntPtr)0x70_1A_E5;
        static readonly KeraLua.LuaFunction dispatch = Dispatch;
        static readonly List<LuaCSFunction> funcs = new List<LuaCSFunction>();
        static readonly List<string> funcNames = new List<string>();
        static readonly Dictionary<LuaCSFunction, int> funcIds = new Dictionary<LuaCSFunction, int>();
        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        [ThreadStatic] internal static string current;

        internal Lua lua;
        internal int wrapRef, newClassRef, uboxRef, tracebackRef, objMetaRef;
        readonly List<object> objs = new List<object> { null };
        readonly Stack<int> freeIds = new Stack<int>();
        readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> metaCache = new Dictionary<Type, int>();
        readonly Stack<string> classNames = new Stack<string>();

        public LuaState()
        {
            lua = new Lua(true);
            lua.Encoding = Encoding.UTF8;
            states[lua.Handle] = this;
            lua.LoadString(Boot, "tolua");
            lua.PushLightUserData(MARK);
            PushRaw(lua, Gc, "__gc");
            PushRaw(lua, ToLua.op_ToString, "__tostring");
            PushRaw(lua, Print, "print");
            PushRaw(lua, Searcher, "require");
            if (lua.PCall(5, 5, 0) != LuaStatus.OK) throw new LuaException(lua.ToString(-1, false));
            objMetaRef = lua.Ref(LuaRegistry.Index);
            tracebackRef = lua.Ref(LuaRegistry.Index);
            uboxRef = lua.Ref(LuaRegistry.Index);
            newClassRef = lua.Ref(LuaRegistry.Index);
            wrapRef = lua.Ref(LuaRegistry.Index);
            // The list binding: a C# list shows Lua its Count and its items by index (from 0).
            lua.NewTable();
            BeginClass(typeof(IList), null, "List");
            RegVar("Count", ListCount, null);
            lua.PushString(".item");
            PushRaw(lua, ListItem, "get_Item");
            lua.RawSet(-3);
            EndClass();
            lua.Pop(1);
        }

        static int ListCount(IntPtr L)
        {
            LuaDLL.lua_pushinteger(L, ((IList)ToLua.CheckObject(L, 1, typeof(IList))).Count);
            return 1;
        }

        static int ListItem(IntPtr L)
        {
            ToLua.Push(L, ((IList)ToLua.CheckObject(L, 1, typeof(IList)))[(int)Lua.FromIntPtr(L).ToInteger(2)]);
            return 1;
        }

        internal static LuaState Get(IntPtr L)
        {
            if (states.TryGetValue(L, out LuaState s)) return s;
            states.TryGetValue(Lua.FromIntPtr(L).MainThread.Handle, out s);
            return s;
        }

        internal static LuaState Get(Lua l) { return Get(l.Handle); }

        /// <summary>
        /// An empty body in this stub, since everything is set up in the constructor; tolua's Start
        /// opens its base Lua libraries.
        /// </summary>
        public void Start() { }

        public void LuaSetTop(int top) { lua.SetTop(top); }

        public void AddSearchPath(string fullPath) { LuaFileUtils.Instance.AddSearchPath(fullPath); }

        public void DoString(string chunk, string chunkName = "LuaState.cs")
        {
            int top = lua.GetTop();
            lua.RawGetInteger(LuaRegistry.Index, tracebackRef);
            // A load or runtime error is only logged, and DoString returns normally, whereas
            // tolua's DoString throws a LuaException with the message.
            if (lua.LoadBuffer(Encoding.UTF8.GetBytes(chunk), chunkName) != LuaStatus.OK || lua.PCall(0, 0, top + 1) != LuaStatus.OK)
                Debugger.LogError(lua.ToString(-1, false));
            lua.SetTop(top);
        }

        // A global function, dotted names walking tables ("a.b.c"); null (and a warning) when absent.
        public LuaFunction GetFunction(string name, bool beLogMiss = true)
        {
            int top = lua.GetTop();
            lua.PushGlobalTable();
            foreach (string part in name.Split('.'))
            {
                if (!lua.IsTable(-1)) { lua.PushNil(); break; }
                lua.PushString(part);
                lua.RawGet(-2);
            }
            LuaFunction f = null;
            // Each call takes a new registry reference and makes a new LuaFunction, while tolua
            // caches functions by name and returns the same LuaFunction for the same name.
            if (lua.IsFunction(-1)) f = new LuaFunction(lua.Ref(LuaRegistry.Index), this);
            else if (beLogMiss) Debugger.LogWarning("Lua function " + name + " not exists");
            lua.SetTop(top);
            return f;
        }

        public void BeginModule(string name)
        {
            if (name == null) { lua.PushGlobalTable(); return; }
            lua.PushString(name);
            lua.RawGet(-2);
            if (lua.IsTable(-1)) return;
            lua.Pop(1);
            lua.NewTable();
            lua.PushString(name);
            lua.PushCopy(-2);
            lua.RawSet(-4);
        }

        public void EndModule() { lua.Pop(1); }

        public int BeginClass(Type t, Type baseType, string name = null)
        {
            if (name == null) { name = t.Name; int i = name.IndexOf('`'); if (i > 0) name = name.Substring(0, i); }
            lua.RawGetInteger(LuaRegistry.Index, newClassRef);
            if (!PushClass(lua, baseType)) lua.PushNil();
            lua.PushString(name);
            lua.PCall(2, 1, 0);
            lua.PushCopy(-1);
            int r = lua.Ref(LuaRegistry.Index);
            classRefs[t] = r;
            metaCache.Clear();
            classNames.Push(name);
            return r;
        }

        public void EndClass()
        {
            string name = classNames.Pop();
            if (lua.GetTop() < 2 || !lua.IsTable(-2)) { lua.SetGlobal(name); return; }
            lua.PushString(name);
            lua.Insert(-2);
            lua.RawSet(-3);
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            lua.PushString(name);
            PushWrapped(lua, func, name);
            lua.RawSet(-3);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            RegAccessor(".get", name, get);
            RegAccessor(".set", name, set);
        }

        void RegAccessor(string table, string name, LuaCSFunction f)
        {
            if (f == null) return;
            lua.PushString(table);
            lua.RawGet(-2);
            lua.PushString(name);
            PushRaw(lua, f, name);
            lua.RawSet(-3);
            lua.Pop(1);
        }

        public void Dispose()
        {
            if (lua == null) return;
            IntPtr h = lua.Handle;
            lua.Close();
            states.Remove(h);
            lua = null;
            objs.Clear();
            ids.Clear();
        }

        // ---- C# functions ----

        internal static void PushRaw(Lua l, LuaCSFunction f, string name)
        {
            if (!funcIds.TryGetValue(f, out int id))
            {
                id = funcs.Count;
                funcs.Add(f);
                funcNames.Add(name);
                funcIds[f] = id;
            }
            l.PushInteger(id);
            l.PushCClosure(dispatch, 1);
        }

        internal void PushWrapped(Lua l, LuaCSFunction f, string name)
        {
            l.RawGetInteger(LuaRegistry.Index, wrapRef);
            PushRaw(l, f, name);
            l.PCall(1, 1, 0);
        }

        static int Dispatch(IntPtr L)
        {
            Lua l = Lua.FromIntPtr(L);
            int id = (int)l.ToInteger(Lua.UpValueIndex(1));
            string prev = current;
            current = funcNames[id];
            int n;
            try { n = funcs[id](L); }
            catch (Exception e) { n = LuaDLL.toluaL_exception(L, e); }
            finally { current = prev; }
            if (n != LuaDLL.ERR) return n;
            l.PushLightUserData(MARK);
            l.Insert(-2);
            return 2;
        }

        static int Gc(IntPtr L)
        {
            Lua l = Lua.FromIntPtr(L);
            LuaState s = Get(L);
            if (s == null || l.Type(1) != LuaType.UserData) return 0;
            int id = Marshal.ReadInt32(l.ToUserData(1));
            if (id <= 0 || id >= s.objs.Count) return 0;
            object o = s.objs[id];
            s.objs[id] = null;
            s.freeIds.Push(id);
            if (o != null && s.ids.TryGetValue(o, out int cur) && cur == id) s.ids.Remove(o);
            return 0;
        }

        static int Print(IntPtr L)
        {
            Debugger.Log(Lua.FromIntPtr(L).ToString(1, false));
            return 0;
        }

        // package.searchers entry: asks LuaFileUtils.Instance for the module's bytes.
        static int Searcher(IntPtr L)
        {
            Lua l = Lua.FromIntPtr(L);
            string name = l.ToString(1, false);
            byte[] bytes = LuaFileUtils.Instance.ReadFile(name.Replace('.', '/'));
            if (bytes == null)
            {
                l.PushString("\n\tno file '" + name + "' in LuaFileUtils");
                return 1;
            }
            string chunkName = "@" + (name.EndsWith(".lua") ? name : name + ".lua");
            if (l.LoadBuffer(bytes, chunkName) != LuaStatus.OK)
                return LuaDLL.luaL_throw(L, "error loading module '" + name + "': " + l.ToString(-1, false));
            l.PushString(chunkName);
            return 2;
        }

        // ---- C# objects ----

        // The class table of the nearest registered type up t's chain; 0 when none is.
        int ClassRef(Type t)
        {
            for (Type x = t; x != null; x = x.BaseType)
                if (classRefs.TryGetValue(x, out int r)) return r;
            return typeof(IList).IsAssignableFrom(t) ? classRefs[typeof(IList)] : 0;
        }

        bool PushClass(Lua l, Type t)
        {
            int r = ClassRef(t);
            if (r != 0) l.RawGetInteger(LuaRegistry.Index, r);
            return r != 0;
        }

        void PushMeta(Lua l, Type t)
        {
            if (!metaCache.TryGetValue(t, out int r))
            {
                r = ClassRef(t);
                metaCache[t] = r = r != 0 ? r : objMetaRef;
            }
            l.RawGetInteger(LuaRegistry.Index, r);
        }

        internal void PushObject(Lua l, object o)
        {
            if (o == null || (o is UnityEngine.Object u && u == null)) { l.PushNil(); return; }
            bool byRef = !o.GetType().IsValueType;
            if (byRef && ids.TryGetValue(o, out int id))
            {
                l.RawGetInteger(LuaRegistry.Index, uboxRef);
                if (l.RawGetInteger(-1, id) == LuaType.UserData) { l.Remove(-2); return; }
                l.Pop(2);
            }
            IntPtr p = l.NewUserData(4);
            if (freeIds.Count > 0) { id = freeIds.Pop(); objs[id] = o; }
            else { id = objs.Count; objs.Add(o); }
            Marshal.WriteInt32(p, id);
            PushMeta(l, o.GetType());
            l.SetMetaTable(-2);
            if (!byRef) return;
            ids[o] = id;
            l.RawGetInteger(LuaRegistry.Index, uboxRef);
            l.PushCopy(-2);
            l.RawSetInteger(-2, id);
            l.Pop(1);
        }

        // The C# object of one of our userdata, else null.
        internal object GetObject(Lua l, int idx)
        {
            if (l.Type(idx) != LuaType.UserData || !l.GetMetaTable(idx)) return null;
            l.PushString(".ud");
            bool ours = l.RawGet(-2) == LuaType.Boolean;
            l.Pop(2);
            if (!ours) return null;
            int id = Marshal.ReadInt32(l.ToUserData(idx));
            return id > 0 && id < objs.Count ? objs[id] : null;
        }
    }
}
