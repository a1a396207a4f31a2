using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// 游戏内部加载类
/// 一旦配置后使用，因为有所有的公共，内部加载路径
/// 唯一驱动整个游戏、构造游戏内部加载机制
/// </summary>
public class GameLoader : Singleton<GameLoader>
{
    /// <summary>
    /// 读取配置
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public string LoadFileString(string path)
    {
        return ConfigManager.GetConfig(path);
    }

    public List<string> LoadFilesString(string path)
    {
        return ConfigManager.GetConfigs(path);
    }

    /// <summary>
    /// Bound when this singleton is created, so ConfigManager is created no later than that.
    /// </summary>
    public ConfigManager ConfigManager = Singleton<ConfigManager>.GetInstance();
}
