using UnityEngine;

/// <summary>
/// A tween window that shows one notifier object (a banner or message): _theNotifier (and the
/// tweened content, when it is a child) is switched on as it shows and off once it has hidden.
/// With _bHideOnStart they start hidden.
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
            ShowContent(false);
        }
    }

    protected override void OnBeforeShow()
    {
        ShowContent(true);
    }

    protected override void OnAfterHide()
    {
        ShowContent(false);
    }

    /// <summary>
    /// Switches the notifier, and the tweened content when it is a child, on or off.
    /// </summary>
    private void ShowContent(bool bShow_)
    {
        RWUtils.SetActiveSafe(_theNotifier, bShow_);
        if (_tweenTarget != null && _tweenTarget != transform)
        {
            _tweenTarget.gameObject.SetActive(bShow_);
        }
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
