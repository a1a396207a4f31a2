using UnityEngine;

/// <summary>
/// 可见事件: sits on the member's "Body" renderer and carries the member id.
/// </summary>
public class VisbleEvent : MonoBehaviour
{
    public int id;
}
