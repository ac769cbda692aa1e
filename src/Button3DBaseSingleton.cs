using UnityEngine;

/// <summary>
/// A button with one instance per type, kept in _instance from Awake until OnDestroy.
/// </summary>
public abstract class Button3DBaseSingleton<T> : Button3DBase where T : Button3DBaseSingleton<T>
{
    protected static T _instance;

    public static T Instance { get { return _instance; } }

    protected override void Awake()
    {
        base.Awake();
        _instance = (T)this;
    }

    protected virtual void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>
    /// Creates the button from the prefab prefabName_ in the bundle of assetBundleType_ when none
    /// exists, and shows it. Returns null when it could not be created.
    /// </summary>
    protected static T ShowProtectedStatic(string prefabName_, RWAssetBundle.Type assetBundleType_)
    {
        if (_instance == null)
        {
            T created_ = StorageManager.CreateGeneric<T>(prefabName_, assetBundleType_);
            if (_instance == null)
            {
                _instance = created_;
            }
        }
        if (RWUtils.IsNull(_instance, typeof(T).Name + " instance"))
        {
            return null;
        }
        _instance.ShowImplement(true);
        return _instance;
    }
}
