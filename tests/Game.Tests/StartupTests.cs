/*
 * Runs the launch scene's Downloader end to end against a GameServer listening on loopback. Begin
 * copies the packaged StreamingAssets into a temporary folder with port and version settings,
 * writes the server's config, version list and hot file, optionally starts the server, registers
 * builders for the Launch and Init scenes and loads Launch. Until then pumps frames with short
 * sleeps, forwarding GameLoop.onUpdate once Init has been requested, until a condition holds or
 * time runs out. The tests cover a full update with analytics records, a retry once an unreachable
 * server comes up, a newer remote name that offers a store link, and a retry after a checksum
 * mismatch.
 */
using System;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The launch scene's Downloader (start-up, hot update, analytics) against the stand-in game
/// server, started in-process on a free loopback port.</summary>
public class StartupTests : IDisposable
{
    /// <summary>
    /// One server per test instance; xUnit builds a new instance for each test and calls Dispose
    /// after it, which stops the server.
    /// </summary>
    readonly GameServer server = new GameServer();
    int port;
    string serverData;
    /// <summary>
    /// Set by the Init scene builder; it is the signal that the Downloader finished and moved on.
    /// </summary>
    bool initRequested;
    GTextField title;
    GButton button;

    public void Dispose() => server.Stop();

    /// <summary>A fresh world set up as example/ does it: a copy of the test StreamingAssets whose GlobalProto points at
    /// a free port, packaged version 1.9.0_1 on channel 7 (1.10.0 is newer); the launch scene (hot_update panel + Downloader) loaded.
    /// Server data: key "test_config"; res/version.json at remoteName/remoteCode listing test.ab/Cube.prefab (as
    /// packaged) and test.ab/hot.txt ("hot &lt;code&gt;", served as servedHot when given).</summary>
    void Begin(string remoteName, int remoteCode, string servedHot = null, bool serve = true)
    {
        string temp = TestWorld.Begin();
        // Clears any handler left by an earlier test so Until forwards only what this run
        // registers.
        GameLoop.onUpdate = null;
        // Binding to port 0 lets the OS pick a free port; the listener is stopped at once so the
        // server can bind that port later.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        string packaged = Application.streamingAssetsPath, sa = Path.Combine(temp, "StreamingAssets");
        foreach (string f in Directory.GetFiles(packaged, "*", SearchOption.AllDirectories))
            Write(Path.Combine(sa, Path.GetRelativePath(packaged, f)), File.ReadAllBytes(f));
        Write(sa + "/GlobalProto.json", "{\"Address\":\"127.0.0.1:" + port + "\",\"ConfigKey\":\"test_config\"}");
        // Packaged version 1.9.0 code 1 on channel 7, which ClientVersion reports as "1.9.0_1"
        // until an update succeeds.
        Write(sa + "/LocalVerInfo.json", "{\"resVer\":{\"name\":\"1.9.0\",\"code\":1,\"channelId\":7}}");
        Write(sa + "/ToluaCoreLuaFile.json", "[]");
        // Redirecting to the copy keeps the test's config writes out of the shared test data.
        Application.streamingAssetsPath = sa;

        serverData = Path.Combine(temp, "server");
        // The {port} placeholders come back with the real port, as the ServerInfo assertions show.
        Write(serverData + "/test_config.json",
            "{\"log_ip\":\"127.0.0.1:{port}\",\"download_url\":\"http://127.0.0.1:{port}/store\",\"res_url\":\"http://127.0.0.1:{port}/res\"}");
        // The listing's MD5 and size are always computed from "hot <code>", while the served file
        // can differ via servedHot, which is how a bad download is produced.
        byte[] hot = Encoding.UTF8.GetBytes("hot " + remoteCode);
        Write(serverData + "/res/test.ab/hot.txt", servedHot ?? "hot " + remoteCode);
        // Cube.prefab is listed with the packaged bytes, so only hot.txt differs from what is
        // installed.
        Write(serverData + "/res/version.json", "{\"resVer\":{\"name\":\"" + remoteName + "\",\"code\":" + remoteCode + ",\"channelId\":0},\"files\":["
            + Entry("test.ab/Cube.prefab", File.ReadAllBytes(sa + "/test.ab/Cube.prefab")) + "," + Entry("test.ab/hot.txt", hot) + "]}");
        // With serve false the port stays closed and the first server request fails.
        if (serve) server.Start(port, serverData);

        Host.RegisterScene("Init", () => initRequested = true);
        // The builder captures the panel's title and download button so tests can read messages
        // and click retry.
        Host.RegisterScene("Launch", () =>
        {
            UIPackage.AddPackage("FairyGUI/hot_update");
            var go = new GameObject("Downloader");
            UIPanel panel = go.AddComponent<UIPanel>();
            panel.packageName = "hot_update";
            panel.componentName = "hot_update";
            go.AddComponent<Downloader>();
            title = panel.ui.GetChild("title").asTextField;
            button = panel.ui.GetChild("download_btn").asButton;
        });
        SceneManager.LoadScene("Launch");
    }

    /// <summary>
    /// E.g. "hot 5" gives size 5 and the lowercase hex MD5 of those five bytes.
    /// </summary>
    static string Entry(string name, byte[] data) =>
        "{\"name\":\"" + name + "\",\"size\":" + data.Length + ",\"md5\":\"" + Convert.ToHexString(MD5.HashData(data)).ToLower() + "\"}";

    static void Write(string path, string text) => Write(path, Encoding.UTF8.GetBytes(text));

    static void Write(string path, byte[] data)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, data);
    }

    /// <summary>Frames with short sleeps (HTTP takes wall-clock time) until done, at most the given seconds.</summary>
    bool Until(Func<bool> done, double seconds = 10)
    {
        var clock = Stopwatch.StartNew();
        while (!done())
        {
            // Timing out returns false instead of throwing, so a test can also assert that
            // something does not happen within a short wait.
            if (clock.Elapsed.TotalSeconds > seconds) return false;
            Host.Frame();
            // The real Init scene's GameInit forwards Update to GameLoop.onUpdate; this test's Init scene is empty.
            if (initRequested) GameLoop.onUpdate?.Invoke();
            // The sleep gives the HTTP traffic, which runs on wall-clock time, a chance to
            // progress between frames.
            Thread.Sleep(2);
        }
        return true;
    }

    /// <summary>
    /// Returns the first server record containing the fragment, split on ';', or null when none has
    /// arrived yet.
    /// </summary>
    string[] Record(string part) => server.Records.Find(r => r.Contains(part))?.Split(';');

    static string Hot(string file) => Path.Combine(PathHelper.AppHotfixResPath, file);

    [Fact]
    public void StartUpFetchesServerInfoUpdatesAndLoadsInit()
    {
        // Same name 1.9.0 but code 5, so resources are updated rather than the app being refused.
        Begin("1.9.0", 5);

        Assert.True(Until(() => initRequested));
        Assert.Equal("http://127.0.0.1:" + port + "/res", APP.GlobalConfigComponent.ServerInfo.res_url);
        Assert.Contains("\"log_ip\":\"127.0.0.1:" + port + "\"", APP.GlobalConfigComponent.ServerInfoStr);
        Assert.Equal("hot 5", File.ReadAllText(Hot("test.ab/hot.txt")));
        Assert.True(File.Exists(Hot("test.ab/Cube.prefab"))); // the packaged bundle copied beside the changed file
        Assert.True(File.Exists(Hot("HotVersion.json")));
        // After the update the version comes from the remote list: name 1.9.0, code 5.
        Assert.Equal("1.9.0_5", APP.ClientVersion);
        Assert.Equal("Init", SceneManager.GetActiveScene().name);

        // Analytics: an error logged in the Init scene becomes a 104 record; queued records go out every 5 s.
        Debug.LogError("boom");
        // Fifteen seconds leaves room for at least two five-second flushes.
        Assert.True(Until(() => Record(";113;1.9.0_5;") != null && Record(";104;Init;") != null, 15));
        // table;uid;uuid;channel;name_code;date;count;100;first start;apn;device;udid;idfa
        string[] active = Record(";100;");
        // The start record carries channel 7 from LocalVerInfo and the packaged 1.9.0_1, sent
        // before the update applied; index 5 holds the date and is not compared.
        Assert.Equal(new[] { "client", "", "", "7", "1.9.0_1" }, active[..5]);
        Assert.Equal(new[] { "1", "100" }, active[6..8]);
        Assert.Equal(13, active.Length);
        // This record carries count 2 and the updated version.
        Assert.Equal(new[] { "2", "113", "1.9.0_5" }, Record(";113;1.9.0_5;")[6..9]);
        Assert.StartsWith("Error：boom*", Record(";104;Init;")[9]);
    }

    [Fact]
    public void UnreachableServerOffersRetryThatProceedsOnceServerIsUp()
    {
        // The server is not started, so fetching the server address fails.
        Begin("1.9.0", 2, serve: false);

        Assert.True(Until(() => button.visible));
        Assert.Equal("服务器地址获取失败，请重试", title.text);
        Assert.Equal("重 试", button.text);
        // No server info is kept after the failed fetch.
        Assert.Null(APP.GlobalConfigComponent.ServerInfo);

        // Starting the server on the same port before clicking lets the retry succeed.
        server.Start(port, serverData);
        Assert.True(button.FireClick());
        Assert.True(Until(() => initRequested));
        Assert.Equal("1.9.0_2", APP.ClientVersion);
    }

    [Fact]
    public void AppTooOldOffersStoreLink()
    {
        // Name 1.10.0 is newer than the packaged 1.9.0, so no resources are downloaded.
        Begin("1.10.0", 2);

        Assert.True(Until(() => button.visible));
        Assert.Equal("版本过旧，请下载最新版本", title.text);
        Assert.Equal("前往下载", button.text);
        Assert.True(button.FireClick());
        // Clicking opens download_url from the server config, with the port filled in.
        Assert.Equal(new[] { "http://127.0.0.1:" + port + "/store" }, Application.openedURLs);
        Assert.False(File.Exists(Hot("test.ab/hot.txt")));
        Assert.Equal("1.9.0_1", APP.ClientVersion);
        // Init must not load; the short wait returning false proves it.
        Assert.False(Until(() => initRequested, 0.5));
    }

    [Fact]
    public void FailedDownloadOffersRetry()
    {
        // "hot 9" has the same length as the listed "hot 3", so only the MD5 check can reject it.
        Begin("1.9.0", 3, servedHot: "hot 9"); // same size, other MD5

        Assert.True(Until(() => button.visible));
        Assert.Equal("资源下载失败，请检查网络是否正常", title.text);
        Assert.Equal("重 试", button.text);
        // The rejected file is not left in the hotfix folder, and the version stays packaged.
        Assert.False(File.Exists(Hot("test.ab/hot.txt")));
        Assert.Equal("1.9.0_1", APP.ClientVersion);

        // Serving the correct content before the retry makes the second download pass.
        Write(serverData + "/res/test.ab/hot.txt", "hot 3");
        Assert.True(button.FireClick());
        Assert.True(Until(() => initRequested));
        Assert.Equal("hot 3", File.ReadAllText(Hot("test.ab/hot.txt")));
        Assert.Equal("1.9.0_3", APP.ClientVersion);
    }
}
