/*
 * Runs the device and ad calls under each platform flag setting. Lua functions record what reaches
 * the callbacks in the Lua list got. OnPlatform swaps the static Define flags and clears the
 * AppMidManager singleton by reflection, so APP.AppMidManager is built anew for that platform. It
 * restores both afterwards, even when an assertion fails. Android is checked through the logged
 * Java bridge calls, desktop through machine data and immediate ad answers, and iOS through the
 * test UDID kept in preferences.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The device bridge and ads (AppMidManager by platform flag, FightManager's video calls) and AppMidCallback, with
/// the Lua callbacks registered as GameInit does. The platform flags are set as a build would set them, then restored.
/// </summary>
public class DeviceTests
{
    /// <summary>
    /// Private static singleton field. Clearing it makes the next access build the manager for the
    /// current flags.
    /// </summary>
    static readonly FieldInfo s_Instance = typeof(AppMidManager).GetField("s_Instance", BindingFlags.NonPublic | BindingFlags.Static);

    static void OnPlatform(bool android, bool winPc, bool iphone, Action body)
    {
        var saved = (Define.IsAndroid, Define.IsWinPc, Define.IsEditorMode, Define.IsIphone, s_Instance.GetValue(null));
        try
        {
            (Define.IsAndroid, Define.IsWinPc, Define.IsEditorMode, Define.IsIphone) = (android, winPc, false, iphone);
            s_Instance.SetValue(null, null);
            body();
        }
        finally
        {
            (Define.IsAndroid, Define.IsWinPc, Define.IsEditorMode, Define.IsIphone) = (saved.Item1, saved.Item2, saved.Item3, saved.Item4);
            s_Instance.SetValue(null, saved.Item5);
        }
    }

    static LuaTestState LuaWithCallbacks()
    {
        var lua = new LuaTestState();
        // Each Lua callback appends to got. The load callback records how many arguments it
        // received, so load0 means it was called with none.
        lua.L.DoString(@"
            got = {}
            function callback_load_video(...) got[#got + 1] = 'load' .. select('#', ...) end
            function callback_play_video(id) got[#got + 1] = 'play:' .. tostring(id) end
            function callback_mobile_platforms_sdk_event_message(msg) got[#got + 1] = 'event:' .. msg end", "callbacks");
        foreach (string name in new[] { "callback_load_video", "callback_play_video", "callback_mobile_platforms_sdk_event_message" })
            APP.EventManager.AddLuaFunc(name, lua.L.GetFunction(name));
        return lua;
    }

    /// <summary>
    /// Joins the recorded calls with ';' in the order they happened.
    /// </summary>
    static string Got(LuaTestState lua) => lua.Run("return table.concat(got, ';')");

    [Fact]
    public void Android_GoesThroughTheJavaBridgeAndRewardsNothingByItself()
    {
        using var lua = LuaWithCallbacks();
        OnPlatform(true, false, false, () =>
        {
            Assert.IsType<AppMidManagerAndroid>(APP.AppMidManager);
            Assert.Same(AppMidManager.Instance, APP.AppMidManager);
            // On Android no AppMidCallback receiver object is made, while the iOS test expects
            // one.
            Assert.False(GameObject.Find("AppMidCallback"));

            var fight = FightScene.Manager();
            // Watching a video goes out as one static Java call with the arguments in order, and
            // no play callback reaches Lua.
            fight.TryWatchVideo(3, 4, 5, "vid");
            Assert.Contains(lua.Log, l => l.Contains("CallStatic com.unity3d.jallelix.util.JNI.ad_loadAndShowVideo(3, 4, 5, vid)"));
            fight.TryLoadVideo("vid");
            Assert.Equal("load0", Got(lua));

            AppMidManager mid = AppMidManager.Instance;
            Assert.Equal("", mid.Device_GetIDFA());
            mid.Device_SetChannelId(7);
            // The channel id is passed on to Java but not kept, so reading it back gives 0.
            Assert.Equal(0, mid.Device_GetChannelId());
            Assert.Contains(lua.Log, l => l.Contains("JNI.device_setChannelId(7)"));
            mid.Device_GetUDID();
            Assert.Contains(lua.Log, l => l.Contains("JNI.device_getUDID()"));
        });
    }

    [Fact]
    public void Desktop_ReadsTheMachineAndAnswersAdsAtOnce()
    {
        using var lua = LuaWithCallbacks();
        OnPlatform(false, true, false, () =>
        {
            AppMidManager mid = APP.AppMidManager;
            Assert.Equal(typeof(AppMidManager), mid.GetType());

            var fight = FightScene.Manager();
            fight.TryLoadVideo("vid");
            fight.TryWatchVideo(3, 4, 5, "vid");
            // On desktop the ads answer at once: the load callback with no arguments, then play
            // with the first watch argument, 3.
            Assert.Equal("load0;play:3", Got(lua));

            Application.internetReachability = NetworkReachability.NotReachable;
            // Each reachability state maps to its own APN type value, pinned here.
            Assert.Equal(10, mid.Device_GetApnType());
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Assert.Equal(11, mid.Device_GetApnType());
            Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
            Assert.Equal(14, mid.Device_GetApnType());

            string[] macs = NetworkInterface.GetAllNetworkInterfaces().Select(n => n.GetPhysicalAddress().ToString()).ToArray();
            string udid = mid.Device_GetUDID();
            // The UDID is some interface's MAC address or empty. It is empty exactly when every
            // address is empty, and desktop never stores a test UDID.
            Assert.Contains(udid, macs.Append(""));
            Assert.Equal(macs.Any(m => m != ""), udid != "");
            Assert.Equal("", Singleton<PlayerPrefsHelper>.GetInstance().GetDeviceTestUDID());
        });
    }

    [Fact]
    public void OtherDevice_MakesATestUdidOnceAndReusesIt()
    {
        using var lua = LuaWithCallbacks();
        OnPlatform(false, false, true, () =>
        {
            Assert.IsType<AppMidManagerIos>(APP.AppMidManager);
            Assert.True(GameObject.Find("AppMidCallback"));

            string udid = AppMidManager.Instance.Device_GetUDID();
            // The made-up id starts with mac_ and seven letters from a to g, and ends with the
            // persistent data path.
            Assert.Matches("^mac_[a-g]{7}", udid);
            Assert.EndsWith(Application.persistentDataPath, udid);
            Assert.Equal(udid, AppMidManager.Instance.Device_GetUDID());

            // a later run reads it back from the saved preferences
            string dir = Application.persistentDataPath;
            // The data path is saved across Host.Reset and put back, so the id read after clearing
            // the singleton can still match the earlier one.
            Host.Reset();
            Application.persistentDataPath = dir;
            s_Instance.SetValue(null, null);
            Assert.Equal(udid, AppMidManager.Instance.Device_GetUDID());
        });
    }

    [Fact]
    public void AppMidCallback_ReusesOrMakesTheKeptReceiverAndHandsEventsToLua()
    {
        using var lua = LuaWithCallbacks();
        var existing = new GameObject("AppMidCallback").AddComponent<AppMidCallback>();
        // Init hands back a receiver that already exists instead of making a second one.
        Assert.Same(existing, AppMidCallback.Init());

        Host.Reset();
        Host.RegisterScene("Next", () => new GameObject("NextRoot"));
        AppMidCallback made = AppMidCallback.Init();
        Assert.Same(made, AppMidCallback.Init());
        // After a scene load, the receiver made by Init is still the one found, so it outlives the
        // scene change.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Next");
        Assert.True(GameObject.Find("NextRoot"));
        Assert.Same(made, GameObject.Find("AppMidCallback").GetComponent<AppMidCallback>());

        // The raw JSON string is passed to the Lua event callback unchanged.
        made.Event_callBack("{\"event\":\"login\"}");
        Assert.Equal("event:{\"event\":\"login\"}", Got(lua));
    }
}
