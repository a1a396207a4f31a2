/// <summary>
/// 一个 AssetBundle 的名字, e.g. "luas_lua.ab".
/// </summary>
public class BundleData
{
    public string bundleName;

    public BundleData(string bundleName)
    {
        this.bundleName = bundleName;
    }
}
