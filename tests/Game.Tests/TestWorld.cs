using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Test helper: a fresh engine world whose persistent folder is a new temporary folder and whose
/// data and streaming-assets folders are the test data shipped beside the tests.
/// </summary>
public static class TestWorld
{
    public static readonly string DataRoot = Path.Combine(AppContext.BaseDirectory, "Data");

    public static string Begin()
    {
        Host.Reset();
        // the settings are read once a run, from the streaming-assets folder this test sets
        typeof(GlobalConfigComponent).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        string temp = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(temp);
        Application.persistentDataPath = temp;
        Application.dataPath = Path.Combine(DataRoot, "Assets");
        Application.streamingAssetsPath = Path.Combine(DataRoot, "Assets", "StreamingAssets");
        return temp;
    }

    /// <summary>Collects every log line the engine reports while the world runs.</summary>
    public static List<string> CaptureLog()
    {
        var lines = new List<string>();
        Application.logMessageReceived += (msg, stack, type) => lines.Add(type + ": " + msg);
        return lines;
    }
}
