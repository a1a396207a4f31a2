using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 战斗扩展方法 on GameObject and Transform. The collider-reset flag marks a pooled object that was
/// handed back (its collider and state reset) and waits in FightPoolManager; such an object is not
/// in use by anyone.
/// </summary>
public static class FightExtensions
{
    private static readonly HashSet<GameObject> colResetUsed = new HashSet<GameObject>();

    public static bool IsColResetUsed(this GameObject go)
    {
        return colResetUsed.Contains(go);
    }

    public static void SetColResetUsed(this GameObject go, bool used)
    {
        if (used)
        {
            colResetUsed.Add(go);
        }
        else
        {
            colResetUsed.Remove(go);
        }
    }

    /// <summary>
    /// Kills every tween running on the transform, without completing them.
    /// </summary>
    public static void DestroyDOTween(this Transform t)
    {
        if (t)
        {
            t.DOKill();
        }
    }
}
