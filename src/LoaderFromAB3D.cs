/*
 * Lets FairyGUI 3D loaders show a model prefab from the asset bundle named by the url,
 * instantiating it as the wrap target.
 */
using FairyGUI;
using UnityEngine;

public class LoaderFromAB3D : FairyGUI.GLoader3D
{
    override protected void LoadExternal()
    {
        BundleData bundleData = AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(url));
        APP.ABResources.LoadBundle(bundleData);

        GameObject modelPrefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(url), StringHelper.StringToSplit(url));

        if (modelPrefab != null)
        {
            GameObject model= GameObject.Instantiate(modelPrefab);
            // A model is set up only when no wrap target exists yet. It is pushed to z 1000,
            // turned 180 degrees about y, scaled by 100 and named after the last url segment.
            if(_content.wrapTarget == null)
            {
                model.transform.localPosition = new Vector3(0,0,1000);
                model.transform.eulerAngles = new Vector3(0,180,0);
                model.transform.localScale = new Vector3(100,100,100);
                model.name = StringHelper.StringToSplit(url)[StringHelper.StringToSplit(url).Length-1];
                _content.SetWrapTarget(model, true);
            }
        }
    }
}
