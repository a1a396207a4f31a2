/*
 * Exercises the Lua bindings for GameLoader, GameSaveManager, FairyGUI's GTree and AstarPath
 * through LuaTestState.Run. Run wraps a Lua body in a function, passes C# objects in as its
 * varargs and returns the first result. Each test joins several results from one Lua call into a
 * delimited string, then checks the matching C# state directly. Each test ends by calling a member
 * wrongly inside pcall and matching the wrap's error text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FairyGUI;
using UnityEngine;
using Xunit;

/// <summary>
/// Each wrap registered by LuaBinder, driven from Lua: its main path and one checked mistake.
/// </summary>
public class LuaWrapTests
{
    [Fact]
    public void GameLoader_ReadsConfigFilesAndConfigManagerFromLua()
    {
        using var lua = new LuaTestState();
        // Config files are read relative to DefInfo.CONFIG_URL. The maps folder gives
        // LoadFilesString a directory with two files.
        Directory.CreateDirectory(DefInfo.CONFIG_URL + "maps");
        File.WriteAllText(DefInfo.CONFIG_URL + "hero.txt", "hp=10");
        File.WriteAllText(DefInfo.CONFIG_URL + "maps/a.txt", "1");
        File.WriteAllText(DefInfo.CONFIG_URL + "maps/b.txt", "2");

        // Two loaders show that each has its own ConfigManager, and that the property can be set
        // to another loader's manager and to nil.
        string r = lua.Run(@"
            local gl = GameLoader.New()
            local other = GameLoader.New()
            local cm = gl.ConfigManager
            local separate = cm ~= nil and other.ConfigManager ~= cm
            other.ConfigManager = cm
            local shared = other.ConfigManager == cm
            other.ConfigManager = nil
            return table.concat({ gl:LoadFileString('hero.txt'), '[' .. gl:LoadFileString('none.txt') .. ']',
                tostring(separate), tostring(shared), tostring(other.ConfigManager == nil), tostring(gl) }, '|')");
        // A missing file yields an empty string, shown as [], and tostring on the userdata gives
        // the C# type's full name.
        Assert.Equal("hp=10|[]|true|true|true|" + typeof(GameLoader).FullName, r);

        // LoadFilesString returns a .NET list, indexed from 0 and sized by Count. The names are
        // sorted so the check does not depend on directory enumeration order.
        string files = lua.Run(@"
            local list, names = GameLoader.New():LoadFilesString('maps'), {}
            for i = 0, list.Count - 1 do names[#names + 1] = list[i] end
            table.sort(names)
            return table.concat(names, ',')");
        Assert.Equal("a.txt,b.txt", files);

        string err = lua.Run("local ok, e = pcall(function() return GameLoader.New():LoadFileString(true) end) return tostring(ok) .. ' ' .. e");
        Assert.Contains("false", err);
        // The message says argument #2 because, in a colon call, self is argument #1.
        Assert.Contains("bad argument #2 to 'LoadFileString' (string expected, got boolean)", err);
    }

    [Fact]
    public void GameSaveManager_SavesAndLoadsFromLua()
    {
        using var lua = new LuaTestState();
        // The save name carries .txt, but the load uses slot1 with no extension and still finds
        // the file.
        string r = lua.Run(@"
            local sm = GameSaveManager.New()
            local ok = sm:SaveGame('slot1.txt', 'saves', '{""lv"":3}')
            return tostring(ok) .. '|' .. sm:LoadGame('slot1', 'saves') .. '|[' .. sm:LoadGame('none', 'saves') .. ']'");
        // Loading a slot that was never saved returns an empty string.
        Assert.Equal("true|{\"lv\":3}|[]", r);
        // The path is a plain concatenation of SAVE_URL, the folder and the name, with .json in
        // place of .txt.
        Assert.True(File.Exists(DefInfo.SAVE_URL + "saves" + "slot1.json"));

        // The constructor takes no arguments, so passing one fails with the ctor message.
        string err = lua.Run("local ok, e = pcall(GameSaveManager.New, 1) return tostring(ok) .. ' ' .. e");
        Assert.Equal("false invalid arguments to ctor method: GameSaveManager.New", err);
        err = lua.Run("local sm = GameSaveManager.New() local ok, e = pcall(function() sm:LoadGame('a') end) return e");
        // LoadGame counts self, so a call with one Lua argument is reported as taking 2.
        Assert.Contains("no overload for method 'LoadGame' takes '2' arguments", err);
    }

    [Fact]
    public void GTree_DelegatesExpansionAndSelectionFromLua()
    {
        // A folder node with one leaf sits under the root. The node built with true is the one
        // that fires the expand events in Lua.
        using var lua = new LuaTestState();
        var tree = new GTree();
        var folder = new GTreeNode(true);
        var leaf = new GTreeNode(false);
        folder.AddChild(leaf);
        tree.rootNode.AddChild(folder);

        // step clears log before each action. treeNodeRender logs every rendered node with the Lua
        // type of its cell. The expand delegate is bound with handler as self, so its tag appears
        // in the log.
        string r = lua.Run(@"
            local tree, folder, leaf = ...
            local log = {}
            local function name(n) return n == folder and 'folder' or n == leaf and 'leaf' or '?' end
            local function step(f) log = {} f() return table.concat(log, ',') end
            tree.treeNodeRender = function(node, cell) log[#log + 1] = 'render:' .. name(node) .. ':' .. type(cell) end
            local handler = { tag = 'will' }
            function handler:onExpand(node, expand) log[#log + 1] = self.tag .. ':' .. name(node) .. ':' .. tostring(expand) end
            tree.treeNodeWillExpand = FairyGUI.GTree.TreeNodeWillExpandDelegate(handler.onExpand, handler)
            local out = { step(function() tree:ExpandAll() end), step(function() tree:CollapseAll() end),
                step(function() tree:SelectNode(leaf) end), name(tree:GetSelectedNode()) }
            tree:UnselectNode(leaf)
            out[#out + 1] = tostring(tree:GetSelectedNode())
            tree.indent = 24
            tree.clickToExpand = 1
            out[#out + 1] = tree.indent .. ',' .. tree.clickToExpand .. ',' .. tostring(tree.rootNode ~= nil)
            local made = FairyGUI.GTree.New()
            out[#out + 1] = tostring(made.rootNode ~= nil and made ~= tree)
            return table.concat(out, '|')", tree, folder, leaf);
        // ExpandAll fires the will-expand handler once for the folder, then renders leaf before
        // folder. CollapseAll renders only the folder. Selecting the leaf expands the folder
        // again, and after UnselectNode the selected node is nil.
        Assert.Equal("will:folder:true,render:leaf:userdata,render:folder:userdata|will:folder:false,render:folder:userdata|"
            + "will:folder:true,render:leaf:userdata,render:folder:userdata|leaf|nil|24,1,true|true", r);
        // Values set from Lua are seen on the C# object.
        Assert.Equal(24, tree.indent);
        Assert.Equal(1, tree.clickToExpand);

        tree.SelectNode(folder);
        // GetSelectedNodes comes back as a .NET list, so Lua reads it from index 0.
        Assert.True(lua.Run<bool>("local tree, folder = ... local s = tree:GetSelectedNodes() return s.Count == 1 and s[0] == folder", tree, folder));

        // From Lua, rootNode can be read but not assigned.
        string err = lua.Run("local tree, leaf = ... local ok, e = pcall(function() tree.rootNode = leaf end) return tostring(ok) .. ' ' .. e", tree, leaf);
        Assert.Contains("false", err);
        Assert.Contains("rootNode is read-only", err);
        // An object passed into Lua and returned comes back as the same C# instance.
        Assert.Same(tree, lua.Run<GTree>("local tree = ... return tree", tree));
    }

    [Fact]
    public void AstarPath_MembersScanAndEventsFromLua()
    {
        using var lua = new LuaTestState();
        // Adding the component sets AstarPath.active, which the Lua code reads.
        AstarPath astar = new GameObject("A*").AddComponent<AstarPath>();
        Assert.Same(astar, AstarPath.active);

        // GetTagNames arrives as a Lua table, so # and [1] apply. OnPostScan records 'post' only
        // when the scanned instance equals the userdata a.
        string r = lua.Run(@"
            local a = AstarPath.active
            local tags = a:GetTagNames()
            local found = AstarPath.FindTagNames()
            hits = {}
            AstarPath.OnPostScan = function(script) hits[#hits + 1] = script == a and 'post' or 'other' end
            a:Scan()
            a.maxNearestNodeDistance = 42.5
            a.showNavGraphs = false
            return table.concat({ type(tags), #tags, tags[1], tostring(#found == #tags), table.concat(hits, ','),
                a.maxNearestNodeDistance, tostring(a.showNavGraphs), tostring(a.isScanning), tostring(a == AstarPath.active) }, '|')");
        string[] tags = astar.GetTagNames();
        // The expected string is built from the C# tag array, so the check follows whatever tags
        // the component holds.
        Assert.Equal($"table|{tags.Length}|{tags[0]}|true|post|42.5|false|false|true", r);
        Assert.Equal(42.5f, astar.maxNearestNodeDistance);
        Assert.False(astar.showNavGraphs);
        // the delegate made from Lua and the userdata it compares survive both collectors
        GC.Collect();
        GC.WaitForPendingFinalizers();
        // Lua's collector runs after .NET's finalizers, and then a scan from C# must still reach
        // the Lua callback.
        lua.Run("collectgarbage()");
        astar.Scan();
        Assert.Equal("post,post", lua.Run("return table.concat(hits, ',')"));
        // a pause from Lua holds no later path back
        var path = new Pathfinding.Path { startPoint = Vector3.zero, endPoint = new Vector3(3, 0, 4) };
        // The path comes in as a Lua argument and is started right after the pause.
        lua.Run("local p = ... AstarPath.active:PausePathfinding() AstarPath.StartPath(p)", path);
        Assert.Equal(new[] { Vector3.zero, new Vector3(3, 0, 4) }, path.vectorPath);

        // Scan with two arguments matches no overload. GetTagNames with one argument counts self
        // and is reported as taking 2.
        string err = lua.Run("local a = AstarPath.active local _, e1 = pcall(function() a:Scan(1, 2) end) local _, e2 = pcall(function() a:GetTagNames(1) end) return e1 .. '\\n' .. e2");
        Assert.Contains("invalid arguments to method: AstarPath.Scan", err);
        Assert.Contains("no overload for method 'GetTagNames' takes '2' arguments", err);
        // isScanning has no setter exposed to Lua.
        err = lua.Run("local _, e = pcall(function() AstarPath.active.isScanning = true end) return e");
        Assert.Contains("isScanning is read-only", err);
    }
}
