// Stand-in for the Unity engine: AssetBundleManifest, the list of a build's asset bundles with their version
// hashes. It is read from the lines of the manifest bundle: "name" or "name hash" (32 hex digits); a bundle
// without a given hash gets the MD5 of its name. A line naming the manifest itself ("AssetBundleManifest") is
// not a bundle.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AssetBundleManifest : Object
    {
        #region Fields
        private List<string> _bundles = new List<string>();
        private List<Hash128> _hashes = new List<Hash128>();
        #endregion

        public AssetBundleManifest()
        {
        }

        internal AssetBundleManifest(string[] lines)
        {
            name = "AssetBundleManifest";
            foreach (string line in lines)
            {
                string[] parts = line.Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0 || parts[0].StartsWith("AssetBundleManifest"))
                {
                    continue;
                }
                _bundles.Add(parts[0]);
                _hashes.Add(parts.Length > 1 && Hash128.Parse(parts[1]).isValid ? Hash128.Parse(parts[1]) : Hash128.Compute(parts[0]));
            }
        }

        public string[] GetAllAssetBundles()
        {
            return _bundles.ToArray();
        }

        public Hash128 GetAssetBundleHash(string assetBundleName)
        {
            int index = _bundles.IndexOf(assetBundleName);
            return index < 0 ? new Hash128() : _hashes[index];
        }
    }
}
