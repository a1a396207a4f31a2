// Stand-in for UnityEngine (Unity engine): asynchronous asset load; done on the next frame.
namespace UnityEngine
{
    public class AssetBundleRequest : AsyncOperation
    {
        readonly Object[] assets;
        internal AssetBundleRequest(Object[] assets) { this.assets = assets; }
        public Object asset => isDone && assets.Length > 0 ? assets[0] : null;
    }
}
