using FairyGUI;
using UnityEngine;

/// <summary>
/// FairyGUI 3D loader that instantiates a model from an asset bundle named by the url.
/// </summary>
public class LoaderFromAB3D : FairyGUI.GLoader3D
{
    override protected void LoadExternal()
    {
        BundleData bundleData = AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(url));
        APP.ABResources.LoadBundle(bundleData);

        GameObject panelObj = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(url), StringHelper.StringToSplit(url));

        if (panelObj != null)
        {
            GameObject temp= GameObject.Instantiate(panelObj);
            // The model is used only when the content has no target yet; otherwise the new
            // instance is left in the scene unused.
            if(_content.wrapTarget == null)
            {
                // Fixed placement: 1000 along z, turned 180 degrees about y, scaled 100 times to
                // fit UI units.
                temp.transform.localPosition = new Vector3(0,0,1000);
                temp.transform.eulerAngles = new Vector3(0,180,0);
                temp.transform.localScale = new Vector3(100,100,100);
                temp.name = StringHelper.StringToSplit(url)[StringHelper.StringToSplit(url).Length-1];
                _content.SetWrapTarget(temp, true);
            }
        }
    }
}
