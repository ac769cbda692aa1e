using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the pop-up menus. A panel starts hidden; ShowAnimate(true) puts it at GetShowPosition
/// and scales it in, ShowAnimate(false) scales it out and deactivates it. The panel shown last is
/// Current until it hides. A click on the back collider (a child named "BackClickCollider" unless
/// one is set) hides the panel.
/// </summary>
public abstract class MenuPanel : MonoBehaviour
{
    #region Static
    /// <summary>
    /// The panel shown last, cleared when it hides or is destroyed.
    /// </summary>
    public static MenuPanel Current;

    private static int _animationsInProgress;

    private static readonly List<MenuPanel> _all = new List<MenuPanel>();

    /// <summary>
    /// True while any panel is scaling in or out.
    /// </summary>
    public static bool BAnimationInProgress { get { return _animationsInProgress > 0; } }
    #endregion

    #region Fields
    [SerializeField]
    protected GameObject _backClickCollider;
    [SerializeField]
    protected float _showDuration = 0.25f;
    [SerializeField]
    protected float _hideDuration = 0.2f;

    private Vector3 _defaultScale = Vector3.one;
    private bool _bVisible;
    private bool _bTweening;
    private bool _bHiding;
    private bool _bAwoken;
    private Action _onNextHideFinish;
    private Action _onHideAnimationFinish;
    #endregion

    #region Properties
    public GameObject BackClickCollider { get { return _backClickCollider; } }

    /// <summary>
    /// Shown, or scaling in; false once a hide has started.
    /// </summary>
    public bool BIsShown { get { return _bVisible && !_bHiding; } }

    public bool IsTweeningInProgress { get { return _bTweening; } }

    public bool IsHidingInProgress { get { return _bHiding; } }
    #endregion

    #region Unity
    protected virtual void Awake()
    {
        _bAwoken = true;
        _all.Add(this);
        _defaultScale = transform.localScale;

        if (_backClickCollider == null)
        {
            Transform back_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, "BackClickCollider");
            if (back_ != null)
            {
                _backClickCollider = back_.gameObject;
            }
        }
        if (_backClickCollider != null)
        {
            UIEventListener.Get(_backClickCollider).onClick += x => OnBackClickColliderClick();
        }

        // Panels start hidden; Show brings them up.
        if (!_bVisible)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A panel switched off in the middle of its animation no longer counts as animating.
    /// </summary>
    protected virtual void OnDisable()
    {
        if (_bTweening)
        {
            _bTweening = false;
            _animationsInProgress--;
        }
    }

    protected virtual void OnDestroy()
    {
        _all.Remove(this);
        if (_bTweening)
        {
            _bTweening = false;
            _animationsInProgress--;
        }
        if (Current == this)
        {
            Current = null;
        }
    }
    #endregion

    #region Show / Hide
    /// <summary>
    /// The live panels that are shown now.
    /// </summary>
    public static List<MenuPanel> GetAllVisible()
    {
        return _all.FindAll(x => x != null && x.BIsShown);
    }

    /// <summary>
    /// The local position the panel is shown at.
    /// </summary>
    protected abstract Vector3 GetShowPosition();

    /// <summary>
    /// Shows or hides at once, without animation.
    /// </summary>
    protected virtual void ShowImplement(bool bShow_)
    {
        if (bShow_)
        {
            _bVisible = true;
            _bHiding = false;
            transform.localPosition = GetShowPosition();
            gameObject.SetActive(true);
            Current = this;
            return;
        }

        bool bWasVisible_ = _bVisible;
        _bVisible = false;
        _bHiding = false;
        gameObject.SetActive(false);
        if (Current == this)
        {
            Current = null;
        }
        if (bWasVisible_)
        {
            Action onHide_ = _onNextHideFinish;
            _onNextHideFinish = null;
            RWUtils.Run(onHide_);
        }
    }

    /// <summary>
    /// Scales the panel in or out; onFinish_ runs when the animation ends, or at once when the
    /// panel already is in the asked state.
    /// </summary>
    public virtual void ShowAnimate(bool bShow_, Action onFinish_ = null)
    {
        if (!_bAwoken)
        {
            // A panel made inactive never ran Awake; activating it runs it now.
            gameObject.SetActive(true);
        }

        if (bShow_)
        {
            if (BIsShown && !_bTweening && gameObject.activeInHierarchy)
            {
                // Already up: it only becomes Current again.
                ShowImplement(true);
                RWUtils.Run(onFinish_);
                return;
            }
            ShowImplement(true);
            transform.localScale = _defaultScale * 0.01f;
            StartTween(_defaultScale, _showDuration, () =>
            {
                RWUtils.Run(onFinish_);
            });
            return;
        }

        if (!_bVisible || !gameObject.activeInHierarchy)
        {
            if (_bVisible)
            {
                ShowImplement(false);
            }
            RWUtils.Run(onFinish_);
            return;
        }

        if (_bHiding)
        {
            // Already hiding: onFinish_ runs with the callback of that hide.
            _onHideAnimationFinish += onFinish_;
            return;
        }

        _bHiding = true;
        _onHideAnimationFinish = onFinish_;
        StartTween(_defaultScale * 0.01f, _hideDuration, () =>
        {
            transform.localScale = _defaultScale;
            Action onHideAnimationFinish_ = _onHideAnimationFinish;
            _onHideAnimationFinish = null;
            ShowImplement(false);
            RWUtils.Run(onHideAnimationFinish_);
        });
    }

    private void StartTween(Vector3 scale_, float duration_, Action onFinish_)
    {
        if (!_bTweening)
        {
            _bTweening = true;
            _animationsInProgress++;
        }
        transform.TweenScaleTo(scale_, duration_, () =>
        {
            if (_bTweening)
            {
                _bTweening = false;
                _animationsInProgress--;
            }
            RWUtils.Run(onFinish_);
        });
    }

    /// <summary>
    /// Runs once, when the panel next finishes hiding.
    /// </summary>
    public void AddToNextOnHideFinish(Action action_)
    {
        if (action_ == null)
        {
            return;
        }
        _onNextHideFinish += action_;
    }

    /// <summary>
    /// A click outside the panel closes it. Panels that must stay open override this.
    /// </summary>
    protected virtual void OnBackClickColliderClick()
    {
        if (_bTweening)
        {
            return;
        }
        ShowAnimate(false);
    }
    #endregion
}
