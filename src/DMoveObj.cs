/// <summary>
/// 移动状态 of the prop path-mover (AIPath): Move while heading for the target, Free once there or idle.
/// </summary>
public enum DMoveObj
{
    Free,
    Move,
}
