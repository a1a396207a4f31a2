using System;
using UnityEngine;

/// <summary>
/// 金币: one coin model, pooled by FightManager per model name. Dispose only hides it and marks it
/// free; ReInit shows the same object again at a new place.
/// </summary>
public class FightCoin : IDisposable
{
    private GameObject coin;
    private int id;
    private bool isFree = false;

    public void Initialize(string game_model, float x = 0, float y = 0, float z = 0, float face_x = 0, float face_y = 0, float face_z = 0)
    {
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(game_model)));
        GameObject sourcePrefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(game_model),
            StringHelper.StringToSplit(game_model));
        if (sourcePrefab == null)
        {
            // Without a model the coin is never free, so the pool does not hand it out again.
            Debug.LogError("FightCoin.Initialize: game_model:" + game_model + " 为空");
            return;
        }

        coin = GameObject.Instantiate(sourcePrefab, VectorHelper.ToVector3(x, y, z), Quaternion.identity);
        coin.transform.eulerAngles = VectorHelper.ToVector3(face_x, face_y, face_z);
        isFree = false;
    }

    public void ReInit(float x = 0, float y = 0, float z = 0, float face_x = 0, float face_y = 0, float face_z = 0)
    {
        if (!coin)
        {
            return;
        }
        coin.transform.position = VectorHelper.ToVector3(x, y, z);
        coin.transform.eulerAngles = VectorHelper.ToVector3(face_x, face_y, face_z);
        coin.SetActive(true);
        isFree = false;
    }

    public bool CheckIsFree()
    {
        return isFree;
    }

    public void SetId(int _id)
    {
        id = _id;
        if (coin)
        {
            // "Coin(Clone)" with id 3 becomes "Coin(3)"; a reused coin keeps its first id.
            coin.name = coin.name.Replace("(Clone)", string.Format("({0})", id));
        }
    }

    public void Dispose()
    {
        if (!coin)
        {
            return;
        }
        coin.SetActive(false);
        isFree = true;
    }
}
