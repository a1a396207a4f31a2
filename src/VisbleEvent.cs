using UnityEngine;

/// <summary>
/// 可见事件: sits on the member's "Body" renderer with the member id and follows the engine's
/// became-visible / became-invisible messages for that renderer.
/// </summary>
public class VisbleEvent : MonoBehaviour
{
    public int id;
    public bool isVisible = true;

    void OnBecameVisible()
    {
        isVisible = true;
    }

    void OnBecameInvisible()
    {
        isVisible = false;
    }
}
