/*
 * Lets FairyGUI image loaders take their picture from an asset bundle. The url names the bundle
 * and the sprite, the sprite's area becomes a texture region, and the resulting NTexture is cached
 * by name in UIManager.
 */
using UnityEngine;


  public class LoaderFromAB : FairyGUI.GLoader
{
    override protected void LoadExternal()
    {
        BundleData bundleData = AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(url));
        APP.ABResources.LoadBundle(bundleData);

        Sprite sprite = GameObjectHelper.GetTextureInABPaths(StringHelper.GetSplitAB(url), StringHelper.StringToSplit(url)).GetSprite(StringHelper.StringToSplit(url)[0]);

        if (sprite != null)
        {
            Rect rect = new Rect();
            rect.x = sprite.textureRect.x;
            // Moves the y origin from the texture's bottom edge to its top: in a texture 512
            // pixels high, a rect at y 100 that is 50 high starts at 512-100-50 = 362.
            rect.y = sprite.texture.height - sprite.textureRect.y - sprite.textureRect.height;
            rect.width = sprite.textureRect.width;
            rect.height = sprite.textureRect.height;

            onExternalLoadSuccess(GetTexture(StringHelper.StringToSplit(url)[0], sprite, rect));
        }
        else
        {
            onExternalLoadFailed();
        }
    }


    private FairyGUI.NTexture GetTexture(string name, Sprite spriteObj,Rect tShowRect)
        {
            FairyGUI.NTexture mNTexture;
            // A cached texture is returned as it is, so the first sprite loaded under a name fixes
            // the region used by later loaders.
            if (Singleton<UIManager>.GetInstance()._textureDict.TryGetValue(name, out mNTexture))
            {
                return mNTexture;
            }
            FairyGUI.NTexture nTexture = new FairyGUI.NTexture(spriteObj.texture, tShowRect);
            Singleton<UIManager>.GetInstance()._textureDict.Add(name, nTexture);
        return nTexture;
        }
  }
