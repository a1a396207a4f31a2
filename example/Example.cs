// The start: plays Unity's part for the game's scripts and no more. Sets the Application paths and the
// Screen size, starts the stand-in game server on the port in GlobalProto.json, registers the scenes
// ("Launch": camera + hot_update panel + Downloader; "Init": GameLoader, CameraRoot, Map, ...), loads
// "Launch" and runs frames until the game has started; then pause/focus/quit. Exit code 0 on success.
//   dotnet run --project example [persistentDataPath]
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Example
{
    static GTextField title;
    static GButton button;

    public static int Main(string[] args)
    {
        // The repository (its Assets folder) as recorded at build time.
        string root = typeof(Example).Assembly.GetCustomAttribute<AssemblyMetadataAttribute>().Value;
        Application.dataPath = Path.Combine(root, "Assets");
        Application.streamingAssetsPath = Path.Combine(root, "Assets", "StreamingAssets");
        string persistent = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.Combine(AppContext.BaseDirectory, "persistent");
        if (args.Length == 0 && Directory.Exists(persistent)) Directory.Delete(persistent, true); // each run starts as a fresh install
        Directory.CreateDirectory(persistent);
        Application.persistentDataPath = persistent;
        Screen.width = 750;
        Screen.height = 1334;
        Step("data " + Application.dataPath + ", persistent " + persistent);

        string address = APP.GlobalConfigComponent.GlobalProto.Address ?? "";
        var server = new GameServer();
        try { server.Start(int.Parse(address.Substring(address.LastIndexOf(':') + 1))); }
        catch (Exception e) { Step("cannot start the game server on " + address + ": " + e.Message); return 1; }
        Step("game server on " + address + ", data " + GameServer.DefaultDataDir);
        try { return Run(server); }
        finally { server.Stop(); }
    }

    static int Run(GameServer server)
    {
        Host.RegisterScene("Launch", BuildLaunch);
        Host.RegisterScene("Init", BuildInit);
        SceneManager.LoadScene("Launch");
        Step("scene Launch: Downloader starts");

        var clock = Stopwatch.StartNew();
        string shown = null;
        bool Frames(Func<bool> done, string what)
        {
            while (!done())
            {
                if (clock.Elapsed.TotalSeconds > 30) { Step("timeout waiting for " + what); return false; }
                Host.Frame();
                Thread.Sleep(5); // HTTP runs on wall-clock time
                if (title != null && !title.isDisposed && title.text != shown)
                {
                    shown = title.text;
                    Step("title: " + shown.Replace("\n", " | "));
                }
                if (button != null && !button.isDisposed && button.visible) { Step("Downloader shows the button '" + button.text + "': failed"); return false; }
            }
            return true;
        }

        if (!Frames(() => APP.GlobalConfigComponent.ServerInfo != null, "the server info")) return 1;
        Step("server info: " + APP.GlobalConfigComponent.ServerInfoStr);
        if (!Frames(() => SceneManager.GetActiveScene().name == "Init", "the Init scene")) return 1;
        Step("scene Init loaded; ClientVersion " + APP.ClientVersion);
        foreach (string f in Directory.GetFiles(PathHelper.AppHotfixResPath, "*", SearchOption.AllDirectories))
            Step("hot-update file " + Path.GetRelativePath(PathHelper.AppHotfixResPath, f));
        if (!Frames(() => APP.GameInit, "init_game")) return 1;
        Step("init_game has run; update_game each frame");
        if (!Frames(() => server.Records.Exists(r => r.Contains(";113;")), "the 113 analytics record")) return 1;
        Host.Run(1f);
        Step("log server received " + server.Records.Count + " records");

        Host.SendApplicationPause(true);
        Host.SendApplicationPause(false);
        Host.SendApplicationFocus(false);
        Host.SendApplicationFocus(true);
        Host.Frame();
        Host.SendApplicationQuit();
        Step("quit; done");
        return 0;
    }

    /// <summary>The launch scene: main camera; the hot_update panel with Downloader.</summary>
    static void BuildLaunch()
    {
        var cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        UIPackage.AddPackage("FairyGUI/hot_update");
        var go = new GameObject("Downloader");
        UIPanel panel = go.AddComponent<UIPanel>();
        panel.packageName = "hot_update";
        panel.componentName = "hot_update";
        panel.fitScreen = FitScreen.FitSize;
        go.AddComponent<Downloader>();
        title = panel.ui.GetChild("title").asTextField;
        button = panel.ui.GetChild("download_btn").asButton;
    }

    /// <summary>The Init scene: CameraRoot (CameraCtrl, its MainCamera child "Camera" and projector), Map,
    /// ShadowProjectorObjects, AstarPath, and GameLoader (DebugGUI, GameInit) last, when the rest is there.</summary>
    static void BuildInit()
    {
        var cameraRoot = new GameObject("CameraRoot");
        cameraRoot.SetActive(false); // CameraCtrl's Awake needs its fields set first
        var cam = new GameObject("Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.transform.SetParent(cameraRoot.transform, false);
        var projector = new GameObject("SceneShadowProjector");
        projector.transform.SetParent(cameraRoot.transform, false);
        cameraRoot.AddComponent<CameraCtrl>().sceneShadowProjector = projector;
        cameraRoot.SetActive(true);
        new GameObject("Map");
        new GameObject("ShadowProjectorObjects");
        new GameObject("AstarPath").AddComponent<AstarPath>();
        var loader = new GameObject("GameLoader");
        loader.AddComponent<DebugGUI>();
        loader.AddComponent<GameInit>();
    }

    static void Step(string text) => Console.WriteLine("[start] " + text);
}
