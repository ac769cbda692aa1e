using System;
using UnityEngine;

/// <summary>
/// A menu panel with one instance per type, kept in _instance from Awake until OnDestroy. The
/// static Show creates the panel from its prefab when none exists.
/// </summary>
public abstract class MenuPanelSingleton<T> : MenuPanel where T : MenuPanelSingleton<T>
{
    protected static T _instance;

    public static T Instance { get { return _instance; } }

    public static bool IsVisible { get { return _instance != null && _instance.BIsShown; } }

    protected override void Awake()
    {
        base.Awake();
        _instance = (T)this;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>
    /// Creates the panel when none exists (from the bundle of assetBundleType_, Invalid meaning the
    /// default bundle; with the platform suffix when bMultiPlatform_) and shows it. onCreated_ gets
    /// the instance, or null when it could not be created.
    /// </summary>
    protected static T ShowProtectedStatic(RWAssetBundle.Type assetBundleType_ = RWAssetBundle.Type.Invalid, Action<T> onCreated_ = null, bool bMultiPlatform_ = true, Action onShowFinish_ = null)
    {
        if (_instance == null)
        {
            if (assetBundleType_ == RWAssetBundle.Type.None)
            {
                assetBundleType_ = RWAssetBundle.Type.Invalid;
            }
            T created_ = bMultiPlatform_
                ? StorageManager.CreateGenericMultiPlatform<T>(assetBundleType_)
                : StorageManager.CreateGeneric<T>(assetBundleType_);
            if (_instance == null)
            {
                _instance = created_;
            }
        }

        if (RWUtils.IsNull(_instance, "MenuPanelSingleton<" + typeof(T).Name + "> instance"))
        {
            if (onCreated_ != null)
            {
                onCreated_(null);
            }
            return null;
        }

        _instance.ShowAnimate(true, onShowFinish_);
        if (onCreated_ != null)
        {
            onCreated_(_instance);
        }
        return _instance;
    }

    public static void SimpleShow(Action onShowFinish_ = null)
    {
        ShowProtectedStatic(RWAssetBundle.Type.Invalid, null, true, onShowFinish_);
    }

    /// <summary>
    /// onFinish_ runs when the panel has hidden, or at once when there is no panel.
    /// </summary>
    public static void SimpleHide(Action onFinish_ = null)
    {
        if (_instance == null)
        {
            RWUtils.Run(onFinish_);
            return;
        }
        _instance.ShowAnimate(false, onFinish_);
    }
}
