/// <summary>
/// 更新检查的结果
/// </summary>
public enum DownloaderStatus
{
    /// <summary>
    /// Nothing pending: not checked yet, up to date, or the update was fetched.
    /// </summary>
    None,
    /// <summary>
    /// 安装包过旧: the resources need a newer app; the player must download it.
    /// </summary>
    NeedUpdate,
    /// <summary>
    /// 需要热更新: resource files still have to be fetched (set again when a check or download fails).
    /// </summary>
    NeedHotUpdate,
}
