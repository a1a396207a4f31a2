using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 引用收集器: a prefab's named references to its own objects, filled in by the prefab data.
/// The list is searched on each call (no cache), so a clone answers with its own objects.
/// </summary>
public class ReferenceCollector : MonoBehaviour
{
    public List<ReferenceCollectorData> data = new List<ReferenceCollectorData>();

    public T Get<T>(string key) where T : class
    {
        return GetObject(key) as T;
    }

    public Object GetObject(string key)
    {
        if (data == null)
        {
            return null;
        }
        foreach (ReferenceCollectorData item in data)
        {
            if (item != null && item.key == key)
            {
                return item.gameObject;
            }
        }
        return null;
    }
}
