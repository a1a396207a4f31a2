using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Objects from bundles, transforms and deferred destroy, through FightManager.</summary>
public class EngineTests
{
    [Fact]
    public void CreateGameObjectClonesPrefabFromBundle()
    {
        TestWorld.Begin();
        var log = TestWorld.CaptureLog();
        var fight = APP.FightManager;

        GameObject go = fight.CreateGameObject("test/Cube", 1f, 2f, 3f, 0f, 90f, 0f);

        Assert.Equal("Cube(Clone)", go.name);
        Assert.Equal(new Vector3(1f, 2f, 3f), go.transform.position);
        Assert.Equal(90f, go.transform.eulerAngles.y, 3);
        GameObject body = GameObjectHelper.Get(go, "Body") as GameObject;
        Assert.Same(go.transform.Find("Body").gameObject, body);
        // Body keeps its local offset: the clone sits at (1, 2, 3) and Body one unit higher, which
        // the 90-degree yaw does not change.
        Assert.Equal(new Vector3(1f, 3f, 3f), body.transform.position);

        Assert.Null(fight.CreateGameObject("test/Missing"));
        Assert.Contains(log, l => l.StartsWith("Error") && l.Contains("test/Missing"));
        Assert.Single(log, l => l.StartsWith("Error")); // the second LoadBundle of test.ab was a no-op

        // Once bundles are loaded again, a hot-update copy of the bundle is read before the packaged one.
        string hot = Path.Combine(PathHelper.AppHotfixResPath, "test.ab");
        Directory.CreateDirectory(hot);
        // A bundle here is a directory of JSON prefab files. The hot copy adds a Hot child so it
        // can be told apart.
        File.WriteAllText(Path.Combine(hot, "Cube.prefab"), "{\"name\":\"Cube\",\"children\":[{\"name\":\"Hot\"}]}");
        APP.ABResources.Init();
        Assert.NotNull(fight.CreateGameObject("test/Cube").transform.Find("Hot"));
    }

    [Fact]
    public void DestroyWithDelayWaitsForGameTime()
    {
        TestWorld.Begin();
        var go = new GameObject("Doomed");

        APP.FightManager.DestoryGameObject(go, 0.5f);
        Host.Run(0.3f);
        Assert.True(go != null);
        Assert.NotNull(GameObject.Find("Doomed"));
        Host.Run(0.3f);
        // At 0.6 s, past the 0.5 s delay, the object compares equal to null and can no longer be
        // found.
        Assert.True(go == null);
        Assert.Null(GameObject.Find("Doomed"));
    }
}
