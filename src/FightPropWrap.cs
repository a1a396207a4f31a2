/*
 * Exposes FightProp to Lua through ToLua: Register adds one static callback per method plus a New
 * constructor and __tostring, and each callback reads its arguments off the Lua stack, calls the
 * matching FightProp method and pushes any result. The object itself sits at stack index 1, so
 * lua_gettop counts it along with the arguments. Methods with optional parameters branch on that
 * count and leave missing trailing arguments to the C# defaults, while fixed ones use
 * CheckArgsCount. Exceptions thrown inside a callback are turned into Lua errors by
 * toluaL_exception instead of escaping into native code.
 */
using System;
using LuaInterface;
using UnityEngine;

public class FightPropWrap
{
    /// <summary>
    /// Registers each callback below under the FightProp class; a name left out here cannot be
    /// called from Lua even though the C# method exists. The spelling IsAvtive is the name Lua code
    /// must use.
    /// </summary>
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(FightProp), typeof(System.Object), null);
        L.RegFunction("Initialize", new LuaCSFunction(Initialize));
        L.RegFunction("ReInit", new LuaCSFunction(ReInit));
        L.RegFunction("CheckIsFree", new LuaCSFunction(CheckIsFree));
        L.RegFunction("SetId", new LuaCSFunction(SetId));
        L.RegFunction("GetId", new LuaCSFunction(GetId));
        L.RegFunction("SetPosition", new LuaCSFunction(SetPosition));
        L.RegFunction("GetPosition", new LuaCSFunction(GetPosition));
        L.RegFunction("SetEulerAngles", new LuaCSFunction(SetEulerAngles));
        L.RegFunction("SetScale", new LuaCSFunction(SetScale));
        L.RegFunction("GetGameObject", new LuaCSFunction(GetGameObject));
        L.RegFunction("PlayAnimation", new LuaCSFunction(PlayAnimation));
        L.RegFunction("Dispose", new LuaCSFunction(Dispose));
        L.RegFunction("DoJump", new LuaCSFunction(DoJump));
        L.RegFunction("MoveToTarget", new LuaCSFunction(MoveToTarget));
        L.RegFunction("Update", new LuaCSFunction(Update));
        L.RegFunction("SetSpeed", new LuaCSFunction(SetSpeed));
        L.RegFunction("IsAvtive", new LuaCSFunction(IsAvtive));
        L.RegFunction("SetActive", new LuaCSFunction(SetActive));
        // New maps to _CreateFightProp, which only accepts a call with no arguments.
        L.RegFunction("New", new LuaCSFunction(_CreateFightProp));
        // __tostring uses ToLua's generic op_ToString, so printing a prop from Lua shows its C#
        // ToString text.
        L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
        L.EndClass();
    }

    /// <summary>
    /// MonoPInvokeCallback marks the method as callable from native Lua code; every callback in
    /// this class carries it.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateFightProp(IntPtr L)
    {
        try
        {
            // A constructor call from Lua has no self on the stack, so a count of 0 means
            // FightProp.New() with no arguments; the new object is pushed and 1 result is
            // returned.
            int count = LuaDLL.lua_gettop(L);
            if (count == 0)
            {
                FightProp obj = new FightProp();
                ToLua.PushObject(L, obj);
                return 1;
            }
            // Any argument to New is rejected with a Lua error.
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FightProp.New");
        }
        catch (Exception e)
        {
            // A failure while constructing the object is reported to Lua as an error.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Initialize(IntPtr L)
    {
        try
        {
            // Counts 2 to 5 cover self plus propKey and zero to three coordinates; for example
            // prop:Initialize("a", 1, 2) gives count 4 and calls Initialize("a", 1, 2) with z left
            // at 0.
            int count = LuaDLL.lua_gettop(L);
            if (count == 2)
            {
                // Index 1 must be a FightProp; this is the self that Lua's colon syntax supplies.
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                string arg0 = ToLua.CheckString(L, 2);
                // The bool returned by Initialize is dropped and 0 results are pushed, so Lua gets
                // nothing back.
                obj.Initialize(arg0);
                return 0;
            }
            else if (count == 3)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                string arg0 = ToLua.CheckString(L, 2);
                // Lua numbers are doubles; the cast to float can lose precision for large or
                // finely fractional values.
                float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
                obj.Initialize(arg0, arg1);
                return 0;
            }
            else if (count == 4)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                string arg0 = ToLua.CheckString(L, 2);
                float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
                float arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
                obj.Initialize(arg0, arg1, arg2);
                return 0;
            }
            else if (count == 5)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                string arg0 = ToLua.CheckString(L, 2);
                float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
                float arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
                float arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
                obj.Initialize(arg0, arg1, arg2, arg3);
                return 0;
            }
            else
            {
                // Fewer than 2 or more than 5 stack values raise a Lua error instead of calling
                // Initialize.
                return LuaDLL.luaL_throw(L, "invalid arguments to method: FightProp.Initialize");
            }
        }
        catch (Exception e)
        {
            // Exceptions thrown by FightProp during the call are converted to a Lua error here.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ReInit(IntPtr L)
    {
        try
        {
            // Count 1 is a call with only self, which re-creates the unit at the origin; each
            // extra number fills x, y, z in order.
            int count = LuaDLL.lua_gettop(L);
            if (count == 1)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                obj.ReInit();
                return 0;
            }
            else if (count == 2)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
                // prop:ReInit(5) gives count 2 and calls ReInit(5), so the unit lands at (5, 0,
                // 0).
                obj.ReInit(arg0);
                return 0;
            }
            else if (count == 3)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
                float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
                obj.ReInit(arg0, arg1);
                return 0;
            }
            else if (count == 4)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
                float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
                float arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
                obj.ReInit(arg0, arg1, arg2);
                return 0;
            }
            else
            {
                // A count of 0, meaning no object, or above 4 is rejected with a Lua error.
                return LuaDLL.luaL_throw(L, "invalid arguments to method: FightProp.ReInit");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int CheckIsFree(IntPtr L)
    {
        try
        {
            // CheckArgsCount demands exactly the object itself; an extra argument is an error
            // rather than being ignored.
            ToLua.CheckArgsCount(L, 1);
            FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
            bool result = obj.CheckIsFree();
            // Pushes the boolean and returns 1 so Lua receives one result.
            LuaDLL.lua_pushboolean(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SetId(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
            // The number is cast to int, which truncates toward zero: 2.7 becomes 2 and -2.7
            // becomes -2.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            obj.SetId(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetId(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
            int result = obj.GetId();
            LuaDLL.lua_pushinteger(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SetPosition(IntPtr L)
    {
        try
        {
            // Same count scheme as ReInit: prop:SetPosition(3, 4) arrives as count 3 and sets the
            // position to (3, 4, 0).
            int count = LuaDLL.lua_gettop(L);
            if (count == 1)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                obj.SetPosition();
                return 0;
            }
            else if (count == 2)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
                obj.SetPosition(arg0);
                return 0;
            }
            else if (count == 3)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
                float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
                obj.SetPosition(arg0, arg1);
                return 0;
            }
            else if (count == 4)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
                float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
                float arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
                obj.SetPosition(arg0, arg1, arg2);
                return 0;
            }
            else
            {
                // A count of 0 or above 4 raises a Lua error instead of moving the unit.
                return LuaDLL.luaL_throw(L, "invalid arguments to method: FightProp.SetPosition");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetPosition(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
            Vector3 result = obj.GetPosition();
            // GetPosition returns a Vector3 struct, so the value pushed is a snapshot of the
            // position; after Dispose it is (0, 0, 0).
            ToLua.Push(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SetEulerAngles(IntPtr L)
    {
        try
        {
            // Count 1 resets the rotation to (0, 0, 0), since all three angles default to 0.
            int count = LuaDLL.lua_gettop(L);
            if (count == 1)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                obj.SetEulerAngles();
                return 0;
            }
            else if (count == 2)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
                // prop:SetEulerAngles(90) rotates 90 degrees about x with y and z at 0.
                obj.SetEulerAngles(arg0);
                return 0;
            }
            else if (count == 3)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
                float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
                obj.SetEulerAngles(arg0, arg1);
                return 0;
            }
            else if (count == 4)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
                float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
                float arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
                obj.SetEulerAngles(arg0, arg1, arg2);
                return 0;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to method: FightProp.SetEulerAngles");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SetScale(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);
            // With count 1 all three components fall back to 0, giving a scale of (0, 0, 0) rather
            // than (1, 1, 1).
            if (count == 1)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                obj.SetScale();
                return 0;
            }
            else if (count == 2)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
                // prop:SetScale(2) gives a scale of (2, 0, 0), since the unset y and z are 0.
                obj.SetScale(arg0);
                return 0;
            }
            else if (count == 3)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
                float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
                obj.SetScale(arg0, arg1);
                return 0;
            }
            else if (count == 4)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
                float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
                float arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
                obj.SetScale(arg0, arg1, arg2);
                return 0;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to method: FightProp.SetScale");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetGameObject(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
            GameObject result = obj.GetGameObject();
            // The GameObject is pushed through PushSealed; on the C# side the value is null once
            // the prop has been disposed.
            ToLua.PushSealed(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int PlayAnimation(IntPtr L)
    {
        try
        {
            // Exactly self and one string are required; an empty string reaches PlayAnimation,
            // which returns without playing.
            ToLua.CheckArgsCount(L, 2);
            FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
            string arg0 = ToLua.CheckString(L, 2);
            obj.PlayAnimation(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Dispose(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
            // After this the Lua-side object still exists but its GameObject is back in the pool;
            // ReInit gives it a new one.
            obj.Dispose();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DoJump(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);
            // DoJump needs self plus at least four numbers: count 5 uses the default duration of 1
            // second, count 6 passes the fifth number as the duration.
            if (count == 5)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
                float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
                float arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
                float arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
                // The positional order is startX, startY, targetX, targetY.
                obj.DoJump(arg0, arg1, arg2, arg3);
                return 0;
            }
            else if (count == 6)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
                float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
                float arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
                float arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
                float arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
                // arg4 becomes durTime; for example 0.5 makes the jump last half a second.
                obj.DoJump(arg0, arg1, arg2, arg3, arg4);
                return 0;
            }
            else
            {
                // Fewer than five or more than six stack values raise a Lua error.
                return LuaDLL.luaL_throw(L, "invalid arguments to method: FightProp.DoJump");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int MoveToTarget(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);
            // Count 2 passes only the target, leaving cps, max_speed, min_speed and detectionRange
            // at 0; counts 3 to 6 fill them in that order.
            if (count == 2)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                // Index 2 is checked against typeof(GameObject) before the move starts.
                GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
                obj.MoveToTarget(arg0);
                return 0;
            }
            else if (count == 3)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
                float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
                // A third value alone sets cps; max_speed, min_speed and detectionRange stay 0.
                obj.MoveToTarget(arg0, arg1);
                return 0;
            }
            else if (count == 4)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
                float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
                float arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
                obj.MoveToTarget(arg0, arg1, arg2);
                return 0;
            }
            else if (count == 5)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
                float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
                float arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
                float arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
                obj.MoveToTarget(arg0, arg1, arg2, arg3);
                return 0;
            }
            else if (count == 6)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
                float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
                float arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
                float arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
                float arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
                obj.MoveToTarget(arg0, arg1, arg2, arg3, arg4);
                return 0;
            }
            else
            {
                // Only self, or seven or more values, raise a Lua error.
                return LuaDLL.luaL_throw(L, "invalid arguments to method: FightProp.MoveToTarget");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Update(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
            // Each call steps AIPath once through FightProp.Update; the Move state is cleared only
            // on a call where AIPath reports Free.
            obj.Update();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SetSpeed(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
            // A speed of 0 from Lua passes through here and is then ignored by SetSpeed.
            float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
            obj.SetSpeed(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int IsAvtive(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
            // False when disposed or when IsColResetUsed holds, otherwise the object's activeSelf.
            bool result = obj.IsAvtive();
            LuaDLL.lua_pushboolean(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SetActive(IntPtr L)
    {
        try
        {
            // Count 1 activates, because SetActive defaults to true; count 2 reads a boolean, so
            // prop:SetActive(false) hides the unit.
            int count = LuaDLL.lua_gettop(L);
            if (count == 1)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                obj.SetActive();
                return 0;
            }
            else if (count == 2)
            {
                FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
                bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
                obj.SetActive(arg0);
                return 0;
            }
            else
            {
                // A count of 0, meaning no object, or above 2 raises a Lua error.
                return LuaDLL.luaL_throw(L, "invalid arguments to method: FightProp.SetActive");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
