/*
 * Builds the fight part of the scene with FightScene and drives members, bullets, obstacles,
 * effects and coins through FightManager. Game time advances with Host.Run, Host.Frame and
 * Host.RunUntil. Collisions are observed through Lua: FightScene.Build(lua) defines one Lua
 * function per collision callback and registers it with APP.EventManager. Each such function
 * appends a kind:a,b entry to the hits list, which Peek reads and Hits reads and empties. Each
 * test opens its own LuaTestState and rebuilds the world, because FightManager is a singleton
 * bound to the scene it was made in.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The battle's units driven through FightManager, in the objects of the Init scene, with collisions
/// reaching Lua callbacks registered as GameInit registers them.
/// </summary>
public class FightManagerTests
{
    /// <summary>
    /// Compares with a tolerance, since movement is stepped frame by frame and lands near targets,
    /// not exactly on them.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.02f) =>
        Assert.True(Vector3.Distance(expected, actual) <= tolerance, $"expected {expected}, got {actual}");

    [Fact]
    public void Member_CreatedFacingWalksToPointReportsIdAndStops()
    {
        using var lua = new LuaTestState();
        FightManager fm = FightScene.Build(lua);
        FightMember m = fm.CreateFightMember(1, "Fight/Hero", 1, 0, 2, 0, 90, 0);
        GameObject go = m.GetGameObject();
        Assert.Equal("Hero(1)", go.name);
        Assert.Equal("ShadowProjectorObjects", go.transform.parent.name);
        Near(new Vector3(1, 0, 2), go.transform.position);
        Assert.Equal(90f, go.transform.eulerAngles.y, 3);
        Assert.Same(m, fm.GetFightMember(1));

        m.SetSpeed(4);
        int reached = 0;
        // Adding the id makes a second report show: reached would become 2 instead of 1.
        m.GotoPosition(5, 0, 2, id => reached += id);
        Assert.True(Host.RunUntil(() => reached != 0, 3));
        // From x = 1 to 5 is 4 units at speed 4, so arrival comes at about 1 s of game time.
        Assert.InRange(Time.time, 0.95f, 1.05f);
        Host.Run(0.2f); // standing on the point: reported once
        Assert.Equal(1, reached);
        Near(new Vector3(5, 0, 2), m.GetPosition());

        m.GotoPosition(9, 0, 2);
        Host.Run(0.5f);
        m.Stop();
        float x = m.GetPosition().x;
        Host.Run(1f);
        // From x = 5 at speed 4, 0.5 s covers 2 units. Stop leaves the member near x = 7, and it
        // stays there.
        Assert.InRange(x, 6.9f, 7.1f);
        Assert.Equal(x, m.GetPosition().x);

        fm.CreateFightMember(2, "Fight/Hero", 9, 0, 9, 0, 0, 0);
        m.MoveToMember(2, 100, 0, 0, 3);
        Host.Run(0.5f);
        // At speed 100 the move finishes well inside 0.5 s. The test expects it to end 3 units
        // past member 2 along z.
        Near(new Vector3(9, 0, 12), m.GetPosition());
    }

    [Fact]
    public void Member_JoystickWalksAndTurnsCharacterUntilTouchEnd()
    {
        using var lua = new LuaTestState();
        FightMember m = FightScene.Build(lua).CreateFightMember(1, "Fight/Hero", 0, 0, 0, 0, 0, 0);
        m.SetSpeed(4);
        m.TouchBegin(-1, 0);
        Host.Run(0.5f);
        Near(new Vector3(-2, 0, 0), m.GetPosition(), 0.1f);
        // Direction (-1, 0) at speed 4 for 0.5 s gives 2 units along -x, and facing -x is a yaw of
        // 270 degrees.
        Assert.Equal(270f, m.GetRotation().y, 2);
        m.TouchEnd();
        Vector3 p = m.GetPosition();
        Host.Run(0.5f);
        Assert.Equal(p, m.GetPosition());
    }

    [Fact]
    public void Bullet_FromHandNodeHitsOtherMemberOncePerIntervalNeverItsOwn()
    {
        using var lua = new LuaTestState();
        FightManager fm = FightScene.Build(lua);
        fm.CreateFightMember(1, "Fight/Hero", 0, 0, 0, 0, 0, 0);
        fm.CreateFightMember(2, "Fight/Hero", 0, 0, 6, 0, 180, 0).SetNpcFlag(true);
        FightBullet b = fm.CreateFightBullet(10, "Fight/Arrow", 1, 10, "Bullet");
        // The bullet starts at member 1's Bullet node, at (0, 1, 0.5).
        Near(new Vector3(0, 1, 0.5f), b.GetPosition());
        b.SetMemberId(1);
        b.SetTriggerStayInterval(0.25f);
        b.Move("line", 0, 0, 0);

        // Peek leaves the list intact, so this first hit is still counted by Hits below.
        Assert.True(Host.RunUntil(() => FightScene.Peek(lua) != "", 1));
        Assert.InRange(b.GetPosition().z, 4.9f, 5.2f);
        // held inside member 2: the enter report, then one every 0.25 s
        b.Move("none", 0, 0, 0);
        b.SetPosition(0, 1, 6);
        Host.Run(0.9f);
        // Four reports in all: the enter, then stays at 0.25, 0.5 and 0.75 s of the 0.9 s held.
        // None of them names member 1, the owner.
        Assert.Equal(string.Join(" ", Enumerable.Repeat("bullet_member:10,2", 4)), FightScene.Hits(lua));
    }

    [Fact]
    public void Bullet_ParabolicLandsNearTarget()
    {
        using var lua = new LuaTestState();
        FightManager fm = FightScene.Build(lua);
        fm.CreateFightMember(1, "Fight/Hero", 0, 0, 0, 0, 0, 0);
        // a step toward a point off to the side goes straight at it
        FightBullet side = fm.CreateFightBullet(12, "Fight/Arrow", 1, 10, "Bullet");
        Host.Frame();
        // With a 1/60 s frame, speed 60 covers one unit. The bullet goes from (0, 1, 0.5) to (1,
        // 1, 0.5), straight toward the point at x = 10.
        side.MoveLookAtPosition(10, 1, 0.5f, 60);
        Near(new Vector3(1, 1, 0.5f), side.GetPosition());

        FightBullet b = fm.CreateFightBullet(11, "Fight/Arrow", 1, 10, "Bullet");
        b.Move("parabolic", 0, 0, 10);
        float top = 0f;
        // Tracks the highest point during flight. The wait ends when the bullet comes down to y ≤
        // 0, or fails after 3 s.
        Assert.True(Host.RunUntil(() => { top = Mathf.Max(top, b.GetPosition().y); return b.GetPosition().y <= 0f; }, 3));
        Assert.True(top > 1.5f, "top " + top);
        Near(new Vector3(0, 0, 10), b.GetPosition(), 0.3f);
    }

    [Fact]
    public void Obstacle_TaggedLayeredUpdatesGraphAndReportsMemberWalkingIn()
    {
        using var lua = new LuaTestState();
        FightManager fm = FightScene.Build(lua);
        GameObject rock = fm.CreateFightObstacle(20, "Fight/Rock", 0, 0, 4).GetGameObject();
        GameObject model = rock.transform.Find("Model").gameObject;
        int layer = LayerMask.NameToLayer("Obstacle");
        Assert.NotEqual(-1, layer);
        // The obstacle and its Model child both get the Obstacle tag and layer, and the object's
        // name carries the id.
        Assert.Equal(("Rock(20)", "Obstacle", "Obstacle", layer, layer), (rock.name, rock.tag, model.tag, rock.layer, model.layer));
        var update = Assert.Single(AstarPath.active.graphUpdates);
        // One graph update covers the rock's box, centred one unit up at (0, 1, 4) with size 2,
        // and asks for physics to be checked again.
        Assert.Equal(new Bounds(new Vector3(0, 1, 4), new Vector3(2, 2, 2)), update.bounds);
        Assert.True(update.updatePhysics);

        FightMember m = fm.CreateFightMember(1, "Fight/Hero", 0, 0, 0, 0, 0, 0);
        m.SetSpeed(4);
        m.GotoPosition(0, 0, 8);
        Assert.True(Host.RunUntil(() => FightScene.Peek(lua) != "", 2));
        Assert.Equal("member_obstacle:1,20", FightScene.Hits(lua));
        // The rock's near face is at z = 4 - 1 = 3. The member stops short of it, between 2.49 and
        // 2.6.
        Assert.InRange(m.GetPosition().z, 2.49f, 2.6f);

        // removed, its area is re-evaluated with its collider off
        BoxCollider box = model.GetComponent<BoxCollider>();
        fm.DelFightObstacle(20);
        Assert.Equal(2, AstarPath.active.graphUpdates.Count);
        Assert.Equal(update.bounds, AstarPath.active.graphUpdates[1].bounds);
        Assert.True(AstarPath.active.graphUpdates[1].updatePhysics);
        Assert.False(box.enabled);

        // bottom corners of a box placed by its own (child) transform, turned and scaled
        Vector3[] rect = fm.CreateTriggerObstacle("Fight/Rock", 21, 0, 0, -6, 2, 2, 1, 0, 90, 0).GetColliderRect();
        // The corners span x from -1 to 1 and z from -8 to -4 around the centre (0, -6). rect[0]
        // and rect[3] are opposite corners.
        Near(new Vector3(1, 0, -8), rect[0]);
        Near(new Vector3(-1, 0, -4), rect[3]);
        m.SetScale(2, 2, 2);
        // Scale 2 puts the first corner 1 unit off the member's position in x and z, a half-extent
        // of 0.5 before scaling.
        Near(m.GetPosition() + new Vector3(1, 0, 1), m.GetColliderRect()[0]);
    }

    [Fact]
    public void Weapon_HitsOnlyWhileUnlocked()
    {
        using var lua = new LuaTestState();
        FightManager fm = FightScene.Build(lua);
        FightMember a = fm.CreateFightMember(1, "Fight/Hero", 0, 0, 0, 0, 0, 0);
        fm.CreateFightMember(2, "Fight/Hero", 0, 0, 1.5f, 0, 0, 0).SetNpcFlag(true);
        Host.Run(0.5f);
        // The weapon trigger starts locked, so nothing is reported although member 2 stands 1.5
        // units ahead.
        Assert.Equal("", FightScene.Hits(lua));
        int body = LayerMask.NameToLayer("Body");
        Assert.True(body > 0);
        // NameToLayer gives -1 for an unknown name, and 0 is the default layer, so a positive
        // value proves Body is a defined layer of its own.
        Assert.Equal(body, a.GetMemberChild("Weapon").layer);

        a.SetLockWeaponTrigger(0);
        Host.Run(1.1f);
        // Unlocked, the weapon gives three reports of member 1 on member 2 within 1.1 s.
        Assert.Equal(string.Join(" ", Enumerable.Repeat("weapon_member:1,2", 3)), FightScene.Hits(lua));

        a.SetLockWeaponTrigger(1);
        Host.Run(1f);
        Assert.Equal("", FightScene.Hits(lua));
        // Locking again also deactivates the Weapon child.
        Assert.False(a.GetMemberChild("Weapon").activeSelf);

        // a TriggerEvent interval longer than the weapon's own gap holds the stays back
        a.SetWeaponTriggerStayInterval(1f);
        a.SetLockWeaponTrigger(0);
        Host.Run(1.1f);
        // With a 1 s interval, 1.1 s leaves room only for the enter report and one stay.
        Assert.Equal("weapon_member:1,2 weapon_member:1,2", FightScene.Hits(lua));
    }

    [Fact]
    public void HitBack_PushesAwayFromBulletPointOrBackward()
    {
        using var lua = new LuaTestState();
        FightManager fm = FightScene.Build(lua);
        FightMember m = fm.CreateFightMember(1, "Fight/Hero", 0, 0, 0, 0, 0, 0);
        m.HitBack(1, 5, 0, 2);
        Host.Run(0.1f);
        m.HitBack(0, 0, 5, 2); // ignored while the first push plays
        Host.Run(0.2f);
        // Pushed away from the point at x = 5, toward -x. Once the push ends the test expects a
        // total shift of 2, untouched by the ignored second call.
        Near(new Vector3(-2, 0, 0), m.GetPosition());

        FightMember n = fm.CreateFightMember(2, "Fight/Hero", 5, 0, 5, 0, 90, 0);
        n.HitBack(0, 3, 0, 1); // no point in x/z: straight back from its facing (+x)
        Host.Run(0.3f);
        // Facing +x (yaw 90), the member is pushed toward -x, and the test expects 1 unit, from x
        // = 5 to 4.
        Near(new Vector3(4, 0, 5), n.GetPosition());

        // without a CharacterController the knockback flag moves nothing and breaks no frame
        n.SetHitBackData(1, 0, 5);
        n.SetHitBackFlag(true);
        Host.Run(0.1f);
        Near(new Vector3(4, 0, 5), n.GetPosition());
        Assert.DoesNotContain(lua.Log, l => l.StartsWith("Exception"));
    }

    [Fact]
    public void Sequence_BlocksGotoPositionUntilItCompletes()
    {
        using var lua = new LuaTestState();
        FightManager fm = FightScene.Build(lua);
        FightMember m = fm.CreateFightMember(1, "Fight/Hero", 0, 0, 0, 0, 0, 0);
        m.SetSpeed(4);
        int reached = 0;
        m.InitSequence();
        m.AddMove(1, 0, 0.5f, 2);
        m.PlaySequence();
        // Given while the sequence plays, this order is dropped: reached stays 0 and the member
        // ends where the sequence put it, (2, 0, 0).
        m.GotoPosition(0, 0, 4, id => reached = id);
        Host.Run(1f);
        Near(new Vector3(2, 0, 0), m.GetPosition());
        Assert.Equal(0, reached);

        m.GotoPosition(2, 0, 4, id => reached = id);
        // Once the sequence has completed, path orders are accepted again.
        Assert.True(Host.RunUntil(() => reached == 1, 2));

        // a sequence set up with canMove false keeps path orders dropped after it ends
        m.InitSequence(false);
        m.AddMove(0, -1, 0.2f, 1);
        m.PlaySequence();
        Host.Run(0.3f);
        m.GotoPosition(2, 0, 9);
        Host.Run(0.5f);
        // After arriving at (2, 0, 4), the one-unit step toward -z leaves the member at (2, 0, 3).
        // The order toward z = 9 then moves it nowhere.
        Near(new Vector3(2, 0, 3), m.GetPosition());

        // a sequence cut short by an obstacle lets path orders through again
        fm.CreateFightObstacle(20, "Fight/Rock", 2, 0, 6);
        m.InitSequence();
        m.AddMove(0, 1, 0.5f, 4);
        m.PlaySequence();
        Host.Run(0.6f);
        // The rock at (2, 0, 6) stops the four-unit move toward +z before z = 5.
        Assert.True(m.GetPosition().z < 5f);
        reached = 0;
        m.GotoPosition(0, 0, 4, id => reached = id);
        Assert.True(Host.RunUntil(() => reached == 1, 2));
    }

    [Fact]
    public void Effects_OnceHasDeleteTimeLoopIsReplayedAndDestroyedOnStop()
    {
        using var lua = new LuaTestState();
        FightManager fm = FightScene.Build(lua);
        FightEffect once = fm.CreateFightEffect("Fight/Hit", 1, 0, 1, 0, 0, 0, "once");
        // no delay, duration 1, lifetime 1.5
        Assert.Equal(2.5f, once.getDeleteTime());
        Assert.True(once.IsPlaying());
        once.setAutoRelease();
        // Auto-release waits for the delete time: the effect is still there at 2.4 s and gone at
        // 2.6 s.
        Host.Run(2.4f);
        Assert.NotNull(once.GetGameObject());
        Host.Run(0.2f);
        Assert.Null(once.GetGameObject());

        FightEffect loop = fm.CreateLoopEffect("Fight/Hit", 2, 0, 0);
        // A loop effect has no delete time, which is reported as -1.
        Assert.Equal(-1f, loop.getDeleteTime());
        Assert.Same(loop, fm.StopLoopEffect("Fight/Hit"));
        Assert.False(loop.IsPlaying());
        // Creating a loop effect of a model already held returns the stopped one and plays it
        // again. It keeps its first position, (2, 0, 0), and ignores the new arguments.
        Assert.Same(loop, fm.CreateLoopEffect("Fight/Hit", 9, 9, 9));
        Assert.True(loop.IsPlaying());
        Near(new Vector3(2, 0, 0), loop.GetPosition());

        // Stopping with true destroys the effect, seen after one frame, and forgets it. The next
        // create therefore makes a new effect, and an unknown model gives null.
        Assert.Same(loop, fm.StopLoopEffect("Fight/Hit", true));
        Host.Frame();
        Assert.Null(loop.GetGameObject());
        Assert.NotSame(loop, fm.CreateLoopEffect("Fight/Hit"));
        Assert.Null(fm.StopLoopEffect("Fight/None"));

        // on a bullet, played every frame: a trail is cleared only as it starts and keeps its time,
        // and a once effect releases itself
        fm.CreateFightMember(1, "Fight/Hero", 0, 0, 0, 0, 0, 0);
        FightBullet b = fm.CreateFightBullet(10, "Fight/Arrow", 1, 10, "Bullet");
        FightEffect trail = b.AddEffect("Fight/Trail", 0, "loop");
        FightEffect hit = b.AddEffect("Fight/Hit", 0, "once");
        hit.setAutoRelease();
        b.PlayAllEffect();
        TrailRenderer line = trail.GetGameObject().GetComponentInChildren<TrailRenderer>();
        float cleared = line.clearedAt;
        Host.Run(0.5f);
        Assert.Equal(cleared, line.clearedAt);
        Assert.Equal(0.5f, line.time);
        Assert.NotNull(hit.GetGameObject());
        Host.Run(2.1f);
        // After 2.6 s the once effect is past 2.5 s, the same model's delete time above, and has
        // released itself.
        Assert.Null(hit.GetGameObject());
    }

    [Fact]
    public void Coin_DisposedCoinOfSameModelIsReused()
    {
        using var lua = new LuaTestState();
        FightManager fm = FightScene.Build(lua);
        FightCoin a = fm.CreateFightCoin("Fight/Coin", 1, 0, 0);
        FightCoin b = fm.CreateFightCoin("Fight/Coin", 2, 0, 0);
        Assert.NotSame(a, b);
        Assert.NotNull(GameObject.Find("Coin(2)"));
        // Dispose marks the coin free and takes its object out of reach of Find, while keeping the
        // coin for reuse.
        a.Dispose();
        Assert.True(a.CheckIsFree());
        Assert.Null(GameObject.Find("Coin(1)"));

        // A new coin of the same model takes the freed one. It is moved and turned to the new
        // arguments but is still named Coin(1).
        Assert.Same(a, fm.CreateFightCoin("Fight/Coin", 3, 0, 0, 0, 45, 0));
        Assert.False(a.CheckIsFree());
        Transform t = GameObject.Find("Coin(1)").transform;
        Near(new Vector3(3, 0, 0), t.position);
        Assert.Equal(45f, t.eulerAngles.y, 3);
    }

    [Fact]
    public void Queries_OverlapSphereFindsMembersAndObstaclesBlockSight()
    {
        using var lua = new LuaTestState();
        FightManager fm = FightScene.Build(lua);
        fm.CreateFightMember(1, "Fight/Hero", 0, 0, 0, 0, 0, 0).SetNpcFlag(false);
        fm.CreateFightMember(2, "Fight/Hero", 4, 0, 0, 0, 0, 0).SetNpcFlag(true);
        fm.CreateFightMember(3, "Fight/Hero", 0, 0, 10, 0, 0, 0);
        // body colliders only: weapons (tagged MonsterWeapon) do not add their member again
        Assert.Equal(new[] { 1, 2 }, fm.OverlapMemberInSphere(0, 0, 0, 5).OrderBy(i => i));
        // Member 2 is 4 units away: inside radius 5 but not radius 3. Member 3, 10 units away, is
        // outside both.
        Assert.Equal(new[] { 1 }, fm.OverlapMemberInSphere(0, 0, 0, 3));

        Assert.True(fm.CheckNoObstacleMember(1, 2));
        // The rock at x = 2 lies on the line from member 1 at x = 0 to member 2 at x = 4. Member
        // 3's line runs along z and passes clear of it.
        fm.CreateFightObstacle(20, "Fight/Rock", 2, 0, 0);
        Assert.False(fm.CheckNoObstacleMember(1, 2));
        Assert.True(fm.CheckNoObstacleMember(1, 3));
        // the first collider on the line must carry the tag: member 2's Monster body, not behind the rock
        FightMember m3 = fm.GetFightMember(3);
        Assert.True(m3.RaycastMatchdTag(2, "Monster"));
        // Member 1 was set as non-NPC, and the ray from member 3 to member 1 does not first hit a
        // collider tagged Monster.
        Assert.False(m3.RaycastMatchdTag(1, "Monster"));
        // Seen from member 1, the rock is the first collider toward member 2, so the tag check
        // fails.
        Assert.False(fm.GetFightMember(1).RaycastMatchdTag(2, "Monster"));
    }

    [Fact]
    public void Release_ClearsEverything()
    {
        using var lua = new LuaTestState();
        FightManager fm = FightScene.Build(lua);
        FightMember m = fm.CreateFightMember(1, "Fight/Hero", 0, 0, 0, 0, 0, 0);
        FightBullet b = fm.CreateFightBullet(10, "Fight/Arrow", 1, 10, "Bullet");
        b.Move("line", 0, 0, 0);
        fm.CreateFightObstacle(20, "Fight/Rock", 0, 0, 9);
        FightCoin c = fm.CreateFightCoin("Fight/Coin");
        FightEffect loop = fm.CreateLoopEffect("Fight/Hit");
        Host.Frame();

        fm.Release();
        // Destroys take effect after the frame, so one frame passes before checking that the
        // objects are gone.
        Host.Frame();
        Assert.Null(fm.GetFightMember(1));
        Assert.Null(fm.GetFightBullet(10));
        Assert.Null(GameObject.Find("Hero(1)"));
        Assert.Null(GameObject.Find("Rock(20)"));
        // The bullet's object is still reachable but inactive.
        Assert.False(b.GetBullet().activeSelf);
        Assert.True(c.CheckIsFree());
        // every per-frame hook (members, their joystick, bullets) is gone
        Assert.Null(GameLoop.onUpdate);
        // The coin pool is emptied too, so a later coin is a new one rather than the freed one.
        Assert.NotSame(c, fm.CreateFightCoin("Fight/Coin"));
        Assert.Null(loop.GetGameObject());
        Assert.NotSame(loop, fm.CreateLoopEffect("Fight/Hit"));
    }

    [Fact]
    public void GhostTrail_SnapshotsTheBodyWhileOpenThenFadesThemOut()
    {
        using var lua = new LuaTestState();
        FightManager fm = FightScene.Build(lua);
        FightMember m = fm.CreateFightMember(1, "Fight/Hero", 0, 0, 0, 0, 0, 0);
        Host.Run(0.1f);
        // Nothing is drawn before the trail is switched on.
        Assert.Empty(Graphics.drawn);

        m.SetGhostTrail(true);
        m.SetSpeed(4);
        m.GotoPosition(9, 0, 0);
        Host.Run(0.35f);
        var ghosts = Graphics.drawn.ToList();
        // 0.35 s of walking with the trail open gives three or four snapshots.
        Assert.InRange(ghosts.Count, 3, 4);
        // Newest first: the older snapshot is fainter and further back along the walk.
        Assert.True(ghosts[^1].material.GetFloat("_Alpha") < ghosts[0].material.GetFloat("_Alpha"));
        Assert.True(ghosts[^1].matrix.m03 < ghosts[0].matrix.m03);

        m.SetGhostTrail(false);
        Host.Run(0.6f);
        // Within 0.6 s of closing the trail, every snapshot has faded and its material has been
        // destroyed.
        Assert.All(ghosts, g => Assert.True(g.material == null));
    }

    [Fact]
    public void MissingModelOrHandNode_LogsAndCarriesOn()
    {
        using var lua = new LuaTestState();
        FightManager fm = FightScene.Build(lua);
        // A missing model still gives a member object, whose game object is null, and logs an
        // error naming the model.
        Assert.Null(fm.CreateFightMember(5, "Fight/None", 0, 0, 0, 0, 0, 0).GetGameObject());
        Assert.Contains(lua.Log, l => l.StartsWith("Error") && l.Contains("FightMember.Initialize: game_model:Fight/None"));

        fm.CreateFightMember(1, "Fight/Hero", 3, 0, 3, 0, 0, 0);
        FightBullet b = fm.CreateFightBullet(10, "Fight/Arrow", 1, 10, "Hand", 0, 0, 0, 0, 0, 1);
        Assert.Contains(lua.Log, l => l.Contains("身上的子弹挂节点Hand不存在"));
        // A missing mount node logs an error and leaves the bullet at the origin.
        Near(Vector3.zero, b.GetPosition());
        int errors = lua.Log.Count;
        Near(Vector3.zero, fm.CreateFightBullet(11, "Fight/Arrow", 1, 10, "none").GetPosition());
        // The node name none counts as no node: the bullet is also at the origin, but nothing is
        // logged.
        Assert.Equal(errors, lua.Log.Count);

        // an empty Around node and an aim line without its start node
        FightMember m = fm.GetFightMember(1);
        // The test passes if neither call throws.
        m.UpdateAroundChild();
        m.CreateAimLine("Fight/Aim", "Hand");
    }
}

/// <summary>
/// The fight part of the Init scene and, for Build(lua), Lua collision callbacks that record "kind:a,b" in the Lua list `hits`.
/// </summary>
internal static class FightScene
{
    /// <summary>
    /// Each name is defined as a Lua function and registered under the same name with
    /// APP.EventManager.
    /// </summary>
    static readonly string[] Callbacks = { "callback_bullet_member_collision", "callback_member_obstacle_collision",
        "callback_weapon_member_collision", "callback_member_member_collision" };

    sealed class LoopForwarder : MonoBehaviour
    {
        /// <summary>
        /// Each engine Update runs whatever per-frame hooks GameLoop.onUpdate holds at that moment.
        /// </summary>
        void Update() => GameLoop.onUpdate?.Invoke();
    }

    /// <summary>
    /// CameraRoot (CameraCtrl; a "Camera" child tagged MainCamera; a scene and a hard shadow projector), Map,
    /// ShadowProjectorObjects, an AstarPath, and GameLoader forwarding Update to GameLoop as GameInit does.
    /// CameraCtrl.Awake reads its projector, so the root is filled while inactive, as a scene file would be.
    /// Then the program's FightManager.
    /// </summary>
    public static FightManager Build()
    {
        // Bundles are initialised afresh, and onUpdate is cleared so that per-frame hooks left by
        // an earlier test do not run in this world.
        APP.ABResources.Init();
        GameLoop.onUpdate = null;
        var root = new GameObject("CameraRoot");
        root.SetActive(false);
        var cam = new GameObject("Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        cam.transform.SetParent(root.transform, false);
        var projector = new GameObject("SceneShadowProjector");
        projector.transform.SetParent(root.transform, false);
        projector.transform.localPosition = new Vector3(0f, 20f, 5f);
        projector.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
        var hard = new GameObject("HardShadowProjector");
        hard.transform.SetParent(root.transform, false);
        CameraCtrl ctrl = root.AddComponent<CameraCtrl>();
        ctrl.sceneShadowProjector = projector;
        ctrl.hardShadowProjector = hard;
        root.SetActive(true);
        new GameObject("Map");
        new GameObject("ShadowProjectorObjects");
        new GameObject("AstarPath").AddComponent<AstarPath>();
        new GameObject("GameLoader").AddComponent<LoopForwarder>();
        return Manager();
    }

    /// <summary>
    /// The program's own instance, APP.FightManager, which the fight code looks up; made afresh for each test's
    /// world, since its constructor captures that world's CameraRoot and Release doesn't.
    /// </summary>
    public static FightManager Manager()
    {
        // Clearing the private singleton field makes APP.FightManager build a new manager against
        // the CameraRoot just created.
        typeof(Singleton<FightManager>).GetField("s_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        return APP.FightManager;
    }

    public static FightManager Build(LuaTestState lua)
    {
        // The callback names arrive as the chunk's varargs. n:sub(10, -11) drops the 9-character
        // prefix callback_ and the 10-character suffix _collision, so
        // callback_bullet_member_collision records bullet_member:a,b.
        lua.Run("hits = {} for _, n in ipairs({...}) do _G[n] = function(a, b) hits[#hits + 1] = n:sub(10, -11) .. ':' .. tostring(a) .. ',' .. tostring(b) end end", Callbacks);
        foreach (string name in Callbacks)
        {
            APP.EventManager.AddLuaFunc(name, lua.L.GetFunction(name, true));
        }
        return Build();
    }

    public static string Peek(LuaTestState lua) => lua.Run("return table.concat(hits, ' ')");

    /// <summary>
    /// Unlike Peek, this empties the list, so each call sees only the hits since the previous call.
    /// </summary>
    public static string Hits(LuaTestState lua) => lua.Run("local s = table.concat(hits, ' ') hits = {} return s");
}
