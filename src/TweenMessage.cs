using System;
using UnityEngine;

/// <summary>
/// A message bubble: it scales in at _position (local), plays _showSound, stays _stayDuration
/// seconds and scales out. Unless _bAllowMultiple, showing it hides at once any other message
/// that is up. With clicks blocked, the click blocker is on while it shows.
/// </summary>
public abstract class TweenMessage : TweenWindow
{
    /// <summary>
    /// Plays the show sound and tells whether it is still playing, counted on the game clock from
    /// the moment it was started for the clip's length.
    /// </summary>
    public class ClipHandler
    {
        private readonly AudioSource _source;
        private float _startTime;
        private bool _bStarted;

        public AudioClip clip;

        public ClipHandler(AudioSource source_)
        {
            _source = source_;
        }

        public bool IsPlaying
        {
            get
            {
                return _bStarted && clip != null && Time.time - _startTime <= clip.length;
            }
        }

        public void Play(AudioClip clip_)
        {
            clip = clip_;
            _bStarted = clip_ != null;
            _startTime = Time.time;
            if (_source != null && clip_ != null)
            {
                _source.clip = clip_;
                _source.Play();
            }
        }

        public void Stop()
        {
            _bStarted = false;
            if (_source != null)
            {
                _source.Stop();
            }
        }
    }

    #region Fields
    [SerializeField]
    protected AudioClip _showSound;
    [SerializeField]
    protected float _stayDuration = 4f;
    [SerializeField]
    protected Vector3 _position = new Vector3(0f, 0f, 30f);
    [SerializeField]
    protected GameObject _messageObject;

    /// <summary>
    /// When false, showing this message hides any other message at once.
    /// </summary>
    protected bool _bAllowMultiple;

    private ClipHandler _clipHandler;
    private bool _bBlockingClicks;

    /// <summary>
    /// The message shown last, cleared once it has hidden.
    /// </summary>
    private static TweenMessage _currentMessage;
    #endregion

    public ClipHandler MyClipHandler
    {
        get
        {
            if (_clipHandler == null)
            {
                AudioSource source_ = GetComponent<AudioSource>();
                if (source_ == null)
                {
                    source_ = gameObject.AddComponent<AudioSource>();
                }
                _clipHandler = new ClipHandler(source_);
            }
            return _clipHandler;
        }
    }

    protected override void Awake()
    {
        if (_messageObject == null)
        {
            Transform message_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, "Message");
            if (message_ != null)
            {
                _messageObject = message_.gameObject;
            }
        }
        base.Awake();
    }

    protected override void GetTweens()
    {
        GetTweensFrom(_messageObject != null ? _messageObject : gameObject);
    }

    protected override void OnBeforeShow()
    {
        RWUtils.SetActiveSafe(_messageObject, true);
    }

    /// <summary>
    /// The hidden message switches its message object off, or itself when it has none.
    /// </summary>
    protected override void OnAfterHide()
    {
        if (_messageObject != null)
        {
            _messageObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the message; onHideFinish_ runs once it has hidden.
    /// </summary>
    protected void ShowProtected(bool bBlockClicks_, Action onHideFinish_)
    {
        TweenMessage other_ = _currentMessage;
        if (!_bAllowMultiple && other_ != null && other_ != this && other_.IsVisible)
        {
            other_.HideImmediately(null);
        }

        _currentMessage = this;
        SetBlockClicks(bBlockClicks_);
        MyClipHandler.Play(_showSound);

        Show(_position, true, _stayDuration, null, null, () =>
        {
            if (_currentMessage == this)
            {
                _currentMessage = null;
            }
            MyClipHandler.Stop();
            SetBlockClicks(false);
            RWUtils.Run(onHideFinish_);
        });
    }

    /// <summary>
    /// Shows the message; onHideFinish_ runs once it has hidden.
    /// </summary>
    protected virtual void ShowInternal(bool bBlockClicks_, Action onHideFinish_)
    {
        ShowProtected(bBlockClicks_, onHideFinish_);
    }

    private void SetBlockClicks(bool bBlock_)
    {
        if (_bBlockingClicks == bBlock_)
        {
            return;
        }
        _bBlockingClicks = bBlock_;
        ClickBlocker.Enabled = bBlock_;
    }

    /// <summary>
    /// Hides the message shown last with the animation, before its stay time is over.
    /// </summary>
    public static void HideMe()
    {
        if (_currentMessage == null)
        {
            return;
        }
        _currentMessage.Hide();
    }

    /// <summary>
    /// Hides at once; the callback given to ShowProtected runs, then onFinish_.
    /// </summary>
    public void HideImmediately(Action onFinish_ = null)
    {
        HideWithoutAnimation();
        MyClipHandler.Stop();
        SetBlockClicks(false);
        RWUtils.Run(onFinish_);
    }
}
