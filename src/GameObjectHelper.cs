using UnityEngine;
using UnityEngine.U2D;

/// <summary>
/// 从已加载的 Bundle 取资源: the bundle comes from the path's folder parts, the asset is named by its last part.
/// Returns null when the bundle is not loaded or the asset is absent.
/// </summary>
public static class GameObjectHelper
{
    public static GameObject GetObjectInABPaths(string[] abPaths, string[] namePaths)
    {
        return LoadAsset<GameObject>(abPaths, namePaths[namePaths.Length - 1]);
    }

    /// <summary>
    /// The sprite atlas of the folder: "UI/Icons/sword" -> atlas "Icons" in "ui_icons.ab"; callers take the sprite by name.
    /// </summary>
    public static SpriteAtlas GetTextureInABPaths(string[] abPaths, string[] namePaths)
    {
        return LoadAsset<SpriteAtlas>(abPaths, abPaths[abPaths.Length - 1]);
    }

    public static AudioClip GetAudioClipInABPaths(string[] abPaths, string[] namePaths)
    {
        return LoadAsset<AudioClip>(abPaths, namePaths[namePaths.Length - 1]);
    }

    /// <summary>
    /// The object stored under key in the ReferenceCollector of go; null when go has none or no such key.
    /// </summary>
    public static Object Get(GameObject go, string key)
    {
        ReferenceCollector rc;
        if (go == null || !go.TryGetComponent<ReferenceCollector>(out rc))
        {
            return null;
        }
        return rc.GetObject(key);
    }

    private static T LoadAsset<T>(string[] abPaths, string assetName) where T : Object
    {
        AssetBundle bundle = APP.ABResources.GetBundle(AssetBundleHelper.StringToAB(abPaths).bundleName);
        if (bundle == null)
        {
            return null;
        }
        return bundle.LoadAsset<T>(assetName);
    }
}
