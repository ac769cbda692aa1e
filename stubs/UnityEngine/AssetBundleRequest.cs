// Stand-in for the Unity engine: AssetBundleRequest, the running load of an asset from a bundle (done at once).
namespace UnityEngine
{
    public class AssetBundleRequest : AsyncOperation
    {
        private readonly Object _asset;

        internal AssetBundleRequest(Object asset)
        {
            _asset = asset;
        }

        public Object asset
        {
            get { return _asset; }
        }

        public Object[] allAssets
        {
            get { return _asset == null ? new Object[0] : new[] { _asset }; }
        }
    }
}
