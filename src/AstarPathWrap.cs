/*
 * Exposes the A* pathfinding manager component, AstarPath, to Lua scripts through the ToLua
 * binding layer. Register runs against a LuaState and maps each Lua-visible name to one of the
 * static callbacks below. Lua then calls those callbacks with a raw state pointer. Each callback
 * reads its arguments from the Lua stack, calls the matching AstarPath member, pushes any result
 * and returns how many values it pushed. Instance members expect the AstarPath object at stack
 * slot 1, and setters read the new value from slot 2. Overloaded methods pick a branch by argument
 * count and runtime type checks, and every callback turns a thrown C# exception into a Lua error
 * so the exception does not cross into native code.
 */
using System;
using LuaInterface;
using Pathfinding;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Holds only static callbacks and no fields. Each call finds its target either on the Lua stack or
/// in AstarPath's own static fields, so nothing here needs setting up beyond Register.
/// </summary>
public class AstarPathWrap
{
	/// <summary>
	/// BeginClass opens the Lua-side type for AstarPath and names VersionedMonoBehaviour as its
	/// base, so names not registered here can resolve through that type's bindings. Every
	/// RegFunction and RegVar call below attaches to the class opened by BeginClass, and EndClass
	/// closes it, so new registrations belong between the two.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(global::AstarPath), typeof(global::Pathfinding.VersionedMonoBehaviour));
		L.RegFunction("GetTagNames", GetTagNames);
		L.RegFunction("FindAstarPath", FindAstarPath);
		L.RegFunction("FindTagNames", FindTagNames);
		L.RegFunction("AddWorkItem", AddWorkItem);
		L.RegFunction("QueueGraphUpdates", QueueGraphUpdates);
		L.RegFunction("UpdateGraphs", UpdateGraphs);
		L.RegFunction("FlushGraphUpdates", FlushGraphUpdates);
		L.RegFunction("FlushWorkItems", FlushWorkItems);
		L.RegFunction("CalculateThreadCount", CalculateThreadCount);
		L.RegFunction("ConfigureReferencesInternal", ConfigureReferencesInternal);
		L.RegFunction("PausePathfinding", PausePathfinding);
		L.RegFunction("Scan", Scan);
		L.RegFunction("ScanAsync", ScanAsync);
		L.RegFunction("BlockUntilCalculated", BlockUntilCalculated);
		L.RegFunction("StartPath", StartPath);
		L.RegFunction("GetNearest", GetNearest);
		// __eq is the Lua equality metamethod, so a == b between two wrapped values runs
		// op_Equality instead of comparing userdata identity.
		L.RegFunction("__eq", op_Equality);
		// __tostring makes tostring(x) and print show the object through ToLua's shared converter,
		// not a raw userdata address.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// A null setter makes the name read-only from Lua, so an assignment to Version,
		// Distribution or Branch has no setter to run.
		L.RegVar("Version", get_Version, null);
		L.RegVar("Distribution", get_Distribution, null);
		L.RegVar("Branch", get_Branch, null);
		// Each RegVar pairs a getter with an optional setter defined further down. Some of these,
		// such as data, act on the receiver in slot 1. Others, such as active and the On...
		// delegates, read and write static fields on AstarPath.
		L.RegVar("data", get_data, set_data);
		L.RegVar("active", get_active, set_active);
		L.RegVar("showNavGraphs", get_showNavGraphs, set_showNavGraphs);
		L.RegVar("showUnwalkableNodes", get_showUnwalkableNodes, set_showUnwalkableNodes);
		L.RegVar("debugMode", get_debugMode, set_debugMode);
		L.RegVar("debugFloor", get_debugFloor, set_debugFloor);
		L.RegVar("debugRoof", get_debugRoof, set_debugRoof);
		L.RegVar("manualDebugFloorRoof", get_manualDebugFloorRoof, set_manualDebugFloorRoof);
		L.RegVar("showSearchTree", get_showSearchTree, set_showSearchTree);
		L.RegVar("unwalkableNodeDebugSize", get_unwalkableNodeDebugSize, set_unwalkableNodeDebugSize);
		L.RegVar("logPathResults", get_logPathResults, set_logPathResults);
		L.RegVar("maxNearestNodeDistance", get_maxNearestNodeDistance, set_maxNearestNodeDistance);
		L.RegVar("scanOnStartup", get_scanOnStartup, set_scanOnStartup);
		L.RegVar("fullGetNearestSearch", get_fullGetNearestSearch, set_fullGetNearestSearch);
		L.RegVar("prioritizeGraphs", get_prioritizeGraphs, set_prioritizeGraphs);
		L.RegVar("prioritizeGraphsLimit", get_prioritizeGraphsLimit, set_prioritizeGraphsLimit);
		L.RegVar("colorSettings", get_colorSettings, set_colorSettings);
		L.RegVar("heuristic", get_heuristic, set_heuristic);
		L.RegVar("heuristicScale", get_heuristicScale, set_heuristicScale);
		L.RegVar("threadCount", get_threadCount, set_threadCount);
		L.RegVar("maxFrameTime", get_maxFrameTime, set_maxFrameTime);
		L.RegVar("batchGraphUpdates", get_batchGraphUpdates, set_batchGraphUpdates);
		L.RegVar("graphUpdateBatchingInterval", get_graphUpdateBatchingInterval, set_graphUpdateBatchingInterval);
		L.RegVar("debugPathData", get_debugPathData, set_debugPathData);
		L.RegVar("debugPathID", get_debugPathID, set_debugPathID);
		// The setters for these delegate fields assign rather than combine, so writing one from
		// Lua replaces every handler already stored in that field.
		L.RegVar("OnAwakeSettings", get_OnAwakeSettings, set_OnAwakeSettings);
		L.RegVar("OnGraphPreScan", get_OnGraphPreScan, set_OnGraphPreScan);
		L.RegVar("OnGraphPostScan", get_OnGraphPostScan, set_OnGraphPostScan);
		L.RegVar("OnPathPreSearch", get_OnPathPreSearch, set_OnPathPreSearch);
		L.RegVar("OnPathPostSearch", get_OnPathPostSearch, set_OnPathPostSearch);
		L.RegVar("OnPreScan", get_OnPreScan, set_OnPreScan);
		L.RegVar("OnPostScan", get_OnPostScan, set_OnPostScan);
		L.RegVar("OnLatePostScan", get_OnLatePostScan, set_OnLatePostScan);
		L.RegVar("OnGraphsUpdated", get_OnGraphsUpdated, set_OnGraphsUpdated);
		L.RegVar("On65KOverflow", get_On65KOverflow, set_On65KOverflow);
		// From here on most entries are read-only. navmeshUpdates, graphs and the status queries
		// can be read from Lua but not assigned.
		L.RegVar("navmeshUpdates", get_navmeshUpdates, null);
		L.RegVar("euclideanEmbedding", get_euclideanEmbedding, set_euclideanEmbedding);
		L.RegVar("showGraphs", get_showGraphs, set_showGraphs);
		L.RegVar("graphs", get_graphs, null);
		L.RegVar("maxNearestNodeDistanceSqr", get_maxNearestNodeDistanceSqr, null);
		L.RegVar("lastScanTime", get_lastScanTime, null);
		L.RegVar("isScanning", get_isScanning, null);
		L.RegVar("NumParallelThreads", get_NumParallelThreads, null);
		L.RegVar("IsUsingMultithreading", get_IsUsingMultithreading, null);
		L.RegVar("IsAnyGraphUpdateQueued", get_IsAnyGraphUpdateQueued, null);
		L.RegVar("IsAnyGraphUpdateInProgress", get_IsAnyGraphUpdateInProgress, null);
		L.RegVar("IsAnyWorkItemInProgress", get_IsAnyWorkItemInProgress, null);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method as a callback that native code may call, which
	/// ahead-of-time compiled builds need before Lua can invoke it. Lua calls this as
	/// astar:GetTagNames(), so the receiver is the only argument and the tag array is pushed back
	/// as a single Lua value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTagNames(IntPtr L)
	{
		try
		{
			// CheckArgsCount raises a Lua error unless exactly one value, the receiver, is on the
			// stack. A call with a stray extra argument therefore fails instead of ignoring it.
			ToLua.CheckArgsCount(L, 1);
			AstarPath astarPath = (AstarPath)ToLua.CheckObject<AstarPath>(L, 1);
			string[] tagNames = astarPath.GetTagNames();
			ToLua.Push(L, tagNames);
			// The return count tells Lua how many pushed values to take as results: here one, the
			// tag array.
			return 1;
		}
		catch (Exception e)
		{
			// toluaL_exception converts the caught exception into a Lua error, and the callback
			// hands back whatever that helper returns.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static call that takes no arguments and gives no result. It runs AstarPath.FindAstarPath
	/// only for its side effect, and the 0 return means a Lua caller gets nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FindAstarPath(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			AstarPath.FindAstarPath();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static counterpart of GetTagNames that needs no receiver. It accepts zero arguments and
	/// pushes the string array that AstarPath.FindTagNames returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FindTagNames(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			string[] result = AstarPath.FindTagNames();
			ToLua.Push(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Three overloads take the same number of arguments, so the branch depends on the type of slot
	/// 2, tested in order: Action, then Action&lt;IWorkItemContext&gt;, then AstarWorkItem. If one
	/// Lua value passes the check for more than one of these types, the earliest branch runs.
	/// Reordering the tests would therefore change which AddWorkItem overload a Lua caller reaches.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddWorkItem(IntPtr L)
	{
		try
		{
			// lua_gettop counts every argument including the receiver, so astar:AddWorkItem(fn)
			// gives 2 and astar.AddWorkItem() gives 0.
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes<Action>(L, 2))
			{
				global::AstarPath astarPath = (global::AstarPath)ToLua.CheckObject<global::AstarPath>(L, 1);
				// ToObject needs no type check of its own here, because the if condition has
				// already vetted slot 2 with CheckTypes.
				Action action = (Action)ToLua.ToObject(L, 2);
				astarPath.AddWorkItem(action);
				return 0;
			}
			if (num == 2 && TypeChecker.CheckTypes<Action<global::Pathfinding.IWorkItemContext>>(L, 2))
			{
				global::AstarPath astarPath2 = (global::AstarPath)ToLua.CheckObject<global::AstarPath>(L, 1);
				Action<Pathfinding.IWorkItemContext> action2 = (Action<Pathfinding.IWorkItemContext>)ToLua.ToObject(L, 2);
				astarPath2.AddWorkItem(action2);
				return 0;
			}
			if (num == 2 && TypeChecker.CheckTypes<Pathfinding.AstarWorkItem>(L, 2))
			{
				global::AstarPath astarPath3 = (global::AstarPath)ToLua.CheckObject<global::AstarPath>(L, 1);
				// The work item is converted with StackTraits<AstarWorkItem>.To, whereas the two
				// delegate branches take the stored object and cast it.
				Pathfinding.AstarWorkItem obj = StackTraits<Pathfinding.AstarWorkItem>.To(L, 2);
				astarPath3.AddWorkItem(obj);
				return 0;
			}
			// Reached when the count is not 2 or slot 2 matches none of the three types.
			// luaL_throw raises a Lua error carrying this text.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: AstarPath.AddWorkItem");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the receiver, forwards to QueueGraphUpdates and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int QueueGraphUpdates(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AstarPath astarPath = (AstarPath)ToLua.CheckObject<AstarPath>(L, 1);
			astarPath.QueueGraphUpdates();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Four overloads: a Bounds or a GraphUpdateObject on its own (2 stack values), or either one
	/// followed by a delay (3 stack values). The argument count narrows the choice first.
	/// CheckTypes then tells Bounds from GraphUpdateObject, looking at slot 2, and for the delayed
	/// forms also at slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UpdateGraphs(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// Bounds is tested before GraphUpdateObject. A value that fails the Bounds check still
			// gets the second test in the next branch.
			if (num == 2 && TypeChecker.CheckTypes<Bounds>(L, 2))
			{
				global::AstarPath astarPath = (global::AstarPath)ToLua.CheckObject<global::AstarPath>(L, 1);
				Bounds bounds = ToLua.ToBounds(L, 2);
				astarPath.UpdateGraphs(bounds);
				return 0;
			}
			if (num == 2 && TypeChecker.CheckTypes<global::Pathfinding.GraphUpdateObject>(L, 2))
			{
				global::AstarPath astarPath2 = (global::AstarPath)ToLua.CheckObject<global::AstarPath>(L, 1);
				global::Pathfinding.GraphUpdateObject ob = (global::Pathfinding.GraphUpdateObject)ToLua.ToObject(L, 2);
				astarPath2.UpdateGraphs(ob);
				return 0;
			}
			// CheckTypes<Bounds, float>(L, 2) tests two consecutive slots, 2 and 3. For example,
			// astar:UpdateGraphs(b, 500) puts the Bounds in slot 2 and the number in slot 3, so it
			// matches here.
			if (num == 3 && TypeChecker.CheckTypes<Bounds, float>(L, 2))
			{
				global::AstarPath astarPath3 = (global::AstarPath)ToLua.CheckObject<global::AstarPath>(L, 1);
				Bounds bounds2 = ToLua.ToBounds(L, 2);
				// Lua numbers are doubles, and the cast to float narrows them. For example, 0.1
				// becomes the nearest float, about 0.100000001, before it reaches UpdateGraphs.
				float timeMilliseconds = (float)LuaDLL.lua_tonumber(L, 3);
				astarPath3.UpdateGraphs(bounds2, timeMilliseconds);
				return 0;
			}
			if (num == 3 && TypeChecker.CheckTypes<global::Pathfinding.GraphUpdateObject, float>(L, 2))
			{
				global::AstarPath astarPath4 = (global::AstarPath)ToLua.CheckObject<global::AstarPath>(L, 1);
				global::Pathfinding.GraphUpdateObject ob2 = (global::Pathfinding.GraphUpdateObject)ToLua.ToObject(L, 2);
				float timeMilliseconds2 = (float)LuaDLL.lua_tonumber(L, 3);
				astarPath4.UpdateGraphs(ob2, timeMilliseconds2);
				return 0;
			}
			// Any other count or type mix ends here. For example, a call with only the receiver
			// gives lua_gettop 1, which no branch accepts.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: AstarPath.UpdateGraphs");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Receiver only. Forwards to FlushGraphUpdates, and returns no value to Lua once that call has
	/// come back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FlushGraphUpdates(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AstarPath astarPath = (AstarPath)ToLua.CheckObject<AstarPath>(L, 1);
			astarPath.FlushGraphUpdates();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Receiver only, like FlushGraphUpdates. It forwards to FlushWorkItems and pushes no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FlushWorkItems(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AstarPath astarPath = (AstarPath)ToLua.CheckObject<AstarPath>(L, 1);
			astarPath.FlushWorkItems();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static method, so slot 1 holds the ThreadCount enum value rather than an AstarPath. It is
	/// fetched with the Type-taking CheckObject that this file uses for every enum argument, and
	/// the computed count is pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CalculateThreadCount(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			global::Pathfinding.ThreadCount count = (global::Pathfinding.ThreadCount)ToLua.CheckObject(L, 1, typeof(global::Pathfinding.ThreadCount));
			int o = AstarPath.CalculateThreadCount(count);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Forwards to the instance method of the same name, with no extra arguments and no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ConfigureReferencesInternal(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AstarPath astarPath = (AstarPath)ToLua.CheckObject<AstarPath>(L, 1);
			astarPath.ConfigureReferencesInternal();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The GraphUpdateLock returned by PausePathfinding is pushed to Lua with PushValue. The Lua
	/// caller is left holding it, and this callback keeps no reference of its own.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PausePathfinding(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AstarPath astarPath = (AstarPath)ToLua.CheckObject<AstarPath>(L, 1);
			global::Pathfinding.PathProcessor.GraphUpdateLock o = astarPath.PausePathfinding();
			ToLua.PushValue(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Three forms: the receiver alone, the receiver plus a NavGraph array, or the receiver plus
	/// one NavGraph. The array test comes before the single-graph test, and each test looks only at
	/// slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Scan(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				global::AstarPath astarPath = (global::AstarPath)ToLua.CheckObject<global::AstarPath>(L, 1);
				// The cast on null picks the array overload at compile time. The receiver-only Lua
				// call passes no graph list, and what null means is left to AstarPath.Scan.
				astarPath.Scan((global::Pathfinding.NavGraph[])null);
				return 0;
			}
			if (num == 2 && TypeChecker.CheckTypes<global::Pathfinding.NavGraph[]>(L, 2))
			{
				global::AstarPath astarPath2 = (global::AstarPath)ToLua.CheckObject<global::AstarPath>(L, 1);
				// ToObjectArray builds a NavGraph[] from the Lua value in slot 2, which CheckTypes
				// has already accepted as that array type.
				global::Pathfinding.NavGraph[] graphsToScan = ToLua.ToObjectArray<global::Pathfinding.NavGraph>(L, 2);
				astarPath2.Scan(graphsToScan);
				return 0;
			}
			if (num == 2 && TypeChecker.CheckTypes<global::Pathfinding.NavGraph>(L, 2))
			{
				global::AstarPath astarPath3 = (global::AstarPath)ToLua.CheckObject<global::AstarPath>(L, 1);
				global::Pathfinding.NavGraph graphToScan = (global::Pathfinding.NavGraph)ToLua.ToObject(L, 2);
				astarPath3.Scan(graphToScan);
				return 0;
			}
			// Reached for three or more values, for zero values, or for a slot 2 that is neither a
			// NavGraph array nor a NavGraph.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: AstarPath.Scan");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Uses the same three dispatch forms as Scan. Each form pushes the IEnumerable&lt;Progress&gt;
	/// returned by ScanAsync as a wrapped object, so Lua receives the sequence itself and must walk
	/// it on the Lua side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ScanAsync(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				global::AstarPath astarPath = (global::AstarPath)ToLua.CheckObject<global::AstarPath>(L, 1);
				// Like the receiver-only branch of Scan, this passes an explicitly typed null
				// array, so the array overload of ScanAsync is the one called.
				IEnumerable<global::Pathfinding.Progress> enumerable = astarPath.ScanAsync((global::Pathfinding.NavGraph[])null);
				ToLua.PushObject(L, enumerable);
				return 1;
			}
			if (num == 2 && TypeChecker.CheckTypes<global::Pathfinding.NavGraph[]>(L, 2))
			{
				global::AstarPath astarPath2 = (global::AstarPath)ToLua.CheckObject<global::AstarPath>(L, 1);
				global::Pathfinding.NavGraph[] graphsToScan = ToLua.ToObjectArray<global::Pathfinding.NavGraph>(L, 2);
				IEnumerable<global::Pathfinding.Progress> enumerable2 = astarPath2.ScanAsync(graphsToScan);
				ToLua.PushObject(L, enumerable2);
				return 1;
			}
			if (num == 2 && TypeChecker.CheckTypes<global::Pathfinding.NavGraph>(L, 2))
			{
				global::AstarPath astarPath3 = (global::AstarPath)ToLua.CheckObject<global::AstarPath>(L, 1);
				global::Pathfinding.NavGraph graphToScan = (global::Pathfinding.NavGraph)ToLua.ToObject(L, 2);
				IEnumerable<global::Pathfinding.Progress> enumerable3 = astarPath3.ScanAsync(graphToScan);
				ToLua.PushObject(L, enumerable3);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: AstarPath.ScanAsync");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static method whose only argument is a Path, not an AstarPath, so Lua calls it with a dot on
	/// the class. Nothing is pushed, and control returns to Lua only after
	/// AstarPath.BlockUntilCalculated returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BlockUntilCalculated(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			global::Pathfinding.Path path = (global::Pathfinding.Path)ToLua.CheckObject<global::Pathfinding.Path>(L, 1);
			AstarPath.BlockUntilCalculated(path);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static method dispatched by count alone, with no type checks. One value sends the path with
	/// immediateMultithreading set to false. Two values read that flag from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartPath(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				global::Pathfinding.Path path = (global::Pathfinding.Path)ToLua.CheckObject<global::Pathfinding.Path>(L, 1);
				AstarPath.StartPath(path, false);
				return 0;
			}
			if (num == 2)
			{
				global::Pathfinding.Path path2 = (global::Pathfinding.Path)ToLua.CheckObject<global::Pathfinding.Path>(L, 1);
				// luaL_checkboolean raises a Lua error unless slot 2 holds a boolean, so nil or a
				// number in that slot is rejected rather than read as false.
				bool immediateMultithreading = LuaDLL.luaL_checkboolean(L, 2);
				AstarPath.StartPath(path2, immediateMultithreading);
				return 0;
			}
			// Zero values, or three or more, end here with a Lua error.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: AstarPath.StartPath");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Four overloads. With two values, slot 2 is tested as a Vector3 first and then as a Ray. A
	/// Vector3 yields an NNInfo, while a Ray yields a GraphNode, so the Lua result type depends on
	/// which branch ran. Three and four values are matched by count alone; they read a position, an
	/// NNConstraint and, for four values, a hint node.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNearest(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes<Vector3>(L, 2))
			{
				global::AstarPath astarPath = (global::AstarPath)ToLua.CheckObject<global::AstarPath>(L, 1);
				Vector3 position = ToLua.ToVector3(L, 2);
				global::Pathfinding.NNInfo value = astarPath.GetNearest(position);
				// NNInfo goes back through PushValue, whereas the Ray branch below uses PushObject
				// for the node it returns.
				ToLua.PushValue(L, value);
				return 1;
			}
			if (num == 2 && TypeChecker.CheckTypes<Ray>(L, 2))
			{
				global::AstarPath astarPath2 = (global::AstarPath)ToLua.CheckObject<global::AstarPath>(L, 1);
				Ray ray = ToLua.ToRay(L, 2);
				global::Pathfinding.GraphNode nearestNode = astarPath2.GetNearest(ray);
				ToLua.PushObject(L, nearestNode);
				return 1;
			}
			// No CheckTypes guard here: slot 2 goes straight to ToVector3, and slot 3 through
			// CheckObject<NNConstraint>, which raises a Lua error if the value is not an
			// NNConstraint.
			if (num == 3)
			{
				global::AstarPath astarPath3 = (global::AstarPath)ToLua.CheckObject<global::AstarPath>(L, 1);
				Vector3 position2 = ToLua.ToVector3(L, 2);
				global::Pathfinding.NNConstraint constraint = (global::Pathfinding.NNConstraint)ToLua.CheckObject<global::Pathfinding.NNConstraint>(L, 3);
				global::Pathfinding.NNInfo value2 = astarPath3.GetNearest(position2, constraint);
				ToLua.PushValue(L, value2);
				return 1;
			}
			if (num == 4)
			{
				global::AstarPath astarPath4 = (global::AstarPath)ToLua.CheckObject<global::AstarPath>(L, 1);
				Vector3 position3 = ToLua.ToVector3(L, 2);
				global::Pathfinding.NNConstraint constraint2 = (global::Pathfinding.NNConstraint)ToLua.CheckObject<global::Pathfinding.NNConstraint>(L, 3);
				// The hint in slot 4 is fetched with CheckObject<GraphNode>, so it has to be a
				// wrapped GraphNode for the four-argument form to proceed.
				global::Pathfinding.GraphNode hint = (global::Pathfinding.GraphNode)ToLua.CheckObject<global::Pathfinding.GraphNode>(L, 4);
				global::Pathfinding.NNInfo value3 = astarPath4.GetNearest(position3, constraint2, hint);
				ToLua.PushValue(L, value3);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: AstarPath.GetNearest");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Backs the __eq metamethod. Both operands are cast to UnityEngine.Object and compared with
	/// Unity's overloaded ==, which also treats a destroyed object as equal to null. An operand
	/// that is not a UnityEngine.Object fails the cast, and the catch turns that into a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Object object1 = (Object)ToLua.ToObject(L, 1);
			Object object2 = (Object)ToLua.ToObject(L, 2);
			// Because Unity's == is used, two references to the same live component give true, and
			// a destroyed component compared with nil also gives true.
			bool value = object1 == object2;
			LuaDLL.lua_pushboolean(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static getter reached through the class. It never reads the stack, so any receiver Lua
	/// passes is ignored, and it pushes the Version value with PushSealed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Version(IntPtr L)
	{
		try
		{
			ToLua.PushSealed(L, AstarPath.Version);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static getter. ToLua.Push chooses its overload from the field's declared type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Distribution(IntPtr L)
	{
		try
		{
			ToLua.Push(L, AstarPath.Distribution);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static string field, pushed with lua_pushstring so Lua gets a plain string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Branch(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, AstarPath.Branch);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Instance getter with the receiver in slot 1. obj is declared before try so the catch can
	/// hand it to toluaL_exception. If slot 1 was nil, obj stays null, the member access throws,
	/// and the helper receives both the null obj and the indexing message to report. Every instance
	/// getter and setter below follows this same pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_data(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// This is a direct cast, so a receiver of some other type throws InvalidCastException,
			// which the catch reports as a Lua error.
			AstarPath astarPath = (AstarPath)obj;
			Pathfinding.AstarData data = astarPath.data;
			// PushObject wraps the AstarData reference, so Lua can index its members in turn.
			ToLua.PushObject(L, data);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index data on a nil value");
		}
	}

	/// <summary>
	/// active is a static field of AstarPath. This getter ignores the stack and pushes whichever
	/// instance that field holds when it is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_active(IntPtr L)
	{
		try
		{
			ToLua.Push(L, AstarPath.active);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the receiver's showNavGraphs flag as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showNavGraphs(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool value = astarPath.showNavGraphs;
			LuaDLL.lua_pushboolean(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showNavGraphs on a nil value");
		}
	}

	/// <summary>
	/// Reads showUnwalkableNodes from the receiver and returns it as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showUnwalkableNodes(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool value = astarPath.showUnwalkableNodes;
			LuaDLL.lua_pushboolean(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showUnwalkableNodes on a nil value");
		}
	}

	/// <summary>
	/// debugMode is a GraphDebugMode enum and goes back through ToLua.Push. set_debugMode reads the
	/// value back with the Type-taking CheckObject, so Lua scripts can round-trip the value they
	/// read here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_debugMode(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			global::Pathfinding.GraphDebugMode debugMode = astarPath.debugMode;
			ToLua.Push(L, debugMode);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index debugMode on a nil value");
		}
	}

	/// <summary>
	/// The float debugFloor widens to a Lua double with no change. For example, 2.5f arrives in Lua
	/// as exactly 2.5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_debugFloor(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			float debugFloor = astarPath.debugFloor;
			LuaDLL.lua_pushnumber(L, debugFloor);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index debugFloor on a nil value");
		}
	}

	/// <summary>
	/// Pushes debugRoof as a Lua number. Paired with set_debugRoof, which narrows the value back to
	/// float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_debugRoof(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			float debugRoof = astarPath.debugRoof;
			LuaDLL.lua_pushnumber(L, debugRoof);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index debugRoof on a nil value");
		}
	}

	/// <summary>
	/// Boolean flag, read from the receiver and pushed unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_manualDebugFloorRoof(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool manualDebugFloorRoof = astarPath.manualDebugFloorRoof;
			LuaDLL.lua_pushboolean(L, manualDebugFloorRoof);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index manualDebugFloorRoof on a nil value");
		}
	}

	/// <summary>
	/// Reads the receiver's showSearchTree flag and pushes it as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showSearchTree(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool showSearchTree = astarPath.showSearchTree;
			LuaDLL.lua_pushboolean(L, showSearchTree);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showSearchTree on a nil value");
		}
	}

	/// <summary>
	/// Float size value, widened to a Lua number on the way out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_unwalkableNodeDebugSize(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			float unwalkableNodeDebugSize = astarPath.unwalkableNodeDebugSize;
			LuaDLL.lua_pushnumber(L, unwalkableNodeDebugSize);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index unwalkableNodeDebugSize on a nil value");
		}
	}

	/// <summary>
	/// logPathResults is a PathLog enum and is pushed through ToLua.Push in the same way as
	/// debugMode.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_logPathResults(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			global::Pathfinding.PathLog logPathResults = astarPath.logPathResults;
			ToLua.Push(L, logPathResults);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index logPathResults on a nil value");
		}
	}

	/// <summary>
	/// Pushes the receiver's maxNearestNodeDistance as a Lua number. Writes go through
	/// set_maxNearestNodeDistance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_maxNearestNodeDistance(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			float maxNearestNodeDistance = astarPath.maxNearestNodeDistance;
			LuaDLL.lua_pushnumber(L, maxNearestNodeDistance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxNearestNodeDistance on a nil value");
		}
	}

	/// <summary>
	/// Boolean flag scanOnStartup, read from the receiver and returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_scanOnStartup(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool scanOnStartup = astarPath.scanOnStartup;
			LuaDLL.lua_pushboolean(L, scanOnStartup);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index scanOnStartup on a nil value");
		}
	}

	/// <summary>
	/// Pushes fullGetNearestSearch as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fullGetNearestSearch(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool fullGetNearestSearch = astarPath.fullGetNearestSearch;
			LuaDLL.lua_pushboolean(L, fullGetNearestSearch);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index fullGetNearestSearch on a nil value");
		}
	}

	/// <summary>
	/// Returns the receiver's prioritizeGraphs flag as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_prioritizeGraphs(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool prioritizeGraphs = astarPath.prioritizeGraphs;
			LuaDLL.lua_pushboolean(L, prioritizeGraphs);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index prioritizeGraphs on a nil value");
		}
	}

	/// <summary>
	/// Float limit widened to a Lua number. Its setter narrows values back to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_prioritizeGraphsLimit(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			float prioritizeGraphsLimit = astarPath.prioritizeGraphsLimit;
			LuaDLL.lua_pushnumber(L, prioritizeGraphsLimit);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index prioritizeGraphsLimit on a nil value");
		}
	}

	/// <summary>
	/// Pushes the AstarColor object held by the receiver with PushObject, so Lua gets a wrapped
	/// reference rather than a table of colours.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_colorSettings(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			global::Pathfinding.AstarColor colorSettings = astarPath.colorSettings;
			ToLua.PushObject(L, colorSettings);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index colorSettings on a nil value");
		}
	}

	/// <summary>
	/// The Heuristic enum is pushed through ToLua.Push. set_heuristic accepts the same kind of
	/// value in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_heuristic(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			global::Pathfinding.Heuristic heuristic = astarPath.heuristic;
			ToLua.Push(L, heuristic);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index heuristic on a nil value");
		}
	}

	/// <summary>
	/// Pushes heuristicScale as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_heuristicScale(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			float heuristicScale = astarPath.heuristicScale;
			LuaDLL.lua_pushnumber(L, heuristicScale);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index heuristicScale on a nil value");
		}
	}

	/// <summary>
	/// Returns the receiver's ThreadCount enum setting. To turn that setting into a number of
	/// threads, Lua can pass it to the CalculateThreadCount callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_threadCount(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			global::Pathfinding.ThreadCount threadCount = astarPath.threadCount;
			ToLua.Push(L, threadCount);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index threadCount on a nil value");
		}
	}

	/// <summary>
	/// Float maxFrameTime, widened to a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_maxFrameTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			float maxFrameTime = astarPath.maxFrameTime;
			LuaDLL.lua_pushnumber(L, maxFrameTime);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxFrameTime on a nil value");
		}
	}

	/// <summary>
	/// Pushes the batchGraphUpdates flag as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_batchGraphUpdates(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool batchGraphUpdates = astarPath.batchGraphUpdates;
			LuaDLL.lua_pushboolean(L, batchGraphUpdates);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index batchGraphUpdates on a nil value");
		}
	}

	/// <summary>
	/// Float interval widened to a Lua number. Its setter narrows incoming values back to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_graphUpdateBatchingInterval(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			float graphUpdateBatchingInterval = astarPath.graphUpdateBatchingInterval;
			LuaDLL.lua_pushnumber(L, graphUpdateBatchingInterval);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index graphUpdateBatchingInterval on a nil value");
		}
	}

	/// <summary>
	/// Pushes the PathHandler reference stored in debugPathData as a wrapped object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_debugPathData(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			global::Pathfinding.PathHandler debugPathData = astarPath.debugPathData;
			ToLua.PushObject(L, debugPathData);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index debugPathData on a nil value");
		}
	}

	/// <summary>
	/// The ushort debugPathID widens exactly to a Lua number, so every value from 0 to 65535
	/// round-trips without loss.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_debugPathID(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			ushort debugPathID = astarPath.debugPathID;
			LuaDLL.lua_pushnumber(L, debugPathID);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index debugPathID on a nil value");
		}
	}

	/// <summary>
	/// Static delegate getter. It pushes the Action currently stored in OnAwakeSettings, which may
	/// combine several handlers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnAwakeSettings(IntPtr L)
	{
		try
		{
			ToLua.Push(L, AstarPath.OnAwakeSettings);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the OnGraphDelegate currently stored in the static OnGraphPreScan field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnGraphPreScan(IntPtr L)
	{
		try
		{
			ToLua.Push(L, AstarPath.OnGraphPreScan);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static getter for OnGraphPostScan, which has the same delegate type as OnGraphPreScan.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnGraphPostScan(IntPtr L)
	{
		try
		{
			ToLua.Push(L, AstarPath.OnGraphPostScan);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the static OnPathPreSearch delegate, an OnPathDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnPathPreSearch(IntPtr L)
	{
		try
		{
			ToLua.Push(L, AstarPath.OnPathPreSearch);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the OnPathDelegate stored in the static OnPathPostSearch field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnPathPostSearch(IntPtr L)
	{
		try
		{
			ToLua.Push(L, AstarPath.OnPathPostSearch);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the static OnPreScan field, an OnScanDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnPreScan(IntPtr L)
	{
		try
		{
			ToLua.Push(L, AstarPath.OnPreScan);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static getter for OnPostScan, typed as OnScanDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnPostScan(IntPtr L)
	{
		try
		{
			ToLua.Push(L, AstarPath.OnPostScan);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the OnScanDelegate held in the static OnLatePostScan field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnLatePostScan(IntPtr L)
	{
		try
		{
			ToLua.Push(L, AstarPath.OnLatePostScan);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the static OnGraphsUpdated delegate, which is also an OnScanDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnGraphsUpdated(IntPtr L)
	{
		try
		{
			ToLua.Push(L, AstarPath.OnGraphsUpdated);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the static On65KOverflow Action. It shares its delegate type with OnAwakeSettings.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_On65KOverflow(IntPtr L)
	{
		try
		{
			ToLua.Push(L, AstarPath.On65KOverflow);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Read-only instance getter. It wraps the receiver's NavmeshUpdates object with PushObject,
	/// and Register gives it no setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_navmeshUpdates(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			Pathfinding.NavmeshUpdates navmeshUpdates = astarPath.navmeshUpdates;
			ToLua.PushObject(L, navmeshUpdates);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index navmeshUpdates on a nil value");
		}
	}

	/// <summary>
	/// Pushes the receiver's EuclideanEmbedding object. Unlike navmeshUpdates, it can be replaced
	/// through set_euclideanEmbedding.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_euclideanEmbedding(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			global::Pathfinding.EuclideanEmbedding euclideanEmbedding = astarPath.euclideanEmbedding;
			ToLua.PushObject(L, euclideanEmbedding);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index euclideanEmbedding on a nil value");
		}
	}

	/// <summary>
	/// Returns the showGraphs flag as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showGraphs(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool showGraphs = astarPath.showGraphs;
			LuaDLL.lua_pushboolean(L, showGraphs);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showGraphs on a nil value");
		}
	}

	/// <summary>
	/// Pushes the receiver's NavGraph array with ToLua.Push. Register gives graphs no setter, so
	/// Lua cannot assign a new array through this name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_graphs(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			global::Pathfinding.NavGraph[] graphs = astarPath.graphs;
			ToLua.Push(L, graphs);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index graphs on a nil value");
		}
	}

	/// <summary>
	/// Read-only float, widened to a Lua number. Register passes null as its setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_maxNearestNodeDistanceSqr(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			float maxNearestNodeDistanceSqr = astarPath.maxNearestNodeDistanceSqr;
			LuaDLL.lua_pushnumber(L, maxNearestNodeDistanceSqr);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxNearestNodeDistanceSqr on a nil value");
		}
	}

	/// <summary>
	/// Pushes lastScanTime as a Lua number. The name is read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lastScanTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			float lastScanTime = astarPath.lastScanTime;
			LuaDLL.lua_pushnumber(L, lastScanTime);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index lastScanTime on a nil value");
		}
	}

	/// <summary>
	/// Read-only boolean status, taken from the receiver each time it is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isScanning(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool isScanning = astarPath.isScanning;
			LuaDLL.lua_pushboolean(L, isScanning);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index isScanning on a nil value");
		}
	}

	/// <summary>
	/// Pushed with lua_pushinteger, so Lua receives an integer count rather than a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NumParallelThreads(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			int numParallelThreads = astarPath.NumParallelThreads;
			LuaDLL.lua_pushinteger(L, numParallelThreads);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index NumParallelThreads on a nil value");
		}
	}

	/// <summary>
	/// Read-only boolean status, pushed as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsUsingMultithreading(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool isUsingMultithreading = astarPath.IsUsingMultithreading;
			LuaDLL.lua_pushboolean(L, isUsingMultithreading);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsUsingMultithreading on a nil value");
		}
	}

	/// <summary>
	/// Status query pushed as a Lua boolean. It has no setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsAnyGraphUpdateQueued(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool isAnyGraphUpdateQueued = astarPath.IsAnyGraphUpdateQueued;
			LuaDLL.lua_pushboolean(L, isAnyGraphUpdateQueued);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsAnyGraphUpdateQueued on a nil value");
		}
	}

	/// <summary>
	/// Read-only boolean, taken from the receiver's IsAnyGraphUpdateInProgress on each read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsAnyGraphUpdateInProgress(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool isAnyGraphUpdateInProgress = astarPath.IsAnyGraphUpdateInProgress;
			LuaDLL.lua_pushboolean(L, isAnyGraphUpdateInProgress);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsAnyGraphUpdateInProgress on a nil value");
		}
	}

	/// <summary>
	/// Last getter in the file. It pushes IsAnyWorkItemInProgress as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsAnyWorkItemInProgress(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool isAnyWorkItemInProgress = astarPath.IsAnyWorkItemInProgress;
			LuaDLL.lua_pushboolean(L, isAnyWorkItemInProgress);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsAnyWorkItemInProgress on a nil value");
		}
	}

	/// <summary>
	/// Instance setter: slot 1 is the receiver and slot 2 the new value.
	/// CheckObject&lt;AstarData&gt; raises a Lua error when slot 2 holds some other type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_data(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			Pathfinding.AstarData data = (Pathfinding.AstarData)ToLua.CheckObject<Pathfinding.AstarData>(L, 2);
			astarPath.data = data;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index data on a nil value");
		}
	}

	/// <summary>
	/// Static setter: the value comes from slot 2, and slot 1, the class that Lua indexed, is never
	/// read. After this assignment, get_active and any other read of AstarPath.active return the
	/// new instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_active(IntPtr L)
	{
		try
		{
			global::AstarPath active = (global::AstarPath)ToLua.CheckObject<global::AstarPath>(L, 2);
			AstarPath.active = active;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// luaL_checkboolean rejects anything but a boolean in slot 2 before the flag is written.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showNavGraphs(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool showNavGraphs = LuaDLL.luaL_checkboolean(L, 2);
			astarPath.showNavGraphs = showNavGraphs;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showNavGraphs on a nil value");
		}
	}

	/// <summary>
	/// Writes showUnwalkableNodes on the receiver after checking that slot 2 is a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showUnwalkableNodes(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool showUnwalkableNodes = LuaDLL.luaL_checkboolean(L, 2);
			astarPath.showUnwalkableNodes = showUnwalkableNodes;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showUnwalkableNodes on a nil value");
		}
	}

	/// <summary>
	/// Slot 2 is converted with the Type-taking CheckObject, the same form CalculateThreadCount
	/// uses for its enum argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_debugMode(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			global::Pathfinding.GraphDebugMode debugMode = (global::Pathfinding.GraphDebugMode)ToLua.CheckObject(L, 2, typeof(global::Pathfinding.GraphDebugMode));
			astarPath.debugMode = debugMode;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index debugMode on a nil value");
		}
	}

	/// <summary>
	/// luaL_checknumber returns a double that is narrowed to float. For example, 0.1 is stored as
	/// about 0.100000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_debugFloor(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			float debugFloor = (float)LuaDLL.luaL_checknumber(L, 2);
			astarPath.debugFloor = debugFloor;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index debugFloor on a nil value");
		}
	}

	/// <summary>
	/// Same number check and float narrowing as set_debugFloor, applied to debugRoof.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_debugRoof(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			float debugRoof = (float)LuaDLL.luaL_checknumber(L, 2);
			astarPath.debugRoof = debugRoof;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index debugRoof on a nil value");
		}
	}

	/// <summary>
	/// Boolean setter. Slot 2 must be a boolean or a Lua error is raised.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_manualDebugFloorRoof(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool manualDebugFloorRoof = LuaDLL.luaL_checkboolean(L, 2);
			astarPath.manualDebugFloorRoof = manualDebugFloorRoof;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index manualDebugFloorRoof on a nil value");
		}
	}

	/// <summary>
	/// Writes showSearchTree after luaL_checkboolean has validated slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showSearchTree(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool showSearchTree = LuaDLL.luaL_checkboolean(L, 2);
			astarPath.showSearchTree = showSearchTree;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showSearchTree on a nil value");
		}
	}

	/// <summary>
	/// Number from slot 2, narrowed to float before it is stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_unwalkableNodeDebugSize(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			float unwalkableNodeDebugSize = (float)LuaDLL.luaL_checknumber(L, 2);
			astarPath.unwalkableNodeDebugSize = unwalkableNodeDebugSize;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index unwalkableNodeDebugSize on a nil value");
		}
	}

	/// <summary>
	/// Slot 2 must convert to the PathLog enum through the Type-taking CheckObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_logPathResults(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			global::Pathfinding.PathLog logPathResults = (global::Pathfinding.PathLog)ToLua.CheckObject(L, 2, typeof(global::Pathfinding.PathLog));
			astarPath.logPathResults = logPathResults;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index logPathResults on a nil value");
		}
	}

	/// <summary>
	/// Number from slot 2, narrowed to float before being written to maxNearestNodeDistance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxNearestNodeDistance(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			float maxNearestNodeDistance = (float)LuaDLL.luaL_checknumber(L, 2);
			astarPath.maxNearestNodeDistance = maxNearestNodeDistance;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxNearestNodeDistance on a nil value");
		}
	}

	/// <summary>
	/// Boolean setter for scanOnStartup.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_scanOnStartup(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool scanOnStartup = LuaDLL.luaL_checkboolean(L, 2);
			astarPath.scanOnStartup = scanOnStartup;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index scanOnStartup on a nil value");
		}
	}

	/// <summary>
	/// Writes fullGetNearestSearch from a checked boolean in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fullGetNearestSearch(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool fullGetNearestSearch = LuaDLL.luaL_checkboolean(L, 2);
			astarPath.fullGetNearestSearch = fullGetNearestSearch;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index fullGetNearestSearch on a nil value");
		}
	}

	/// <summary>
	/// Boolean setter. A non-boolean value in slot 2 raises a Lua error before anything is written.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_prioritizeGraphs(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool prioritizeGraphs = LuaDLL.luaL_checkboolean(L, 2);
			astarPath.prioritizeGraphs = prioritizeGraphs;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index prioritizeGraphs on a nil value");
		}
	}

	/// <summary>
	/// Float narrowing as in the other numeric setters. For example, 1e40 exceeds the float range
	/// and becomes infinity.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_prioritizeGraphsLimit(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			float prioritizeGraphsLimit = (float)LuaDLL.luaL_checknumber(L, 2);
			astarPath.prioritizeGraphsLimit = prioritizeGraphsLimit;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index prioritizeGraphsLimit on a nil value");
		}
	}

	/// <summary>
	/// Replaces the receiver's AstarColor object with the one in slot 2, checked by
	/// CheckObject&lt;AstarColor&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_colorSettings(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			global::Pathfinding.AstarColor colorSettings = (global::Pathfinding.AstarColor)ToLua.CheckObject<global::Pathfinding.AstarColor>(L, 2);
			astarPath.colorSettings = colorSettings;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index colorSettings on a nil value");
		}
	}

	/// <summary>
	/// Heuristic enum read from slot 2 with the Type-taking CheckObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_heuristic(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			global::Pathfinding.Heuristic heuristic = (global::Pathfinding.Heuristic)ToLua.CheckObject(L, 2, typeof(global::Pathfinding.Heuristic));
			astarPath.heuristic = heuristic;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index heuristic on a nil value");
		}
	}

	/// <summary>
	/// Number narrowed to float and stored as heuristicScale.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_heuristicScale(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			float heuristicScale = (float)LuaDLL.luaL_checknumber(L, 2);
			astarPath.heuristicScale = heuristicScale;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index heuristicScale on a nil value");
		}
	}

	/// <summary>
	/// The ThreadCount enum comes from slot 2. This is the same type that CalculateThreadCount
	/// accepts.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_threadCount(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			global::Pathfinding.ThreadCount threadCount = (global::Pathfinding.ThreadCount)ToLua.CheckObject(L, 2, typeof(global::Pathfinding.ThreadCount));
			astarPath.threadCount = threadCount;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index threadCount on a nil value");
		}
	}

	/// <summary>
	/// Number from slot 2, narrowed to float for maxFrameTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxFrameTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			float maxFrameTime = (float)LuaDLL.luaL_checknumber(L, 2);
			astarPath.maxFrameTime = maxFrameTime;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxFrameTime on a nil value");
		}
	}

	/// <summary>
	/// Boolean setter for batchGraphUpdates.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_batchGraphUpdates(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool batchGraphUpdates = LuaDLL.luaL_checkboolean(L, 2);
			astarPath.batchGraphUpdates = batchGraphUpdates;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index batchGraphUpdates on a nil value");
		}
	}

	/// <summary>
	/// Stores a float interval taken from the Lua number in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_graphUpdateBatchingInterval(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			float graphUpdateBatchingInterval = (float)LuaDLL.luaL_checknumber(L, 2);
			astarPath.graphUpdateBatchingInterval = graphUpdateBatchingInterval;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index graphUpdateBatchingInterval on a nil value");
		}
	}

	/// <summary>
	/// Replaces debugPathData with the PathHandler in slot 2, checked by
	/// CheckObject&lt;PathHandler&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_debugPathData(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			global::Pathfinding.PathHandler debugPathData = (global::Pathfinding.PathHandler)ToLua.CheckObject<global::Pathfinding.PathHandler>(L, 2);
			astarPath.debugPathData = debugPathData;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index debugPathData on a nil value");
		}
	}

	/// <summary>
	/// The cast from double to ushort truncates toward zero. For example, 3.7 is stored as 3, so
	/// fractional IDs from Lua lose their fraction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_debugPathID(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			ushort debugPathID = (ushort)LuaDLL.luaL_checknumber(L, 2);
			astarPath.debugPathID = debugPathID;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index debugPathID on a nil value");
		}
	}

	/// <summary>
	/// Static delegate setter. CheckDelegate turns the Lua value in slot 2 into an Action, and the
	/// field is replaced rather than added to. Assigning fnA and then fnB leaves only fnB attached.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnAwakeSettings(IntPtr L)
	{
		try
		{
			AstarPath.OnAwakeSettings = (Action)ToLua.CheckDelegate<Action>(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Replaces OnGraphPreScan with an OnGraphDelegate built from slot 2, which drops any handlers
	/// stored there before.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnGraphPreScan(IntPtr L)
	{
		try
		{
			AstarPath.OnGraphPreScan = (global::Pathfinding.OnGraphDelegate)ToLua.CheckDelegate<global::Pathfinding.OnGraphDelegate>(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Replaces OnGraphPostScan wholesale, the same way as set_OnGraphPreScan.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnGraphPostScan(IntPtr L)
	{
		try
		{
			AstarPath.OnGraphPostScan = (global::Pathfinding.OnGraphDelegate)ToLua.CheckDelegate<global::Pathfinding.OnGraphDelegate>(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds an OnPathDelegate from slot 2 and assigns it to the static OnPathPreSearch field,
	/// overwriting the previous value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnPathPreSearch(IntPtr L)
	{
		try
		{
			AstarPath.OnPathPreSearch = (global::Pathfinding.OnPathDelegate)ToLua.CheckDelegate<global::Pathfinding.OnPathDelegate>(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Overwrites the static OnPathPostSearch field with the converted delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnPathPostSearch(IntPtr L)
	{
		try
		{
			AstarPath.OnPathPostSearch = (global::Pathfinding.OnPathDelegate)ToLua.CheckDelegate<global::Pathfinding.OnPathDelegate>(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Assigns an OnScanDelegate to the static OnPreScan field, replacing its previous contents.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnPreScan(IntPtr L)
	{
		try
		{
			AstarPath.OnPreScan = (global::Pathfinding.OnScanDelegate)ToLua.CheckDelegate<global::Pathfinding.OnScanDelegate>(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Replaces OnPostScan with a delegate built from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnPostScan(IntPtr L)
	{
		try
		{
			AstarPath.OnPostScan = (global::Pathfinding.OnScanDelegate)ToLua.CheckDelegate<global::Pathfinding.OnScanDelegate>(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Overwrites OnLatePostScan. Previously stored handlers are dropped.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnLatePostScan(IntPtr L)
	{
		try
		{
			AstarPath.OnLatePostScan = (global::Pathfinding.OnScanDelegate)ToLua.CheckDelegate<global::Pathfinding.OnScanDelegate>(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Replaces the static OnGraphsUpdated delegate with the converted Lua value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnGraphsUpdated(IntPtr L)
	{
		try
		{
			AstarPath.OnGraphsUpdated = (global::Pathfinding.OnScanDelegate)ToLua.CheckDelegate<global::Pathfinding.OnScanDelegate>(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Converts slot 2 into an Action and assigns it to On65KOverflow, replacing the current
	/// handler set.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_On65KOverflow(IntPtr L)
	{
		try
		{
			AstarPath.On65KOverflow = (Action)ToLua.CheckDelegate<Action>(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Replaces the receiver's EuclideanEmbedding with the object in slot 2, which
	/// CheckObject&lt;EuclideanEmbedding&gt; must accept.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_euclideanEmbedding(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			global::Pathfinding.EuclideanEmbedding euclideanEmbedding = (global::Pathfinding.EuclideanEmbedding)ToLua.CheckObject<global::Pathfinding.EuclideanEmbedding>(L, 2);
			astarPath.euclideanEmbedding = euclideanEmbedding;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index euclideanEmbedding on a nil value");
		}
	}

	/// <summary>
	/// Last setter. It writes showGraphs from a checked boolean in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showGraphs(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AstarPath astarPath = (AstarPath)obj;
			bool showGraphs = LuaDLL.luaL_checkboolean(L, 2);
			astarPath.showGraphs = showGraphs;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showGraphs on a nil value");
		}
	}
}
