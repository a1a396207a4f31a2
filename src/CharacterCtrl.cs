using System;
using UnityEngine;

/// <summary>
/// 摇杆控制: walks a player member while the joystick is held. FightMember sets moveSpeed, isDown and
/// disNormal on touch; every frame (GameLoop.onUpdate) the member moves along disNormal at moveSpeed
/// units a second and its "Character" child turns to face the way it walks.
/// </summary>
public class CharacterCtrl : IDisposable
{
    public float moveSpeed;
    public bool isDown;
    public Vector3 disNormal = Vector3.zero;

    private GameObject member;
    private Transform character;
    private CharacterController cc;

    public CharacterCtrl(GameObject member)
    {
        this.member = member;
        // The "Character" node comes from the ReferenceCollector, or else a direct child of that name.
        GameObject node = GameObjectHelper.Get(member, "Character") as GameObject;
        character = node != null ? node.transform : member.transform.Find("Character");
        cc = member.GetComponent<CharacterController>();
        GameLoop.onUpdate += Update;
    }

    private void Update()
    {
        if (!isDown || !member)
        {
            return;
        }
        Vector3 dir = new Vector3(disNormal.x, 0, disNormal.z);
        if (dir == Vector3.zero)
        {
            return;
        }
        dir.Normalize();
        if (cc != null)
        {
            // SimpleMove takes units a second and applies the frame time itself.
            cc.SimpleMove(dir * moveSpeed);
        }
        else
        {
            member.transform.position += dir * moveSpeed * Time.deltaTime;
        }
        if (character)
        {
            character.rotation = Quaternion.LookRotation(dir);
        }
    }

    public void TouchEnded()
    {
        isDown = false;
        disNormal = Vector3.zero;
    }

    public void Dispose()
    {
        GameLoop.onUpdate -= Update;
        isDown = false;
        member = null;
        character = null;
        cc = null;
    }
}
