/// <summary>
/// 战斗单位当前操作: what a prop is busy with; None means it is free.
/// </summary>
public enum DFightOperaType
{
    None,
    Move,
    Jump,
}
