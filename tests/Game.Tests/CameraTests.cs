using UnityEngine;
using UnityEngine.Rendering.Universal;
using Xunit;

/// <summary>The fight camera (CameraCtrl on the scene's CameraRoot) through FightManager.</summary>
public class CameraTests
{
    /// <summary>
    /// Compares by distance rather than exact equality, since eased positions only approach their
    /// target.
    /// </summary>
    static void Near(Vector3 want, Vector3 got, float eps = 0.01f) =>
        Assert.True((want - got).magnitude < eps, "want " + want + " got " + got);

    [Fact]
    public void CameraEasesToMemberPlusOffsets()
    {
        TestWorld.Begin();
        FightManager fight = FightScene.Build();
        GameObject root = fight.GetMainCameraRoot();
        Assert.Equal("CameraRoot", root.name);
        Assert.Same(Camera.main, fight.GetCameraCtrl().GetCamera());
        Assert.Equal(new Rect(0f, 0f, 1f, 1f), fight.GetMainCamera());

        fight.SetCameraMemberPos(new Vector3(5f, 0f, 10f));
        // With the default offsets the test expects the start position 13 above and 15 behind the
        // member, so (5, 0, 10) gives (5, 13, -5).
        fight.SetCameraInitPos();
        Assert.Equal(new Vector3(5f, 13f, -5f), root.transform.position);

        fight.SetCameraOffset(0f, 10f, -8f);
        fight.SetCameraEulerAngles(30f, 0f, 0f);
        // The target is now (5, 0, 10) + (0, 10, -8) = (5, 10, 2). The y gap of 3 shrinks by 3 ×
        // 4/60 = 0.2 in one frame, giving 12.8. The pitch gap of 30 shrinks by 30 × 4/60 = 2
        // degrees.
        Host.Frame();
        // one frame covers deltaTime * 4 of the gap
        Assert.Equal(13f - 3f / 15f, root.transform.position.y, 3);
        Assert.Equal(2f, root.transform.eulerAngles.x, 3);
        Assert.Equal(8.9f, Camera.main.nearClipPlane);
        Host.Run(3f);
        // After 3 s the ease has all but reached the member position plus the new offset.
        Near(new Vector3(5f, 10f, 2f), root.transform.position);
        Assert.Equal(30f, root.transform.eulerAngles.x, 1);
        // at speed 1 a frame covers deltaTime of the gap
        fight.SetCameraSpeed(1f);
        fight.SetCameraMemberPos(new Vector3(5f, 0f, 25f));
        Host.Frame();
        // With the member at z = 25 the target z is 25 - 8 = 17, a gap of 15 from 2. At speed 1
        // one frame closes 15/60 = 0.25.
        Assert.Equal(2f + 15f / 60f, root.transform.position.z, 2);

        // SetCameraPos places the root directly, with no easing.
        fight.SetCameraPos(1f, 2f, 3f);
        Assert.Equal(new Vector3(1f, 2f, 3f), root.transform.position);
    }

    [Fact]
    public void ShadowProjectorFollowAndRendererSwitches()
    {
        TestWorld.Begin();
        FightManager fight = FightScene.Build();
        CameraCtrl ctrl = fight.GetCameraCtrl();
        Transform root = ctrl.transform, proj = ctrl.sceneShadowProjector.transform;
        // The scene's ShadowProjectorObjects transform is the one the manager hands out as the
        // shadow object list.
        Assert.Same(GameObject.Find("ShadowProjectorObjects").transform, fight.GetShadowObjectList());

        // detached, it stays put in the world while the camera moves
        Assert.False(fight.StopSceneShadowProjectorFollow());
        Assert.Null(proj.parent);
        fight.SetCameraPos(10f, 0f, 0f);
        // The projector was set at local (0, 20, 5) under a root at the origin. Once detached, it
        // keeps world position (0, 20, 5) while the root moves to x = 10.
        Near(new Vector3(0f, 20f, 5f), proj.position);
        // reattached, it eases back; while catching up a stop keeps it attached
        Assert.True(fight.SceneShadowProjectorFollow());
        Assert.True(fight.StopSceneShadowProjectorFollow());
        Assert.Same(root, proj.parent);
        // After 1.2 s the ease back has finished. A stop then detaches the projector again and
        // returns false.
        Host.Run(1.2f);
        Assert.Equal(new Vector3(0f, 20f, 5f), proj.localPosition);
        Assert.False(fight.StopSceneShadowProjectorFollow());
        Assert.Null(proj.parent);
        proj.rotation = Quaternion.identity;
        // InitSceneShadowProjector reattaches the projector and restores both its local position
        // and its 90-degree pitch, even after its rotation was cleared.
        fight.InitSceneShadowProjector();
        Assert.Same(root, proj.parent);
        Assert.Equal(new Vector3(0f, 20f, 5f), proj.localPosition);
        Assert.Equal(90f, proj.localEulerAngles.x, 2);

        UniversalAdditionalCameraData urp = Camera.main.GetUniversalAdditionalCameraData();
        // Closing hides both projectors and switches the URP camera to renderer index 1 with
        // post-processing on. Opening shows the scene projector and reverses both settings.
        fight.CloseShadowProjector();
        Assert.False(proj.gameObject.activeSelf);
        Assert.False(ctrl.hardShadowProjector.activeSelf);
        Assert.Equal(1, urp.rendererIndex);
        Assert.True(urp.renderPostProcessing);
        fight.OpenShadowProjector();
        Assert.True(proj.gameObject.activeSelf);
        Assert.Equal(0, urp.rendererIndex);
        Assert.False(urp.renderPostProcessing);
        fight.CloseShadow();
        Assert.False(urp.renderShadows);
        fight.OpenShadow();
        Assert.True(urp.renderShadows);
    }

    /// <summary>
    /// The controller is added while its root is inactive, so its Awake runs only on activation,
    /// after the projector is assigned. The test expects Awake to add an AudioSource to the tagged
    /// camera and to hand out that same source.
    /// </summary>
    [Fact]
    public void BackgroundSourceIsAddedToTheMainCamera()
    {
        TestWorld.Begin();
        var root = new GameObject("CameraRoot");
        root.SetActive(false);
        var cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        cam.transform.SetParent(root.transform, false);
        CameraCtrl ctrl = root.AddComponent<CameraCtrl>();
        ctrl.sceneShadowProjector = new GameObject("SceneShadowProjector");
        root.SetActive(true);
        Assert.NotNull(ctrl.GetBackgroundAS());
        Assert.Same(cam.GetComponent<AudioSource>(), ctrl.GetBackgroundAS());
    }

    [Fact]
    public void MembersCenterPullsFarMemberOffTheScreenEdge()
    {
        TestWorld.Begin();
        // The screen is set to 1920 × 1080 so the pixel limits can be checked: 300 px in from
        // either edge.
        Screen.width = 1920;
        Screen.height = 1080;
        try
        {
            FightManager fight = FightScene.Build();
            fight.SetCameraPos(0f, 13f, -15f);
            Camera cam = Camera.main;
            fight.CreateFightMember(1, "Fight/Hero", -10f, 0f, 0f, 0f, 0f, 0f);
            fight.CreateFightMember(2, "Fight/Hero", 12f, 0f, 0f, 0f, 0f, 0f);
            fight.CreateFightMember(3, "Fight/Hero", -12f, 0f, 0f, 0f, 0f, 0f);
            fight.CreateFightMember(4, "Fight/Hero", 2f, 0f, 0f, 0f, 0f, 0f);

            // Member 99 does not exist, so the center falls back to member 1's own position.
            // Members 1 and 4 give the plain midpoint of -10 and 2, which is -4.
            Assert.Equal(new Vector3(-10f, 0f, 0f), fight.GetMembersCenter(1, 99));
            Near(new Vector3(-4f, 0f, 0f), fight.GetMembersCenter(1, 4));
            // self near the left edge, other past the right limit: other counts as if at 300 px from the right
            Vector3 c = fight.GetMembersCenter(1, 2);
            // Doubling the center and subtracting self recovers where the other member was
            // counted. For members 1 and 2 that point must sit at x = 1920 - 300 = 1620 px, at
            // member 2's own screen height.
            Vector3 pulled = cam.WorldToScreenPoint(c * 2f - new Vector3(-10f, 0f, 0f));
            Assert.Equal(1620f, pulled.x, 1);
            Assert.Equal(cam.WorldToScreenPoint(new Vector3(12f, 0f, 0f)).y, pulled.y, 1);
            // mirrored
            c = fight.GetMembersCenter(2, 3);
            Assert.Equal(300f, cam.WorldToScreenPoint(c * 2f - new Vector3(12f, 0f, 0f)).x, 1);
        }
        finally
        {
            Screen.width = 1280;
            Screen.height = 720;
        }
    }

    [Fact]
    public void MouseRayHitsCanWalkGround()
    {
        TestWorld.Begin();
        var log = TestWorld.CaptureLog();
        Screen.width = 1280;
        Screen.height = 720;
        FightManager fight = FightScene.Build();
        // The map is loaded and initialised so that its Ground collider is there for the ray to
        // hit.
        fight.LoadScene(new[] { "Map/Grass" });
        fight.InitScene(new[] { "Map/Grass" });
        fight.SetCameraPos(0f, 13f, 0f);
        fight.GetMainCameraRoot().transform.eulerAngles = new Vector3(20f, 0f, 0f);

        Input.mousePosition = new Vector3(640f, 360f, 0f);
        Vector3 hit = fight.MouseToWorldPosition();
        Assert.Equal(0f, hit.y, 3);
        // Projecting the hit back to the screen must give the mouse point again, with depth
        // removed by scaling z by 0.
        Near(new Vector3(640f, 360f, 0f), Vector3.Scale(Camera.main.WorldToScreenPoint(hit), new Vector3(1f, 1f, 0f)));
        Assert.Contains(log, l => l.Contains("click object name is Ground"));
        // the ground is not on another layer, and the sky has nothing
        Assert.Equal(Vector3.zero, fight.MouseToWorldPosition("Friend"));
        Input.mousePosition = new Vector3(640f, 719f, 0f);
        Assert.Equal(Vector3.zero, fight.MouseToWorldPosition());
    }

    [Fact]
    public void CameraShakeReturnsToRest()
    {
        TestWorld.Begin();
        FightManager fight = FightScene.Build();
        Transform cam = Camera.main.transform;
        // While a shake runs, the camera's local position is displaced from its rest at zero.
        fight.CameraShake(1f, 1f, 1f, 0.5f);
        Host.Run(0.2f);
        Assert.NotEqual(Vector3.zero, cam.localPosition);
        // a new shake kills the running one, which first puts the camera back
        fight.CameraShake(1f, 1f, 1f, 0.5f);
        Assert.Equal(Vector3.zero, cam.localPosition);
        Host.Run(0.2f);
        Assert.NotEqual(Vector3.zero, cam.localPosition);
        // 0.7 s after the second shake started, the camera is back at rest.
        Host.Run(0.5f);
        Assert.Equal(Vector3.zero, cam.localPosition);
        // A null argument must not throw.
        fight.DoShakePosition(null);

        // ShakeCamera jitters the view rect within 0.01 for 0.2 s, then puts it back
        var rest = new Rect(0f, 0f, 1f, 1f);
        // isshakeCamera is a static flag and must be false again once the rect is restored.
        fight.GetCameraCtrl().ShakeCamera();
        Host.Run(0.1f);
        Rect shaken = Camera.main.rect;
        Assert.NotEqual(rest, shaken);
        Assert.InRange(shaken.x, -0.01f, 0.01f);
        Host.Run(0.15f);
        Assert.Equal(rest, Camera.main.rect);
        Assert.False(CameraCtrl.isshakeCamera);
    }
}
