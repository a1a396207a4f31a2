/// <summary>
/// 战斗枚举.
/// </summary>
public static class FightEnum
{
    /// <summary>
    /// The pooled fight objects: Unit is a prop's body holder (child "body"), Joint hangs on that body.
    /// </summary>
    public enum EFightObject
    {
        Unit,
        Joint,
    }
}
