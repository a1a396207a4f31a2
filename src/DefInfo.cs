using UnityEngine;

/// <summary>
/// 本地目录定义: folders under Application.persistentDataPath, each ending in '/'.
/// Computed on every read so they follow the current persistentDataPath.
/// </summary>
public static class DefInfo
{
    /// <summary>
    /// 配置表目录: the config archive is extracted here.
    /// </summary>
    public static string CONFIG_URL
    {
        get { return Application.persistentDataPath + "/Config/"; }
    }

    /// <summary>
    /// 存档目录
    /// </summary>
    public static string SAVE_URL
    {
        get { return Application.persistentDataPath + "/Save/"; }
    }
}
