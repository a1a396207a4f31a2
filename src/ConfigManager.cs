using System.IO;
using System.IO.Compression;
using UnityEngine;

/// <summary>
/// 配置表管理: extracts the config archive into DefInfo.CONFIG_URL, where GameLoader reads the files.
/// </summary>
public class ConfigManager : Singleton<ConfigManager>
{
    private const string ConfigZipName = "config.zip";

    /// <summary>
    /// Set when a load has finished; GameInit starts the game then and clears it.
    /// </summary>
    public bool isDone = false;

    /// <summary>
    /// The hot-update archive is used when present, else the packaged one. The folder is emptied first
    /// so no file of an older config remains.
    /// </summary>
    public void StartLoadConfigZip()
    {
        string zipPath = PathHelper.HotOrPackaged(ConfigZipName);
        string configDir = DefInfo.CONFIG_URL;
        if (File.Exists(zipPath))
        {
            if (Directory.Exists(configDir))
            {
                Directory.Delete(configDir, true);
            }
            Directory.CreateDirectory(configDir);
            ZipFile.ExtractToDirectory(zipPath, configDir, true);
            Debug.Log("ConfigManager: 配置解压完成 " + zipPath);
        }
        else
        {
            Debug.LogError("ConfigManager: 没有找到配置文件 " + zipPath);
        }
        isDone = true;
    }
}
