using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗数据 of one prop: animaData plays the body's Animator and turns the body, propData keeps the
/// movement numbers. Bound to the prop's GameObject until Dispose, so the prop's AIPath can read it
/// through FightData.Of.
/// </summary>
public class FightData : IDisposable
{
    private static readonly Dictionary<GameObject, FightData> byObject = new Dictionary<GameObject, FightData>();

    public AnimaData animaData;
    public PropData propData;
    private GameObject owner;

    public FightData(GameObject owner)
    {
        this.owner = owner;
        animaData = new AnimaData(owner);
        propData = new PropData();
        if (owner != null)
        {
            byObject[owner] = this;
        }
    }

    /// <summary>
    /// The data bound to go, or null.
    /// </summary>
    public static FightData Of(GameObject go)
    {
        FightData data;
        if (go != null && byObject.TryGetValue(go, out data))
        {
            return data;
        }
        return null;
    }

    public void Dispose()
    {
        if (owner != null && Of(owner) == this)
        {
            byObject.Remove(owner);
        }
        owner = null;
        if (animaData != null)
        {
            animaData.Dispose();
            animaData = null;
        }
        propData = null;
    }

    /// <summary>
    /// 动画数据: CurAnimaState is the wanted Animator state; CheckPlayAnima starts it when it is not
    /// the state already playing. The body ("body" child, else the root) is turned by the sign of
    /// its x scale: positive faces right, negative left.
    /// </summary>
    public class AnimaData : IDisposable
    {
        public string CurAnimaState = "";
        private string playingState = "";
        private Animator animator;
        private Transform body;

        public AnimaData(GameObject go)
        {
            if (go == null)
            {
                return;
            }
            body = go.transform.Find("body");
            if (body == null)
            {
                body = go.transform;
            }
            animator = go.GetComponentInChildren<Animator>();
        }

        public void CheckPlayAnima()
        {
            if (CurAnimaState == playingState || string.IsNullOrEmpty(CurAnimaState))
            {
                return;
            }
            playingState = CurAnimaState;
            if (animator)
            {
                animator.Play(CurAnimaState, 0, 0);
            }
        }

        public void TurnRight()
        {
            SetFacing(1f);
        }

        public void TurnLeft()
        {
            SetFacing(-1f);
        }

        private void SetFacing(float sign)
        {
            if (!body)
            {
                return;
            }
            Vector3 s = body.localScale;
            s.x = Mathf.Abs(s.x) * sign;
            body.localScale = s;
        }

        /// <summary>
        /// The pooled body is turned back to the right for its next user.
        /// </summary>
        public void Dispose()
        {
            TurnRight();
            animator = null;
            body = null;
        }
    }

    /// <summary>
    /// 道具数值: BaseMove is the move speed in units a second.
    /// </summary>
    public class PropData
    {
        public const float DefaultMove = 5f;
        public float BaseMove = DefaultMove;
    }
}
