/// <summary>
/// 实体动作名: Animator state names of the fight props.
/// </summary>
public static class DEntityActionKey
{
    public const string IDLE = "idle";
}
