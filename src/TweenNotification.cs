using UnityEngine;

/// <summary>
/// A tween window that shows one notifier object (a banner or message): _theNotifier is switched on
/// as it shows and off once it has hidden. With _bHideOnStart the notifier starts hidden.
/// </summary>
public class TweenNotification : TweenWindow
{
    [SerializeField]
    protected GameObject _theNotifier;
    [SerializeField]
    protected bool _bHideOnStart = true;
    [SerializeField]
    protected TweenScale _tweenScaleShow;

    protected override void Awake()
    {
        base.Awake();
        if (_tweenScaleShow != null)
        {
            _tweens = new UITweener[] { _tweenScaleShow };
        }
    }

    protected virtual void Start()
    {
        if (_bHideOnStart && !IsVisible)
        {
            RWUtils.SetActiveSafe(_theNotifier, false);
        }
    }

    protected override void OnBeforeShow()
    {
        RWUtils.SetActiveSafe(_theNotifier, true);
    }

    protected override void OnAfterHide()
    {
        RWUtils.SetActiveSafe(_theNotifier, false);
    }

    /// <summary>
    /// Shows at position_ (world) until Hide.
    /// </summary>
    public void Show(Vector3 position_)
    {
        Show(position_, false, -1f);
    }

    public void Hide()
    {
        Hide(null, null);
    }

    public bool GetIsNotifierActive()
    {
        return IsVisible && _theNotifier != null && _theNotifier.activeSelf;
    }
}
