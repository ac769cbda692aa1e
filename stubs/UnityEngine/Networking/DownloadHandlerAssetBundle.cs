// Stand-in for the Unity engine: DownloadHandlerAssetBundle, turns a downloaded body into an AssetBundle
// (see AssetBundle for what a bundle holds here). With a version hash the body is kept in Caching's folder.
namespace UnityEngine.Networking
{
    public class DownloadHandlerAssetBundle : DownloadHandler
    {
        #region Fields
        private readonly Hash128 _hash;
        private AssetBundle _assetBundle;
        #endregion

        internal DownloadHandlerAssetBundle(Hash128 hash)
        {
            _hash = hash;
        }

        internal Hash128 Hash
        {
            get { return _hash; }
        }

        public static AssetBundle GetContent(UnityWebRequest www)
        {
            DownloadHandlerAssetBundle handler = www == null ? null : www.downloadHandler as DownloadHandlerAssetBundle;
            return handler == null ? null : handler._assetBundle;
        }

        internal override void Receive(string url, byte[] body)
        {
            base.Receive(url, body);
            if (_hash.isValid)
            {
                Caching.Store(url, _hash, body);
            }
            _assetBundle = AssetBundle.FromData(Caching.BundleName(url), body);
        }
    }
}
