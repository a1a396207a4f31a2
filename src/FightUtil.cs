using UnityEngine;

/// <summary>
/// 战斗工具.
/// </summary>
public static class FightUtil
{
    /// <summary>
    /// Merges sprite frame index into the UV of every renderer under go: the index goes into the
    /// materials' "_MergeUV" value, which picks that frame of the sprite sheet; -1 undoes the merge
    /// (the whole, unmerged sprite).
    /// </summary>
    public static void MergeSpriteUV(GameObject go, int index)
    {
        if (!go)
        {
            return;
        }
        foreach (Renderer r in go.GetComponentsInChildren<Renderer>(true))
        {
            // A renderer without a material has no frames to pick.
            if (r.sharedMaterial != null)
            {
                r.material.SetFloat("_MergeUV", index);
            }
        }
    }
}
