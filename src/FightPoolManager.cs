using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗对象池: GetModel loads the prefab of a pooled kind from the "FightPool" bundle
/// (FightPool/Unit, FightPool/Joint); Malloc hands out a free instance of a prefab or makes one;
/// Retrieve hides an instance and keeps it for the next Malloc of the same prefab.
/// </summary>
public static class FightPoolManager
{
    private const string POOL_PATH = "FightPool/";

    private static readonly Dictionary<FightEnum.EFightObject, GameObject> models = new Dictionary<FightEnum.EFightObject, GameObject>();
    private static readonly Dictionary<GameObject, Stack<GameObject>> freeObjects = new Dictionary<GameObject, Stack<GameObject>>();
    private static readonly Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();

    public static GameObject GetModel(FightEnum.EFightObject type)
    {
        GameObject model;
        if (models.TryGetValue(type, out model) && model)
        {
            return model;
        }
        string path = POOL_PATH + type.ToString();
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(path)));
        model = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(path), StringHelper.StringToSplit(path));
        if (model == null)
        {
            Debug.LogError("FightPoolManager.GetModel: " + path + " 为空");
            return null;
        }
        models[type] = model;
        return model;
    }

    public static GameObject Malloc(GameObject prefab)
    {
        if (prefab == null)
        {
            return null;
        }
        Stack<GameObject> stack;
        if (freeObjects.TryGetValue(prefab, out stack))
        {
            while (stack.Count > 0)
            {
                GameObject go = stack.Pop();
                go.SetColResetUsed(false);
                // Objects destroyed while pooled (scene change) are skipped.
                if (go)
                {
                    go.SetActive(true);
                    return go;
                }
                prefabOf.Remove(go);
            }
        }
        GameObject obj = Object.Instantiate(prefab);
        prefabOf[obj] = prefab;
        return obj;
    }

    /// <summary>
    /// Objects that did not come from Malloc are destroyed instead.
    /// </summary>
    public static void Retrieve(GameObject go)
    {
        if (!go)
        {
            return;
        }
        GameObject prefab;
        if (!prefabOf.TryGetValue(go, out prefab))
        {
            Object.Destroy(go);
            return;
        }
        go.transform.DestroyDOTween();
        go.SetActive(false);
        go.SetColResetUsed(true);
        Stack<GameObject> stack;
        if (!freeObjects.TryGetValue(prefab, out stack))
        {
            stack = new Stack<GameObject>();
            freeObjects.Add(prefab, stack);
        }
        if (!stack.Contains(go))
        {
            stack.Push(go);
        }
    }
}
