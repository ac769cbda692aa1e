using System;
using UnityEngine;

/// <summary>
/// Base of the panels that slide in: ShowAnimate(true) moves the panel from below the screen up to
/// GetShowPosition (local) while its black background fades in to _blackBackgroundAlpha;
/// ShowAnimate(false) slides it back down and deactivates it. A click on the back collider (a
/// child named "BackClickCollider" unless one is set) hides the panel.
/// </summary>
public abstract class TweenPanel : MonoBehaviour
{
    #region Fields
    [SerializeField]
    protected GameObject _backClickCollider;
    [SerializeField]
    protected UIWidget _blackBackground;
    [SerializeField]
    protected float _showDuration = 0.3f;
    [SerializeField]
    protected float _hideDuration = 0.25f;

    /// <summary>
    /// Alpha of the black background once the panel is shown.
    /// </summary>
    protected float _blackBackgroundAlpha = 0.5f;

    private bool _bVisible;
    private bool _bTweening;
    private bool _bAwoken;
    private Action _onNextHideFinish;

    private static readonly Vector3 HIDE_OFFSET = new Vector3(0f, -20f, 0f);
    #endregion

    #region Properties
    public GameObject BackClickCollider { get { return _backClickCollider; } }

    public bool BIsShown { get { return _bVisible; } }

    public bool IsTweeningInProgress { get { return _bTweening; } }
    #endregion

    #region Unity
    protected virtual void Awake()
    {
        _bAwoken = true;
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
        if (!_bVisible)
        {
            gameObject.SetActive(false);
        }
    }
    #endregion

    #region Show / Hide
    protected abstract Vector3 GetShowPosition();

    /// <summary>
    /// Slides the panel in or out; onFinish_ runs when it has arrived, or at once when the panel
    /// already is in the asked state.
    /// </summary>
    public virtual void ShowAnimate(bool bShow_, Action onFinish_ = null)
    {
        if (!_bAwoken)
        {
            gameObject.SetActive(true);
        }

        Vector3 showPosition_ = GetShowPosition();
        if (bShow_)
        {
            _bVisible = true;
            gameObject.SetActive(true);
            transform.localPosition = showPosition_ + HIDE_OFFSET;
            SetBlackBackgroundAlpha(0f);
            _bTweening = true;
            transform.TweenPositionTo(showPosition_, _showDuration, () =>
            {
                _bTweening = false;
                SetBlackBackgroundAlpha(_blackBackgroundAlpha);
                RWUtils.Run(onFinish_);
            });
            return;
        }

        if (!_bVisible || !gameObject.activeInHierarchy)
        {
            HideImplement();
            RWUtils.Run(onFinish_);
            return;
        }

        _bVisible = false;
        _bTweening = true;
        SetBlackBackgroundAlpha(0f);
        transform.TweenPositionTo(showPosition_ + HIDE_OFFSET, _hideDuration, () =>
        {
            _bTweening = false;
            HideImplement();
            RWUtils.Run(onFinish_);
        });
    }

    private void HideImplement()
    {
        _bVisible = false;
        if (!gameObject.activeSelf)
        {
            return;
        }
        gameObject.SetActive(false);
        Action onHide_ = _onNextHideFinish;
        _onNextHideFinish = null;
        RWUtils.Run(onHide_);
    }

    private void SetBlackBackgroundAlpha(float alpha_)
    {
        if (_blackBackground != null)
        {
            _blackBackground.alpha = alpha_;
        }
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

    protected virtual void OnBackClickColliderClick()
    {
        if (_bTweening)
        {
            return;
        }
        ShowAnimate(false);
    }
    #endregion

    #region Editor
    /// <summary>
    /// Editor helper: takes the back collider and black background from children found by name.
    /// </summary>
    [ContextMenu("Get All GameObjects")]
    protected void Editor_GetAllGameObjects()
    {
        Transform back_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, "BackClickCollider");
        if (back_ != null)
        {
            _backClickCollider = back_.gameObject;
        }
        Transform black_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, "BlackBackground");
        if (black_ != null)
        {
            _blackBackground = black_.GetComponent<UIWidget>();
        }
    }
    #endregion
}
