/*
 * Checks FairyGUI-free map handling in FightManager: map prefabs instantiated under a Map root and
 * statically batched, lookups of scenes, children and animators by path, release of one map, and
 * the hall sandbox built from the UI_Object hall. Each test starts a fresh world with
 * TestWorld.Begin and captures the engine log, because every miss here is reported through a
 * logged error or warning and a null result rather than an exception. The first two tests call
 * LoadScene and then InitScene with the same path list; the sandbox test initialises the bundle
 * resources and the hall controller before InitSandbox.
 */
using System;
using System.Linq;
using FairyGUI;
using UnityEngine;
using Xunit;

/// <summary>Map scenes and the hall sandbox (HallUICtrl) through FightManager.</summary>
public class MapTests
{
    /// <summary>
    /// Reduces a batch to sorted "parent/child" names so the assertions do not depend on the order
    /// renderers joined the batch; e.g. the Ground under the Snow instance becomes
    /// "Snow(Clone)/Ground".
    /// </summary>
    static string[] Names(StaticBatchingUtility.Batch b) => b.objects.Select(o => o.transform.parent.name + "/" + o.name).OrderBy(n => n).ToArray();

    [Fact]
    public void InitSceneInstantiatesMapsAndBatchesBySharedMaterial()
    {
        TestWorld.Begin();
        var log = TestWorld.CaptureLog();
        FightManager fight = FightScene.Build();
        string[] maps = { "Map/Grass", "Map/Lake", "Map/Snow" };

        fight.LoadScene(maps);
        fight.InitScene(maps);

        Transform map = GameObject.Find("Map").transform;
        // Map/Lake cannot be loaded, so only two instances exist and they keep list order; the
        // failure shows up as a logged error, not a gap or an exception.
        Assert.Equal(new[] { "Grass(Clone)", "Snow(Clone)" }, Enumerable.Range(0, map.childCount).Select(i => map.GetChild(i).name));
        // The last path in the list, Map/Snow, is reported without its folder prefix.
        Assert.Equal("Snow", fight.GetLastSceneName());
        Assert.Contains(log, l => l.StartsWith("Error") && l.Contains("Map/Lake"));
        // one batch per shared material across both maps; renderers without a material stay out
        var batches = StaticBatchingUtility.combined;
        // Two materials are shared: one by the Ground renderers of both maps, one by the two Grass
        // trees.
        Assert.Equal(2, batches.Count);
        // Every batch is rooted at the CombineMesh object rather than at either map instance.
        Assert.All(batches, b => Assert.Same(GameObject.Find("CombineMesh"), b.root));
        Assert.Equal(new[] { "Grass(Clone)/Ground", "Snow(Clone)/Ground" }, Names(batches[0]));
        Assert.Equal(new[] { "Grass(Clone)/Tree1", "Grass(Clone)/Tree2" }, Names(batches[1]));
    }

    [Fact]
    public void SceneLookupsMissesAndRelease()
    {
        TestWorld.Begin();
        var log = TestWorld.CaptureLog();
        FightManager fight = FightScene.Build();
        string[] maps = { "Map/Grass", "Map/Snow" };
        fight.LoadScene(maps);
        fight.InitScene(maps);

        GameObject grass = fight.GetScene("Map/Grass");
        // The lookup goes through the map's named references and here resolves to the same object
        // as the plain transform child Gate.
        Assert.Same(grass.transform.Find("Gate").gameObject, fight.GetSceneChild("Map/Grass", "Gate"));
        // Three different misses each return null with their own log line: a key the map lacks, a
        // map without a ReferenceCollector, and a map that was never loaded.
        Assert.Null(fight.GetSceneChild("Map/Grass", "Boat"));
        Assert.Contains(log, l => l.Contains("【Map/Grass】 场景上没有【Boat】"));
        Assert.Null(fight.GetSceneChild("Map/Snow", "Gate"));
        Assert.Contains(log, l => l.Contains("【Map/Snow】 场景上没有 【ReferenceCollector】"));
        Assert.Null(fight.GetSceneChild("Map/Lake", "Gate"));
        Assert.Contains(log, l => l.Contains("没有找到 【Map/Lake】"));
        Assert.Null(fight.GetScene("Map/Lake"));
        Assert.Contains(log, l => l.StartsWith("Error") && l.Contains("Map/Lake"));

        // With a name, the animator of that entry is returned; without one, FlagAnim comes back as
        // the default.
        Assert.Equal("DoorAnim", fight.GetSceneAnimator(grass, "Door").name);
        Assert.Equal("FlagAnim", fight.GetSceneAnimator(grass).name);
        Assert.Null(fight.GetSceneAnimator(grass, "Boat"));

        // the ornament goes with its map even when it was moved out of it
        GameObject ornament = fight.GetSceneChild("Map/Grass", "Ornament");
        // Detaching the ornament from the map shows release destroys it through its own record,
        // not through the map's hierarchy.
        ornament.transform.SetParent(null);
        fight.ReleaseScene(new[] { "Map/Grass" });
        // Destruction takes effect at the end of a frame, so one frame must pass before the
        // checks.
        Host.Frame();
        // A destroyed Unity object compares equal to null through its overloaded ==, while the C#
        // reference itself is still set.
        Assert.True(grass == null);
        Assert.True(ornament == null);
        Assert.Null(fight.GetScene("Map/Grass"));
        // Releasing Map/Grass leaves the other loaded map in place.
        Assert.NotNull(fight.GetScene("Map/Snow"));
    }

    [Fact]
    public void HallSandboxFromUiObject()
    {
        TestWorld.Begin();
        var log = TestWorld.CaptureLog();
        // The hall loads its maps from asset bundles, so the bundle resources are set up first.
        APP.ABResources.Init();
        var fight = FightScene.Manager();

        fight.InitHallUICtrl("Map/Grass");
        GameObject mapList = fight.InitSandbox(new[] { "Map/Grass", "Map/Lake", "Map/Snow" });
        GameObject hall = GameObject.Find("UI_Object");
        Assert.Same(hall.transform.Find("mapList").gameObject, mapList);
        // Sandbox indexes are dense over the maps that loaded: Lake fails, so Snow takes index 1,
        // and index 2 or a negative index returns null.
        Assert.Equal("Grass", fight.GetSandbox(0).name);
        Assert.Equal("Snow", fight.GetSandbox(1).name);
        Assert.Same(mapList.transform, fight.GetSandbox(1).transform.parent);
        Assert.Null(fight.GetSandbox(2));
        Assert.Null(fight.GetSandbox(-1));
        Assert.Contains(log, l => l.StartsWith("Error") && l.Contains("Map/Lake"));

        Collider grass = fight.GetSandbox(0).GetComponentInChildren<Collider>();
        Collider snow = fight.GetSandbox(1).GetComponentInChildren<Collider>();
        // The all-sandboxes overload turns every collider off; the named overload then changes
        // only Snow's.
        fight.SetSandboxCanTouch(false);
        Assert.False(grass.enabled || snow.enabled);
        fight.SetSandboxCanTouch("Snow", true);
        Assert.False(grass.enabled);
        Assert.True(snow.enabled);

        Transform cam = hall.GetComponentInChildren<Camera>().transform;
        cam.localPosition = new Vector3(3f, 3f, 3f);
        cam.localRotation = Quaternion.identity;
        // The camera is reset from any pose to local (0, 10, -10), pitched down 30 degrees; the
        // angle is compared to two decimal places.
        fight.InitSandboxCamPos();
        Assert.Equal(new Vector3(0f, 10f, -10f), cam.localPosition);
        Assert.Equal(30f, cam.localEulerAngles.x, 2);

        fight.SetMapMain(false);
        Assert.False(mapList.activeSelf);
        fight.SetMapMain(true);
        Assert.True(mapList.activeSelf);
        int hour = DateTime.Now.Hour;
        // Hours 6 through 17 count as day (0) and the rest as night (1), e.g. 17:59 gives 0 and
        // 18:00 gives 1.
        Assert.Equal(hour >= 6 && hour < 18 ? 0 : 1, fight.GetMapDayOrNight());

        int before = GRoot.inst.numChildren;
        // Calling twice adds only one child to GRoot, a GGraph whose GoWrapper wraps the hall
        // object.
        fight.SetUIObjToGRoot();
        fight.SetUIObjToGRoot();
        Assert.Equal(before + 1, GRoot.inst.numChildren);
        var holder = (GGraph)GRoot.inst.GetChildAt(before);
        Assert.Same(hall, ((GoWrapper)holder.nativeObject).wrapTarget);
    }
}
