/*
 * Drives one FightProp from Lua through its whole life in a single test: it is placed at a point,
 * jumps, moves to a target object, is disposed back to the pool, and its GameObject is then
 * reused. Lua keeps the props in the globals prop and p across Run calls. C# watches the
 * GameObject, its body child and its Animator, and Host.Run advances time between steps. The order
 * matters, because each step starts from where the last one left the object, and reuse gets the
 * same object only because prop was disposed first.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// A prop driven from Lua through FightPropWrap, on the prop pool bundle the program ships.
/// </summary>
public class FightPropTests
{
    [Fact]
    public void Prop_JumpsMovesToTargetAndGoesBackToThePool()
    {
        using var lua = new LuaTestState();
        FightScene.Build(lua);
        GameObject go = lua.Run<GameObject>("prop = FightProp.New() prop:Initialize('gem', 1, 2) return prop:GetGameObject()");
        Transform body = go.transform.Find("body");
        Animator animator = go.GetComponentInChildren<Animator>();
        // Initialize's second and third arguments become x and y, and z stays 0.
        Assert.Equal(new Vector3(1, 2, 0), go.transform.position);
        Assert.Equal("idle", animator.currentStateName);
        Assert.NotNull(body.Find("Joint"));

        // a jump to the left ends back on idle, free, facing left
        lua.Run("prop:PlayAnimation('walk') prop:DoJump(0, 3, -2, 0, 0.5)");
        Assert.Equal("walk", animator.currentStateName);
        Host.Run(0.25f);
        Assert.True(go.transform.position.y > 3f);
        Assert.False(lua.Run<bool>("return prop:CheckIsFree()"));
        // The two runs add up to 0.55 seconds, which is past the 0.5-second jump, so the jump has
        // landed.
        Host.Run(0.3f);
        Assert.Equal(new Vector3(-2, 0, 0), go.transform.position);
        Assert.Equal("idle", animator.currentStateName);
        Assert.True(body.localScale.x < 0);
        Assert.True(lua.Run<bool>("return prop:CheckIsFree()"));

        var target = new GameObject("Target");
        target.transform.position = new Vector3(4, 0, 0);
        // The target GameObject reaches the Lua body as its vararg, and the prop counts as busy as
        // soon as the move starts.
        Assert.False(lua.Run<bool>("prop:MoveToTarget(..., 0, 4, 0, 0) return prop:CheckIsFree()", target));
        float start = Time.time;
        Assert.True(Host.RunUntil(() => lua.Run<bool>("prop:Update() return prop:CheckIsFree()"), 3));
        // The move covers 6 units, from x = -2 to x = 4, and must finish in about 1.5 seconds,
        // well inside the 3-second limit given to RunUntil.
        Assert.InRange(Time.time - start, 1.45f, 1.6f);
        Assert.Equal(target.transform.position, go.transform.position);

        Assert.Equal("nil false", lua.Run("prop:Dispose() return tostring(prop:GetGameObject()) .. ' ' .. tostring(prop:IsAvtive())"));
        Assert.False(go.activeSelf);
        // The pool returns the disposed object instead of a new one, and the fourth Initialize
        // argument is accepted.
        Assert.Same(go, lua.Run<GameObject>("p = FightProp.New() p:Initialize('gem', 0, 0, 5) return p:GetGameObject()"));
        Assert.True(go.activeSelf);
        // Reuse must not add a second joint: body still has two children and exactly one
        // FightJoint.
        Assert.Equal(2, body.childCount);
        Assert.Single(go.GetComponentsInChildren<FightJoint>());
        // The left-facing scale from the earlier jump is reset on reuse.
        Assert.True(body.localScale.x > 0);

        // disposed mid-jump, the pooled object stays where it was left
        lua.Run("p:DoJump(0, 3, -2, 0, 0.5)");
        Host.Run(0.25f);
        lua.Run("p:Dispose()");
        Vector3 left = go.transform.position;
        Host.Run(0.5f);
        Assert.Equal(left, go.transform.position);
        Assert.DoesNotContain(lua.Log, l => l.StartsWith("Exception"));
    }
}
