using System;
using UnityEngine;

/// <summary>
/// A tween panel with one instance per type, kept in _instance from Awake until OnDestroy. The
/// static Show creates the panel from its prefab when none exists.
/// </summary>
public abstract class TweenPanelSingleton<T> : TweenPanel where T : TweenPanelSingleton<T>
{
    protected static T _instance;

    public static T Instance { get { return _instance; } }

    public static bool IsVisible { get { return _instance != null && _instance.BIsShown; } }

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
    /// Creates the panel when none exists (platform prefab first, then the plain one) and shows it.
    /// Returns null when it could not be created.
    /// </summary>
    protected static T ShowProtectedStatic(Action onShowFinish_ = null)
    {
        if (_instance == null)
        {
            T created_ = StorageManager.CreateGenericMultiPlatform<T>();
            if (created_ == null)
            {
                created_ = StorageManager.CreateGeneric<T>();
            }
            if (_instance == null)
            {
                _instance = created_;
            }
        }
        if (RWUtils.IsNull(_instance, "TweenPanelSingleton<" + typeof(T).Name + "> instance"))
        {
            return null;
        }
        _instance.ShowAnimate(true, onShowFinish_);
        return _instance;
    }

    public static void SimpleShow(Action onShowFinish_ = null)
    {
        ShowProtectedStatic(onShowFinish_);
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
