// Stand-in for UnityEngine (Unity engine): asynchronous bundle load; done on the next frame.
namespace UnityEngine
{
    public class AssetBundleCreateRequest : AsyncOperation
    {
        readonly AssetBundle bundle;
        internal AssetBundleCreateRequest(AssetBundle bundle) { this.bundle = bundle; }
        public AssetBundle assetBundle => isDone ? bundle : null;
    }
}
