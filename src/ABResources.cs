using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// AssetBundle 加载管理: a bundle is read from the hot-update copy in PathHelper.AppHotfixResPath when one exists,
/// else from Application.streamingAssetsPath. A bundle already loaded is not loaded again.
/// </summary>
public class ABResources : Singleton<ABResources>
{
    private Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();

    /// <summary>
    /// Unloads what was loaded before, so bundles are read again (e.g. after a hot update).
    /// </summary>
    public override void Init()
    {
        foreach (AssetBundle bundle in bundles.Values)
        {
            if (bundle != null)
            {
                bundle.Unload(false);
            }
        }
        bundles.Clear();
    }

    public AssetBundle LoadBundle(BundleData bundleData)
    {
        return LoadBundle(bundleData.bundleName);
    }

    public AssetBundle LoadBundle(string bundleName)
    {
        AssetBundle bundle;
        if (bundles.TryGetValue(bundleName, out bundle))
        {
            // An entry whose bundle was unloaded elsewhere is dropped and the bundle loaded again.
            if (bundle != null)
            {
                return bundle;
            }
            bundles.Remove(bundleName);
        }
        string path = PathHelper.HotOrPackaged(bundleName);
        bundle = AssetBundle.LoadFromFile(path);
        if (bundle == null)
        {
            Debug.LogError("ABResources.LoadBundle: 加载失败 " + bundleName + " (" + path + ")");
            return null;
        }
        bundles.Add(bundleName, bundle);
        return bundle;
    }

    /// <summary>
    /// The load is done when the task completes.
    /// </summary>
    public Task<AssetBundle> LoadBundleAsync(BundleData bundleData)
    {
        return Task.FromResult(LoadBundle(bundleData));
    }

    public void UnloadBundle(BundleData bundleData)
    {
        AssetBundle bundle;
        if (bundles.TryGetValue(bundleData.bundleName, out bundle))
        {
            bundles.Remove(bundleData.bundleName);
            bundle.Unload(false);
        }
    }

    /// <summary>
    /// A loaded bundle by name; null when it is not loaded.
    /// </summary>
    public AssetBundle GetBundle(string bundleName)
    {
        AssetBundle bundle;
        bundles.TryGetValue(bundleName, out bundle);
        return bundle;
    }
}
