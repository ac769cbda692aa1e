using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A window that scales in at a position, optionally stays for a while and hides itself, and
/// scales out again. The window object itself stays active; subclasses switch their content on
/// and off. The window shown last is Current until it has hidden. The tweened object is
/// the one GetTweens picks (this object unless a subclass picks another); its own NGUI tweens are
/// played when it has any, otherwise its scale is tweened.
/// </summary>
public class TweenWindow : MonoBehaviour
{
    #region Static
    public static TweenWindow Current;
    #endregion

    #region Fields
    [SerializeField]
    protected float _showDuration = 0.3f;
    [SerializeField]
    protected float _hideDuration = 0.25f;

    protected Transform _tweenTarget;
    protected UITweener[] _tweens = new UITweener[0];

    private Vector3 _defaultScale = Vector3.one;
    private bool _bVisible;
    private bool _bTweenInProgress;
    private Coroutine _stayCoroutine;
    private AudioClip _hideSound;
    private Action _onHideFinish;
    private AudioSource _audioSource;
    #endregion

    #region Properties
    public bool IsVisible { get { return _bVisible; } }

    public bool IsTweenInProgress { get { return _bTweenInProgress; } }

    public bool BTweenInProgressOrVisible { get { return _bTweenInProgress || _bVisible; } }
    #endregion

    #region Unity
    protected virtual void Awake()
    {
        GetTweens();
        if (_tweenTarget == null)
        {
            GetTweensFrom(gameObject);
        }
        _defaultScale = _tweenTarget.localScale;
    }

    protected virtual void OnDestroy()
    {
        if (Current == this)
        {
            Current = null;
        }
    }
    #endregion

    #region Tweens
    /// <summary>
    /// Picks the object that is tweened. Subclasses pick their content object.
    /// </summary>
    protected virtual void GetTweens()
    {
        GetTweensFrom(gameObject);
    }

    protected void GetTweensFrom(GameObject gameObject_)
    {
        if (RWUtils.IsNull(gameObject_, "GetTweensFrom"))
        {
            return;
        }
        _tweenTarget = gameObject_.transform;
        _tweens = gameObject_.GetComponents<UITweener>();
        _defaultScale = _tweenTarget.localScale;
    }

    public float GetShowDuration()
    {
        return GetTweensDuration(_showDuration);
    }

    public float GetHideDuration()
    {
        return GetTweensDuration(_hideDuration);
    }

    public float GetShowAndHideDuration()
    {
        return GetShowDuration() + GetHideDuration();
    }

    /// <summary>
    /// Show, stay and hide. The stay part is the one of the last Show that stays a fixed time.
    /// </summary>
    public float GetTotalDuration()
    {
        return GetShowDuration() + Mathf.Max(_lastStayDuration, 0f) + GetHideDuration();
    }

    private float _lastStayDuration;

    private float GetTweensDuration(float default_)
    {
        if (_tweens == null || _tweens.Length == 0)
        {
            return default_;
        }
        float max_ = 0f;
        foreach (UITweener tween_ in _tweens)
        {
            if (tween_ != null)
            {
                max_ = Mathf.Max(max_, tween_.delay + tween_.duration);
            }
        }
        return max_;
    }

    private void PlayTweens(bool bForward_, Action onFinish_)
    {
        _bTweenInProgress = true;
        Action finish_ = () =>
        {
            _bTweenInProgress = false;
            RWUtils.Run(onFinish_);
        };

        if (_tweens != null && _tweens.Length > 0)
        {
            foreach (UITweener tween_ in _tweens)
            {
                if (tween_ != null)
                {
                    tween_.Play(bForward_);
                }
            }
            this.SetTimer(bForward_ ? GetShowDuration() : GetHideDuration(), finish_);
            return;
        }

        if (bForward_)
        {
            _tweenTarget.localScale = _defaultScale * 0.01f;
            _tweenTarget.TweenScaleTo(_defaultScale, _showDuration, finish_);
        }
        else
        {
            _tweenTarget.TweenScaleTo(_defaultScale * 0.01f, _hideDuration, finish_);
        }
    }
    #endregion

    #region Show / Hide
    /// <summary>
    /// Shows the window at position_ (local when bLocalPosition_). With a stay duration of 0 or
    /// more it hides itself after that many seconds; -1 keeps it until Hide. The show sound plays
    /// at the start, the hide sound when it hides; onShowFinish_ runs when it is fully shown and
    /// onHideFinish_ when it has hidden.
    /// </summary>
    public void Show(Vector3 position_, bool bLocalPosition_ = false, float stayDuration_ = -1f, AudioClip showSound_ = null, AudioClip hideSound_ = null, Action onHideFinish_ = null, Action onShowFinish_ = null)
    {
        if (_tweenTarget == null)
        {
            GetTweensFrom(gameObject);
        }

        StopStay();
        RWUtils.Run(_pendingHideCompletion);
        gameObject.SetActive(true);

        if (bLocalPosition_)
        {
            transform.localPosition = position_;
        }
        else
        {
            transform.position = position_;
        }

        _bVisible = true;
        _lastStayDuration = stayDuration_;
        _hideSound = hideSound_;
        _onHideFinish = onHideFinish_;
        Current = this;
        OnBeforeShow();

        PlaySound(showSound_);

        PlayTweens(true, () =>
        {
            RWUtils.Run(onShowFinish_);
            if (stayDuration_ >= 0f && _bVisible)
            {
                _stayCoroutine = StartCoroutine(HideAfter(stayDuration_));
            }
        });
    }

    private IEnumerator HideAfter(float duration_)
    {
        yield return CoroutinesYieldsCollection.GetForDuration(duration_);
        _stayCoroutine = null;
        Hide();
    }

    private void StopStay()
    {
        if (_stayCoroutine != null)
        {
            StopCoroutine(_stayCoroutine);
            _stayCoroutine = null;
        }
    }

    /// <summary>
    /// Hides the window; hideSound_ replaces the one given to Show. onFinish_ runs after the
    /// callback given to Show. A window already hidden runs onFinish_ at once.
    /// </summary>
    public void Hide(AudioClip hideSound_ = null, Action onFinish_ = null)
    {
        StopStay();
        if (!_bVisible || !gameObject.activeInHierarchy)
        {
            if (_bVisible)
            {
                // Switched off from outside: the window counts as hidden, with its callback run.
                HideWithoutAnimation();
            }
            RWUtils.Run(onFinish_);
            return;
        }

        _bVisible = false;
        PlaySound(hideSound_ != null ? hideSound_ : _hideSound);

        Action onHideFinish_ = _onHideFinish;
        _onHideFinish = null;

        _pendingHideCompletion = () =>
        {
            _pendingHideCompletion = null;
            _tweenTarget.localScale = _defaultScale;
            if (!_bVisible && Current == this)
            {
                Current = null;
            }
            RWUtils.Run(onHideFinish_);
            RWUtils.Run(onFinish_);
            // A callback may have shown the window again.
            if (!_bVisible)
            {
                OnAfterHide();
            }
        };
        PlayTweens(false, () => RWUtils.Run(_pendingHideCompletion));
    }

    /// <summary>
    /// The end of a hide still animating; a Show that interrupts it runs it first, so the
    /// callbacks of the hide are not lost.
    /// </summary>
    private Action _pendingHideCompletion;

    /// <summary>
    /// Hides at once, without animation; the callback given to Show still runs.
    /// </summary>
    protected void HideWithoutAnimation()
    {
        StopStay();
        RWUtils.Run(_pendingHideCompletion);
        bool bWasVisible_ = _bVisible;
        _bVisible = false;
        _bTweenInProgress = false;
        if (_tweenTarget != null)
        {
            _tweenTarget.localScale = _defaultScale;
        }
        if (Current == this)
        {
            Current = null;
        }
        if (bWasVisible_)
        {
            Action onHideFinish_ = _onHideFinish;
            _onHideFinish = null;
            RWUtils.Run(onHideFinish_);
        }
        if (!_bVisible)
        {
            OnAfterHide();
        }
    }

    /// <summary>
    /// Runs as a Show starts, before the window scales in; subclasses switch their content on.
    /// </summary>
    protected virtual void OnBeforeShow()
    {
    }

    /// <summary>
    /// Runs once the window has hidden (after its callbacks, unless one showed it again);
    /// subclasses switch their content off.
    /// </summary>
    protected virtual void OnAfterHide()
    {
    }

    private void PlaySound(AudioClip clip_)
    {
        if (clip_ == null)
        {
            return;
        }
        if (_audioSource == null)
        {
            _audioSource = GetComponent<AudioSource>();
            if (_audioSource == null)
            {
                _audioSource = gameObject.AddComponent<AudioSource>();
            }
        }
        _audioSource.clip = clip_;
        _audioSource.Play();
    }
    #endregion
}
