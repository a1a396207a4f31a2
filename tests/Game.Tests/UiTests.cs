/*
 * Exercises UIManager through its singleton, plus AssetManager and the test components TestBtn,
 * TestRaycast and TestShake. Each test starts a fresh world with TestWorld.Begin and sets the
 * screen size where layout or coordinates depend on it. Panels come from the FairyGUI view files;
 * 3D objects are moved, tweened and animated through UIManager; bundle loaders are checked after
 * registering LoaderFromAB and LoaderFromAB3D with UIObjectFactory. Host.Frame and Host.Run
 * advance time so destruction, tweens and per-frame components take effect before assertions, and
 * misses are checked through the captured log.
 */
using System;
using FairyGUI;
using UnityEngine;
using Xunit;

/// <summary>
/// UIManager (panels, coordinates, 3D objects in the UI, lists, fps), the bundle loaders FairyGUI uses once GameInit
/// has set them, and AssetManager. Views: Data/Assets/StreamingAssets/FairyGUI/Ui*.txt.
/// </summary>
public class UiTests
{
    static UIManager UI => Singleton<UIManager>.GetInstance();

    /// <summary>
    /// Parents without keeping world position, so the given local values are what the transform
    /// holds.
    /// </summary>
    static GameObject Node(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    [Fact]
    public void CreateUIToPanel_BuildsOnceShowsAgainAndRebuildsAfterRelease()
    {
        TestWorld.Begin();
        Screen.width = 800;
        Screen.height = 600;

        GComponent ui = UI.CreateUIToPanel("UiPanel");
        GameObject obj = GameObject.Find("UiPanel");
        // Layer 5 is Unity's built-in UI layer, and the panel is sized to the 800x600 screen.
        Assert.Equal(5, obj.layer);
        Assert.Equal("Hi", ui.GetChild("title").text);
        Assert.Equal((800f, 600f), (ui.width, ui.height));

        // Hiding without release only deactivates the object; creating again returns the same
        // component and reactivates it.
        UI.HidePanel("UiPanel", false);
        Assert.False(obj.activeSelf);
        Assert.Same(ui, UI.CreateUIToPanel("UiPanel"));
        Assert.True(obj.activeSelf);

        UI.HidePanel("UiPanel", true);
        // An unknown panel name is ignored.
        UI.HidePanel("NoSuchPanel", true);
        Host.Frame();
        // Unity's bool conversion on a destroyed object gives false.
        Assert.False(obj);
        Assert.True(ui.isDisposed);
        GComponent again = UI.CreateUIToPanel("UiPanel");
        Assert.NotSame(ui, again);
        Assert.Equal("Hi", again.GetChild("title").text);
        UI.HidePanel("UiPanel", true);
    }

    [Fact]
    public void Coordinates_GoThroughGRootAndWorldPointsFlipY()
    {
        TestWorld.Begin();
        Screen.width = 800;
        Screen.height = 600;
        var cam = Node("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();

        Assert.Equal(800, UI.ScreenWidth());
        Assert.Equal(600, UI.ScreenHeight());
        // At this screen size all four conversions return their input, so GRoot adds no offset or
        // scale here.
        Assert.Equal(new Vector2(10, 20), UI.GlobalToLocal(10, 20));
        Assert.Equal(new Vector2(10, 20), UI.LocalToGlobal(10, 20));
        Assert.Equal(new Vector2(10, 20), UI.LocalToRoot(10, 20));
        Assert.Equal(new Vector2(10, 20), UI.RootToLocal(10, 20));

        // a point above the view centre is high on a Unity screen (y up) and so near the top in FairyGUI (y down)
        Vector3 s = Camera.main.WorldToScreenPoint(new Vector3(1, 2, 10));
        Vector2 p = UI.WorldToGRootLocal(1, 2, 10);
        Assert.True(s.y > 300 && p.y < 300);
        Assert.Equal(s.x, p.x, 3);
        // The y flip is exact: p.y equals 600 minus the Unity screen y.
        Assert.Equal(600 - s.y, p.y, 3);
    }

    [Fact]
    public void UI3DObject_PlacedScaledTweenedAndAnimated()
    {
        TestWorld.Begin();
        var parent = Node("Stage");
        parent.transform.position = new Vector3(10, 0, 0);
        var hero = Node("Hero", parent.transform);

        UI.SetFUI3DObjectPosition(hero, 1, 2, 3);
        UI.SetFUI3DObjectRotation(hero, 0, 90, 0);
        // Scale multiplies into the current one, so two calls with (2, 3, 1) give (4, 9, 1);
        // position and rotation stay local, unaffected by the parent at x = 10.
        UI.SetFUI3DObjectScale(hero, 2, 3, 1);
        UI.SetFUI3DObjectScale(hero, 2, 3, 1);
        Assert.Equal(new Vector3(1, 2, 3), hero.transform.localPosition);
        Assert.Equal(90f, hero.transform.localEulerAngles.y, 3);
        Assert.Equal(new Vector3(4, 9, 1), hero.transform.localScale);

        // Tweens local z from 3 to 7 over one second: partway after 0.5 s, exactly 7 after 1.1 s.
        UI.TweenToPosition(hero, 7, 1f);
        Host.Run(0.5f);
        float mid = hero.transform.localPosition.z;
        Assert.True(mid > 3 && mid < 7);
        Host.Run(0.6f);
        Assert.Equal(new Vector3(1, 2, 7), hero.transform.localPosition);

        // Without an Animator the call does nothing and throws nothing.
        UI.PlayUI3DObjectAnim(hero, "Idle");
        var anim = hero.AddComponent<Animator>();
        UI.PlayUI3DObjectAnim(hero, "Idle");
        // Without a normalized time the play uses layer -1; with one it uses layer 0 and that
        // start time.
        Assert.Equal(("Idle", -1), (anim.currentStateName, anim.currentLayer));
        UI.PlayUI3DObjectAnim(hero, "Run", 0.25f);
        Assert.Equal(("Run", 0, 0.25f), (anim.currentStateName, anim.currentLayer, anim.startNormalizedTime));
    }

    [Fact]
    public void ModelToUIObject_GoesUnderTheCollectorNodeAndIsRemoved()
    {
        TestWorld.Begin();
        var log = TestWorld.CaptureLog();
        var host = Node("UIHost");
        var node = Node("ModelNode", host.transform);
        host.transform.position = new Vector3(5, 5, 5);
        host.AddComponent<ReferenceCollector>().data.Add(new ReferenceCollectorData { key = "ModelNode", gameObject = node });

        // Each call adds another instance under the collector's ModelNode at zero local offset, so
        // its world position is the host's (5, 5, 5).
        UI.CreateModelToUIObject(host, "UI_Model/Hero", "ModelNode");
        UI.CreateModelToUIObject(host, "UI_Model/Hero", "ModelNode");
        Assert.Equal(2, node.transform.childCount);
        Transform model = node.transform.GetChild(0);
        Assert.Equal("Hero(Clone)", model.name);
        Assert.Equal(Vector3.zero, model.localPosition);
        Assert.Equal(new Vector3(5, 5, 5), model.position);

        // A missing model logs an error and adds nothing.
        UI.CreateModelToUIObject(host, "UI_Model/Nope", "ModelNode");
        Assert.Contains(log, l => l.StartsWith("Error") && l.Contains("UI_Model/Nope"));
        Assert.Equal(2, node.transform.childCount);

        // Removal destroys the models but keeps the node itself.
        UI.RemoveModelFromUIObject(host, "ModelNode");
        Host.Frame();
        Assert.True(node);
        Assert.Equal(0, node.transform.childCount);

        // a node key the collector lacks: warned, and no model is left behind
        UI.CreateModelToUIObject(host, "UI_Model/Hero", "NoNode");
        UI.RemoveModelFromUIObject(host, "NoNode");
        Host.Frame();
        Assert.Equal(2, log.FindAll(l => l.StartsWith("Warning") && l.Contains("NoNode")).Count);
        Assert.Null(GameObject.Find("Hero(Clone)"));
    }

    [Fact]
    public void GetFirstChildInGList_RoundsHalfAwayFromZero()
    {
        TestWorld.Begin();
        GList list = (GList)UI.CreateUIToPanel("UiList").GetChild("items");

        // items 100 wide + columnGap 20: scrolled 300 is item 2.5, which rounds to 3 (not to even 2)
        list.scrollPane.posX = 300;
        Assert.Equal(3, UI.GetFirstChildInGList(list));

        // in a single column, items 100 high + lineGap 20: scrolled down 240 is item 2
        list.layout = ListLayoutType.SingleColumn;
        list.lineGap = 20;
        list.scrollPane.posY = 240;
        Assert.Equal(2, UI.GetFirstChildInGList(list));

        // an empty list has no first child: -1
        Assert.Equal(-1, UI.GetFirstChildInGList(new GList()));
        UI.HidePanel("UiList", true);
    }

    [Fact]
    public void ShowFpsAndHideFps_DriveDebugGUIOnGameLoader()
    {
        TestWorld.Begin();
        // ShowFps and HideFps reach the DebugGUI through the object named GameLoader.
        Node("GameLoader").AddComponent<DebugGUI>();
        Node("Witness").AddComponent<TestBtn>(); // draws every frame, so a frame without the label shows

        UI.ShowFps();
        Host.Run(1f);
        // After one second of frames the label reads 60.0 frames per second.
        Assert.Contains(GUI.drawn, d => d.kind == "Label" && d.text == "FPS: 60.0");
        UI.HideFps();
        Host.Frame();
        // The witness still draws, so an empty label list comes from a frame that was drawn.
        Assert.DoesNotContain(GUI.drawn, d => d.kind == "Label");
    }

    [Fact]
    public void ViewLoaders_ShowAtlasSpritesAndBundleModels()
    {
        TestWorld.Begin();
        var log = TestWorld.CaptureLog();
        APP.ABResources.Init();
        // Registering these types makes the view's loaders come out as LoaderFromAB and
        // LoaderFromAB3D.
        UIObjectFactory.SetLoaderExtension(typeof(LoaderFromAB));
        UIObjectFactory.SetLoader3DExtension(typeof(LoaderFromAB3D));

        GComponent ui = UI.CreateUIToPanel("UiLoaders");
        GLoader icon = (GLoader)ui.GetChild("icon");
        Assert.IsType<LoaderFromAB>(icon);
        // sprite rect (16, 8, 32, 48) in a 256x128 atlas, y counted from the bottom; FairyGUI counts from the top
        Assert.Equal(new Rect(16, 72, 32, 48), icon.texture.region);
        // The sprite is cached in _textureDict under its name, so a second loader of the same
        // sprite gets the same texture.
        Assert.Same(UI._textureDict["sword"], icon.texture);
        Assert.Same(icon.texture, ((GLoader)ui.GetChild("icon2")).texture);

        // A missing sprite warns with its path, yields no texture, and is not cached.
        Assert.Null(((GLoader)ui.GetChild("missing")).texture);
        Assert.Contains(log, l => l.StartsWith("Warning") && l.Contains("UI/Icons/shield"));
        Assert.False(UI._textureDict.ContainsKey("shield"));

        GameObject model = ((GLoader3D)ui.GetChild("model")).wrapTarget;
        Assert.Equal("Hero", model.name);
        // The 3D loader places the model at local z 1000, turned 180 degrees about y, scaled by
        // 100, with an Animator attached.
        Assert.Equal(new Vector3(0, 0, 1000), model.transform.localPosition);
        Assert.Equal(180f, model.transform.eulerAngles.y, 3);
        Assert.Equal(new Vector3(100, 100, 100), model.transform.localScale);
        Assert.NotNull(model.GetComponent<Animator>());
        UI.HidePanel("UiLoaders", true);
    }

    [Fact]
    public void AssetManager_ReplacesByKeyAndMissesWithNull()
    {
        TestWorld.Begin();
        var log = TestWorld.CaptureLog();
        var a = new GameObject("A");
        var b = new GameObject("B");

        APP.AssetManager.AddPrefab("ui.hero", a);
        // A second prefab under the same key replaces the first.
        APP.AssetManager.AddPrefab("ui.hero", b);
        Assert.Same(b, APP.AssetManager.GetPrefab("ui.hero"));
        Assert.Contains(log, l => l.Contains("AddPrefabs====key:ui.hero"));

        // An asset that is not a GameObject is not returned as a prefab.
        APP.AssetManager.AddPrefab("ui.text", new TextAsset("x"));
        Assert.Null(APP.AssetManager.GetPrefab("ui.text"));
        Assert.Null(APP.AssetManager.GetPrefab("ui.none"));
        Assert.Contains(log, l => l.EndsWith("没有对应Key值:ui.none"));
    }

    [Fact]
    public void TestBtn_DrawsItsButtonAtTheScreenCentre()
    {
        TestWorld.Begin();
        Screen.width = 800;
        Screen.height = 600;
        Node("Btn").AddComponent<TestBtn>();
        Host.Frame();
        // The rect's corner, not its centre, is at the screen centre (400, 300).
        Assert.Contains(GUI.drawn, d => d.kind == "Button" && d.text == "开始" && d.rect == new Rect(400, 300, 100, 100));
    }

    [Fact]
    public void TestRaycast_LogsTheFriendUnderTheMouseOnClick()
    {
        TestWorld.Begin();
        var log = TestWorld.CaptureLog();
        Screen.width = 800;
        Screen.height = 600;
        var cam = Node("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        // The wall is in front of the target on the same ray, yet Target is reported, so the cast
        // only considers the Friend layer.
        Node("Wall").AddComponent<BoxCollider>().transform.position = new Vector3(0, 0, 5);
        var target = Node("Target");
        target.layer = LayerMask.NameToLayer("Friend");
        target.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
        target.transform.position = new Vector3(0, 0, 10);
        Node("Tester").AddComponent<TestRaycast>();

        Input.mousePosition = new Vector3(400, 300, 0);
        Input.SetMouseButton(0, true);
        Host.Frame();
        Host.Frame();
        Assert.Single(log, l => l.Contains("按下鼠标"));
        // The ray from the screen centre meets the 2-unit box centred at z 10 on its front face, z
        // 9; the press is logged once although the button stays down for two frames.
        Assert.Single(log, l => l.EndsWith("click object name is Target , hit point " + new Vector3(0, 0, 9)));

        Input.SetMouseButton(0, false);
        Input.mousePosition = new Vector3(10, 10, 0);
        Host.Frame();
        // A new press at (10, 10) logs the press but hits nothing.
        Input.SetMouseButton(0, true);
        Host.Frame();
        Assert.Equal(2, log.FindAll(l => l.Contains("按下鼠标")).Count);
        Assert.Single(log, l => l.Contains("click object name"));
    }

    [Fact]
    public void TestShake_ShakesOnXAndZAfterTwoSeconds()
    {
        TestWorld.Begin();
        var go = Node("Shaker");
        go.AddComponent<TestShake>();
        Host.Run(1.9f);
        // No movement during the first 1.9 seconds.
        Assert.Equal(Vector3.zero, go.transform.localPosition);

        bool moved = false;
        // While shaking, y stays 0 and x and z take only whole-number offsets.
        for (int i = 0; i < 130; i++)
        {
            Host.Frame();
            Vector3 p = go.transform.localPosition;
            Assert.Equal(0f, p.y);
            Assert.Equal(MathF.Round(p.x), p.x);
            Assert.Equal(MathF.Round(p.z), p.z);
            moved |= p != Vector3.zero;
        }
        Assert.True(moved);
        Host.Run(0.2f);
        // The shake ends and the object returns to its origin.
        Assert.Equal(Vector3.zero, go.transform.localPosition);
    }
}
