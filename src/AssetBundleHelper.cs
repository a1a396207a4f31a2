/// <summary>
/// 路径 -> Bundle 名
/// </summary>
public static class AssetBundleHelper
{
    /// <summary>
    /// ["Luas", "Lua"] -> "luas_lua.ab"
    /// </summary>
    public static BundleData StringToAB(string[] parts)
    {
        return new BundleData(string.Join("_", parts).ToLower() + ".ab");
    }
}
