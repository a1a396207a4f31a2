using UnityEngine;

/// <summary>
/// 动画回调: sits on the member's Animator object, where animation events land, and keeps the
/// member id and the Animator those events belong to.
/// </summary>
public class AnimationCallBack : MonoBehaviour
{
    public int id;
    public Animator animator;

    public void Init(int id, Animator animator)
    {
        this.id = id;
        this.animator = animator;
    }
}
