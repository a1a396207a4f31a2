/*
 * Keeps a name-to-object map of loaded prefabs: AddPrefab stores or overwrites an entry, and
 * GetPrefab reads it back as a GameObject.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 用来管理和加载
/// </summary>
public class AssetManager : Singleton<AssetManager>
{
    /// <summary>
    /// Static, so all instances of the manager share this one map.
    /// </summary>
    private static Dictionary<string, Object> mPrefabs = new Dictionary<string, Object>();

    #region 预制
    //增加相应的Prefab
    public void AddPrefab(string key, Object obj)
    {
        if (mPrefabs.ContainsKey(key))
        {
            mPrefabs[key] = obj;
        }
        else
        {
            mPrefabs.Add(key, obj);
        }
        Debug.Log("====AssetManager AddPrefabs====key:" + key + "   obj:" + obj);
    }


    //获取相应的Prefab
    public GameObject GetPrefab(string key)
    {
        // Returns null for a missing key, and also for a stored object that is not a GameObject,
        // because the as cast yields null.
        if (mPrefabs.ContainsKey(key))
            return mPrefabs[key] as GameObject;
        Debug.Log("没有对应Key值:" + key);
        return null;
    }
    #endregion

}
