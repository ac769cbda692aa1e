using System;
using System.Collections;
using UnityEngine;

public static partial class RWUtils
{
    #region Asset bundles

    /// <summary>
    /// The asset called name_ in this bundle, or null (logged) when the bundle is null or lacks it.
    /// </summary>
    public static T RWLoadAsset<T>(this AssetBundle this_, string name_) where T : UnityEngine.Object
    {
        if (this_ == null)
        {
            RWDebug.LogWarning("RWLoadAsset<" + typeof(T).Name + "> bundle is null, name_: " + name_);
            return null;
        }
        T asset_ = this_.LoadAsset<T>(name_);
        if (asset_ == null)
        {
            RWDebug.LogWarning("RWLoadAsset<" + typeof(T).Name + "> " + name_ + " not found in bundle " + this_.name);
        }
        return asset_;
    }

    /// <summary>
    /// Loads like RWLoadAsset, hands the asset to onLoaded_ and gives the frame back before the
    /// caller goes on.
    /// </summary>
    public static IEnumerator RWLoadAssetAsync<T>(this AssetBundle this_, string name_, Action<T> onLoaded_) where T : UnityEngine.Object
    {
        T asset_ = RWLoadAsset<T>(this_, name_);
        yield return null;
        if (onLoaded_ != null)
        {
            onLoaded_(asset_);
        }
    }

    /// <summary>
    /// The asset from the loaded bundle of assetBundleType_; with bMultiplatform_ the platform's
    /// variant of the name (StorageManager.GetMultiPlatformName).
    /// </summary>
    public static T GetFromAssetBundle<T>(string name_, RWAssetBundle.Type assetBundleType_, bool bMultiplatform_) where T : UnityEngine.Object
    {
        if (bMultiplatform_)
        {
            name_ = StorageManager.GetMultiPlatformName(name_);
        }
        AssetBundle bundle_ = RWAssetBundlesManager.GetAssetBundle(assetBundleType_);
        if (IsNull(bundle_, "GetFromAssetBundle " + assetBundleType_ + " for " + name_))
        {
            return null;
        }
        return RWLoadAsset<T>(bundle_, name_);
    }

    /// <summary>
    /// The name of an asset bundle without its folder ("android/cards" gives "cards").
    /// </summary>
    public static string GetNameOnly(string bundleName_)
    {
        if (string.IsNullOrEmpty(bundleName_))
        {
            return string.Empty;
        }
        int slash_ = bundleName_.LastIndexOf('/');
        return slash_ < 0 ? bundleName_ : bundleName_.Substring(slash_ + 1);
    }

    #endregion
}
