using System.IO;
using UnityEngine;

/// <summary>
/// 路径: computed from the Application paths on every read.
/// </summary>
public static class PathHelper
{
    /// <summary>
    /// 数据目录 (Application.dataPath)
    /// </summary>
    public static string DataPath
    {
        get { return Application.dataPath; }
    }

    /// <summary>
    /// 热更新资源目录: downloaded bundles, config archive and HotVersion.json.
    /// </summary>
    public static string AppHotfixResPath
    {
        get { return Application.persistentDataPath + "/HotRes"; }
    }

    /// <summary>
    /// A resource file or bundle folder: its hot-update copy when there is one, else the packaged one in StreamingAssets.
    /// </summary>
    public static string HotOrPackaged(string name)
    {
        string path = AppHotfixResPath + "/" + name;
        return Directory.Exists(path) || File.Exists(path) ? path : Application.streamingAssetsPath + "/" + name;
    }
}
