using UnityEngine;

/// <summary>
/// 中间层接口: Lua script files from the Lua bundle, and the device bridge.
/// </summary>
public class MiddleApi : Singleton<MiddleApi>
{
    private const string LuaBundleName = "luas_lua.ab";

    /// <summary>
    /// Text of the Lua file, e.g. "main.lua"; null when the file is not in the Lua bundle.
    /// </summary>
    public string getFileDataFromScript(string fileName)
    {
        TextAsset asset = LoadLuaAsset(fileName);
        return asset == null ? null : asset.text;
    }

    /// <summary>
    /// Bytes of the Lua file; null when the file is not in the Lua bundle.
    /// </summary>
    public byte[] GetFileDataFromByte(string fileName)
    {
        TextAsset asset = LoadLuaAsset(fileName);
        return asset == null ? null : asset.bytes;
    }

    public AppMidManager InitAppMidManager()
    {
        return AppMidManager.Instance;
    }

    private TextAsset LoadLuaAsset(string fileName)
    {
        // No-op when the bundle is already loaded.
        AssetBundle bundle = APP.ABResources.LoadBundle(LuaBundleName);
        if (bundle == null)
        {
            return null;
        }
        return bundle.LoadAsset<TextAsset>(fileName);
    }
}
