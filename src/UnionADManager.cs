/// <summary>
/// 聚合广告管理: no members are called; ads go through AppMidManager.
/// </summary>
public class UnionADManager : Singleton<UnionADManager>
{
}
