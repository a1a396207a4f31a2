/// <summary>
/// Exposes FairyGUI.GTree to Lua through the ToLua bridge. Register builds a Lua class for GTree on
/// top of GList's binding, then maps Lua names to the static callbacks below. Each callback reads
/// its arguments from the Lua stack at L, where slot 1 is the tree for instance calls. It picks an
/// overload by argument count, calls the matching GTree member, pushes any result and returns how
/// many values it pushed. C# exceptions are caught and passed to toluaL_exception rather than left
/// to cross back into native Lua code. The two delegate factories wrap Lua functions as GTree
/// callback delegates.
/// </summary>
public class FairyGUI_GTreeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Every RegFunction and RegVar call up to EndClass attaches to the class opened here.
		// Passing GList as the base lets Lua instances reach list members without this file
		// registering them again.
		L.BeginClass(typeof(FairyGUI.GTree), typeof(FairyGUI.GList), null);
		L.RegFunction("GetSelectedNode", GetSelectedNode);
		L.RegFunction("GetSelectedNodes", GetSelectedNodes);
		L.RegFunction("SelectNode", SelectNode);
		L.RegFunction("UnselectNode", UnselectNode);
		L.RegFunction("ExpandAll", ExpandAll);
		L.RegFunction("CollapseAll", CollapseAll);
		L.RegFunction("Setup_BeforeAdd", Setup_BeforeAdd);
		// "New" takes no arguments; any argument at all makes the constructor raise a Lua error.
		L.RegFunction("New", _CreateFairyGUI_GTree);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Properties get a getter and setter pair. rootNode below passes null for its setter, so
		// Lua has only a getter registered for it.
		L.RegVar("treeNodeRender", get_treeNodeRender, set_treeNodeRender);
		L.RegVar("treeNodeWillExpand", get_treeNodeWillExpand, set_treeNodeWillExpand);
		L.RegVar("rootNode", get_rootNode, null);
		L.RegVar("indent", get_indent, set_indent);
		L.RegVar("clickToExpand", get_clickToExpand, set_clickToExpand);
		// These two entries build delegate values rather than calling GTree methods. Lua code
		// calls them to turn a function into a TreeNodeWillExpandDelegate or a
		// TreeNodeRenderDelegate.
		L.RegFunction("TreeNodeWillExpandDelegate", FairyGUI_GTree_TreeNodeWillExpandDelegate);
		L.RegFunction("TreeNodeRenderDelegate", FairyGUI_GTree_TreeNodeRenderDelegate);
		L.EndClass();
	}

	/// <summary>
	/// Marks the method as a native callback so it can be handed to Lua as a C function. Every
	/// callback below carries the same attribute and returns the count of values it left on the
	/// stack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateFairyGUI_GTree(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// lua_gettop gives the number of arguments; with zero, a fresh tree is pushed as the
			// single return value.
			if (count == 0)
			{
				var obj = new FairyGUI.GTree();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FairyGUI.GTree.New");
			}
		}
		catch (System.Exception e)
		{
			// Turns the C# exception into a Lua error through toluaL_exception instead of letting
			// it propagate out of the callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetSelectedNode(System.IntPtr L)
	{
		try
		{
			// Exactly one argument, the tree itself, is required, and a different count fails
			// before the tree is read.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FairyGUI.GTree obj = (FairyGUI.GTree)LuaInterface.ToLua.CheckObject<FairyGUI.GTree>(L, 1);
			FairyGUI.GTreeNode o = obj.GetSelectedNode();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetSelectedNodes(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// One argument calls the parameterless GetSelectedNodes. Two arguments pass a
			// List<GTreeNode> held by Lua in slot 2 to the one-argument overload. Any other count
			// is rejected below, and either way the returned List is pushed back as one value.
			if (count == 1)
			{
				FairyGUI.GTree obj = (FairyGUI.GTree)LuaInterface.ToLua.CheckObject<FairyGUI.GTree>(L, 1);
				System.Collections.Generic.List<FairyGUI.GTreeNode> o = obj.GetSelectedNodes();
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 2)
			{
				FairyGUI.GTree obj = (FairyGUI.GTree)LuaInterface.ToLua.CheckObject<FairyGUI.GTree>(L, 1);
				System.Collections.Generic.List<FairyGUI.GTreeNode> arg0 = (System.Collections.Generic.List<FairyGUI.GTreeNode>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<FairyGUI.GTreeNode>));
				System.Collections.Generic.List<FairyGUI.GTreeNode> o = obj.GetSelectedNodes(arg0);
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: FairyGUI.GTree.GetSelectedNodes");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SelectNode(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Two arguments call the one-argument SelectNode; three arguments forward a boolean as
			// well.
			if (count == 2)
			{
				FairyGUI.GTree obj = (FairyGUI.GTree)LuaInterface.ToLua.CheckObject<FairyGUI.GTree>(L, 1);
				FairyGUI.GTreeNode arg0 = (FairyGUI.GTreeNode)LuaInterface.ToLua.CheckObject<FairyGUI.GTreeNode>(L, 2);
				obj.SelectNode(arg0);
				return 0;
			}
			else if (count == 3)
			{
				FairyGUI.GTree obj = (FairyGUI.GTree)LuaInterface.ToLua.CheckObject<FairyGUI.GTree>(L, 1);
				FairyGUI.GTreeNode arg0 = (FairyGUI.GTreeNode)LuaInterface.ToLua.CheckObject<FairyGUI.GTreeNode>(L, 2);
				// luaL_checkboolean requires slot 3 to be a Lua boolean, which becomes the second
				// argument of SelectNode.
				bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
				obj.SelectNode(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: FairyGUI.GTree.SelectNode");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnselectNode(System.IntPtr L)
	{
		try
		{
			// Needs the tree plus one node, and slot 2 must convert to GTreeNode or the call
			// fails.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			FairyGUI.GTree obj = (FairyGUI.GTree)LuaInterface.ToLua.CheckObject<FairyGUI.GTree>(L, 1);
			FairyGUI.GTreeNode arg0 = (FairyGUI.GTreeNode)LuaInterface.ToLua.CheckObject<FairyGUI.GTreeNode>(L, 2);
			obj.UnselectNode(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ExpandAll(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// With only the tree, ExpandAll runs without a node; with a node in slot 2, that node
			// goes to the one-argument overload. CollapseAll below dispatches the same way.
			if (count == 1)
			{
				FairyGUI.GTree obj = (FairyGUI.GTree)LuaInterface.ToLua.CheckObject<FairyGUI.GTree>(L, 1);
				obj.ExpandAll();
				return 0;
			}
			else if (count == 2)
			{
				FairyGUI.GTree obj = (FairyGUI.GTree)LuaInterface.ToLua.CheckObject<FairyGUI.GTree>(L, 1);
				FairyGUI.GTreeNode arg0 = (FairyGUI.GTreeNode)LuaInterface.ToLua.CheckObject<FairyGUI.GTreeNode>(L, 2);
				obj.ExpandAll(arg0);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: FairyGUI.GTree.ExpandAll");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CollapseAll(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FairyGUI.GTree obj = (FairyGUI.GTree)LuaInterface.ToLua.CheckObject<FairyGUI.GTree>(L, 1);
				obj.CollapseAll();
				return 0;
			}
			else if (count == 2)
			{
				FairyGUI.GTree obj = (FairyGUI.GTree)LuaInterface.ToLua.CheckObject<FairyGUI.GTree>(L, 1);
				FairyGUI.GTreeNode arg0 = (FairyGUI.GTreeNode)LuaInterface.ToLua.CheckObject<FairyGUI.GTreeNode>(L, 2);
				obj.CollapseAll(arg0);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: FairyGUI.GTree.CollapseAll");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Setup_BeforeAdd(System.IntPtr L)
	{
		try
		{
			// Needs exactly three arguments: the tree, a ByteBuffer object and a number.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			FairyGUI.GTree obj = (FairyGUI.GTree)LuaInterface.ToLua.CheckObject<FairyGUI.GTree>(L, 1);
			FairyGUI.Utils.ByteBuffer arg0 = (FairyGUI.Utils.ByteBuffer)LuaInterface.ToLua.CheckObject<FairyGUI.Utils.ByteBuffer>(L, 2);
			// luaL_checknumber yields a double and the cast truncates toward zero, so 2.7 becomes
			// 2 and -1.5 becomes -1.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.Setup_BeforeAdd(arg0,arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_treeNodeRender(System.IntPtr L)
	{
		// o is declared outside the try so the catch can pass whatever was read from slot 1,
		// possibly still null, along with the message.
		object o = null;

		try
		{
			// ToObject does no type check here. If slot 1 is not a GTree, the cast on the next
			// line throws and the catch reports it.
			o = LuaInterface.ToLua.ToObject(L, 1);
			FairyGUI.GTree.TreeNodeRenderDelegate ret = ((FairyGUI.GTree)o).treeNodeRender;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// The message names the property, so a Lua error caused by a nil or wrong receiver
			// points at the field being read.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index treeNodeRender on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_treeNodeWillExpand(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FairyGUI.GTree.TreeNodeWillExpandDelegate ret = ((FairyGUI.GTree)o).treeNodeWillExpand;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index treeNodeWillExpand on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_rootNode(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FairyGUI.GTreeNode ret = ((FairyGUI.GTree)o).rootNode;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index rootNode on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_indent(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			int ret = ((FairyGUI.GTree)o).indent;
			// indent and clickToExpand are both ints in C# and reach Lua as integers;
			// clickToExpand is not a boolean here.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index indent on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_clickToExpand(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			int ret = ((FairyGUI.GTree)o).clickToExpand;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index clickToExpand on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_treeNodeRender(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FairyGUI.GTree obj = (FairyGUI.GTree)o;
			// CheckDelegate converts the value in slot 2 into a TreeNodeRenderDelegate. Plain
			// assignment then replaces the previous callback entirely rather than adding to it.
			FairyGUI.GTree.TreeNodeRenderDelegate arg0 = (FairyGUI.GTree.TreeNodeRenderDelegate)LuaInterface.ToLua.CheckDelegate<FairyGUI.GTree.TreeNodeRenderDelegate>(L, 2);
			obj.treeNodeRender = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index treeNodeRender on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_treeNodeWillExpand(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FairyGUI.GTree obj = (FairyGUI.GTree)o;
			FairyGUI.GTree.TreeNodeWillExpandDelegate arg0 = (FairyGUI.GTree.TreeNodeWillExpandDelegate)LuaInterface.ToLua.CheckDelegate<FairyGUI.GTree.TreeNodeWillExpandDelegate>(L, 2);
			obj.treeNodeWillExpand = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index treeNodeWillExpand on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_indent(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FairyGUI.GTree obj = (FairyGUI.GTree)o;
			// Uses the same truncating cast as Setup_BeforeAdd, so setting indent to 12.9 from Lua
			// stores 12.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.indent = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index indent on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_clickToExpand(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FairyGUI.GTree obj = (FairyGUI.GTree)o;
			// clickToExpand takes a number, not a boolean, and is truncated to int before
			// assignment.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.clickToExpand = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index clickToExpand on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FairyGUI_GTree_TreeNodeWillExpandDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// One argument wraps a plain Lua function. Any other count reads slot 1 as the
			// function and slot 2 as a table, and passes the table to Create as self along with
			// the function.
			if (count == 1)
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
				var d = LuaInterface.DelegateTraits<FairyGUI.GTree.TreeNodeWillExpandDelegate>.Create(func);
				LuaInterface.ToLua.Push(L, d);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				var d = LuaInterface.DelegateTraits<FairyGUI.GTree.TreeNodeWillExpandDelegate>.Create(func, self);
				LuaInterface.ToLua.Push(L, d);
			}
			// Both branches leave the new delegate as the single return value.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FairyGUI_GTree_TreeNodeRenderDelegate(System.IntPtr L)
	{
		try
		{
			// Uses the same two-way dispatch as the expand delegate factory above, producing a
			// TreeNodeRenderDelegate instead.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 1)
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
				var d = LuaInterface.DelegateTraits<FairyGUI.GTree.TreeNodeRenderDelegate>.Create(func);
				LuaInterface.ToLua.Push(L, d);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				var d = LuaInterface.DelegateTraits<FairyGUI.GTree.TreeNodeRenderDelegate>.Create(func, self);
				LuaInterface.ToLua.Push(L, d);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
