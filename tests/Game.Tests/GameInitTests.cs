using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using Xunit;

/// <summary>
/// GameInit on the Lua bundle and config archive in Data/Game: the Lua game started, fed each frame and
/// told of pause; its loader, script and handler failures. Lua effects are seen through its prints.
/// </summary>
public class GameInitTests : IDisposable
{
    // APP.GameInit outlives the GameInit object in the program too; put it back for the other tests.
    public void Dispose()
    {
        Host.Reset();
        APP.GameInit = false;
    }

    static List<string> Begin()
    {
        TestWorld.Begin();
        Application.dataPath = Path.Combine(TestWorld.DataRoot, "Game");
        Application.streamingAssetsPath = Path.Combine(TestWorld.DataRoot, "Game", "StreamingAssets");
        return TestWorld.CaptureLog();
    }

    static GameInit AddGameInit()
    {
        return new GameObject("GameLoader").AddComponent<GameInit>();
    }

    [Fact]
    public void GameInit_RunsLuaGameEachFrame()
    {
        List<string> log = Begin();
        int started = 0;
        Action onStart = () => started++;
        GameLoop.onStart += onStart;
        try
        {
            AddGameInit();
            Host.Run(3 / 60f);
            Host.SendApplicationPause(true);
        }
        finally
        {
            GameLoop.onStart -= onStart;
        }

        int init = log.IndexOf("Log: init_game " + Application.dataPath + "/Logic/Luas/ hp=10");
        Assert.True(init >= 0, string.Join("\n", log));
        Assert.True(log.IndexOf("Log: update_game 1") > init, string.Join("\n", log));
        Assert.Contains("Log: update_game 3", log);
        Assert.DoesNotContain("Log: update_game 4", log);
        Assert.Contains("Log: require listed: bundle", log);
        Assert.Equal("Log: pause true", log[log.Count - 1]);
        Assert.Equal(1, started);
    }

    [Fact]
    public void GameInit_LogsLoaderScriptAndHandlerFailures()
    {
        List<string> log = Begin();
        // The hot-update copy of the config archive wins over the packaged one.
        Directory.CreateDirectory(PathHelper.AppHotfixResPath);
        using (ZipArchive zip = ZipFile.Open(PathHelper.AppHotfixResPath + "/config.zip", ZipArchiveMode.Create))
        using (StreamWriter w = new StreamWriter(zip.CreateEntry("game.txt").Open()))
        {
            w.Write("hot");
        }
        Action fail = () => throw new InvalidOperationException("late boom");
        Action failUpdate = () => throw new InvalidOperationException("update boom");
        GameLoop.onLateUpdate += fail;
        GameLoop.onUpdate += failUpdate;
        try
        {
            GameInit game = AddGameInit();
            Host.Run(2 / 60f);
            game.BeforeBundleLoad("missing.lua");
        }
        finally
        {
            GameLoop.onLateUpdate -= fail;
            GameLoop.onUpdate -= failUpdate;
        }

        Assert.Contains("Log: init_game " + Application.dataPath + "/Logic/Luas/ hot", log);
        Assert.Contains(log, l => l.StartsWith("Log: require secret: module 'secret' not found"));
        Assert.Contains("Log: ++++++++++++++++fileName+++++++++++++++secret.lua", log);
        Assert.Equal(2, log.FindAll(l => l.Contains("late boom")).Count);
        // a failing update handler is logged, and the game still starts and runs each frame
        Assert.Equal(2, log.FindAll(l => l.Contains("update boom")).Count);
        Assert.Contains("Log: update_game 2", log);
        Assert.Equal("Error: **** fail to get lua module file: missing.lua", log[log.Count - 1]);
    }

    [Fact]
    public void GenActionJson_ReturnsOutActionFileText()
    {
        List<string> log = Begin();
        GameInit game = AddGameInit();
        log.Clear();

        string json = game.GenActionJson();

        Assert.Equal("{\"given\":\"" + Application.dataPath + "/Logic/Luas/\"}", json);
        // Its own state reads modules from the Logic/Luas search paths.
        Assert.Contains("Log: require listed: logic", log);
    }
}
