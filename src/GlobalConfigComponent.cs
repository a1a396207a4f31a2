using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 全局配置: settings read from Application.streamingAssetsPath (GlobalProto.json, LocalVerInfo.json,
/// ToluaCoreLuaFile.json) on first use; plus the server info received at start.
/// </summary>
public class GlobalConfigComponent
{
    private static GlobalConfigComponent instance;
    private string settingsPath;

    public static GlobalConfigComponent Instance
    {
        get
        {
            if (instance == null)
            {
                // Set before reading, so a logged error that reaches this Instance again finds the defaults.
                instance = new GlobalConfigComponent(Application.streamingAssetsPath);
                instance.Load();
            }
            return instance;
        }
    }

    public GlobalProto GlobalProto = new GlobalProto();

    /// <summary>
    /// 包内版本信息
    /// </summary>
    public LocalVerInfo LocalVerInfo = new LocalVerInfo();

    /// <summary>
    /// Lua files `require` may load, by lower-case name with ".lua" (e.g. "main.lua").
    /// </summary>
    public Dictionary<string, string> ToluaCoreLuaFile = new Dictionary<string, string>();

    /// <summary>
    /// 服务器信息 from the login server; null until received.
    /// </summary>
    public ServerDataDict ServerInfo;

    public string ServerInfoStr;

    private GlobalConfigComponent(string path)
    {
        settingsPath = path;
    }

    private void Load()
    {
        GlobalProto = Read<GlobalProto>("GlobalProto.json") ?? new GlobalProto();
        LocalVerInfo = Read<LocalVerInfo>("LocalVerInfo.json") ?? new LocalVerInfo();
        List<string> luaFiles = Read<List<string>>("ToluaCoreLuaFile.json");
        if (luaFiles != null)
        {
            foreach (string file in luaFiles)
            {
                ToluaCoreLuaFile[file.ToLower()] = file;
            }
        }
    }

    public void SetServerInfoStr(string str)
    {
        ServerInfoStr = str;
    }

    public void SetServerInfo(ServerDataDict serverInfo)
    {
        ServerInfo = serverInfo;
    }

    private T Read<T>(string fileName) where T : class
    {
        string file = settingsPath + "/" + fileName;
        if (!File.Exists(file))
        {
            Debug.LogError("GlobalConfigComponent: 没有找到 " + file);
            return null;
        }
        return JsonHelper.FromJson<T>(File.ReadAllText(file));
    }
}
