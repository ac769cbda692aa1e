// Replacement for NGUI (global namespace): UITweener, the base of the tweens (TweenPosition, TweenScale,
// TweenRotation). While enabled it moves its value from `from` to `to` over `duration` seconds on the engine's
// frame loop (Update; Time.unscaledDeltaTime when ignoreTimeScale, else Time.deltaTime), after `delay`, shaped
// by animationCurve, in the chosen style (Once stops at the end, disables itself and executes onFinished; Loop
// restarts; PingPong goes back and forth). Play(false)/PlayReverse runs from `to` back to `from`.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop,
        PingPong
    }

    #region Settings
    public Style style = Style.Once;
    /// <summary>Maps the linear progress 0..1 to the applied factor; null means linear. Linear to begin with, as
    /// NGUI's (a new script's curve field would otherwise get an empty curve, which holds the tween at its start).</summary>
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
    public float delay;
    public float duration = 1f;
    /// <summary>When true the tween runs on real time, not slowed or stopped by Time.timeScale.</summary>
    public bool ignoreTimeScale = true;
    /// <summary>Executed each time a Once tween reaches its end (either direction).</summary>
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    #endregion

    #region State
    float _factor;
    float _direction = 1f;
    float _delayLeft;
    bool _bDelayStarted;
    #endregion

    /// <summary>True while the tween is running (enabled on an active object).</summary>
    public bool IsUpdating
    {
        get { return enabled && gameObject.activeInHierarchy; }
    }

    #region Unity
    protected virtual void Awake()
    {
        // A tween made in the editor starts with from and to at the object's current value, so an
        // enabled tween that nobody configured (from equal to to) leaves the object where it is.
        SetStartToCurrentValue();
    }

    protected virtual void Update()
    {
        float delta_ = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!_bDelayStarted)
        {
            _bDelayStarted = true;
            _delayLeft = delay;
        }
        if (_delayLeft > 0f)
        {
            _delayLeft -= delta_;
            if (_delayLeft > 0f)
            {
                return;
            }
            delta_ = -_delayLeft;
            _delayLeft = 0f;
        }

        if (duration > 0f)
        {
            _factor += delta_ / duration * _direction;
        }
        else
        {
            _factor = _direction > 0f ? 1f : 0f;
        }

        if (style == Style.Loop)
        {
            if (_factor > 1f)
            {
                _factor -= Mathf.Floor(_factor);
            }
            else if (_factor < 0f)
            {
                _factor -= Mathf.Floor(_factor);
            }
        }
        else if (style == Style.PingPong)
        {
            if (_factor > 1f)
            {
                _factor = 1f - (_factor - Mathf.Floor(_factor));
                _direction = -_direction;
            }
            else if (_factor < 0f)
            {
                _factor = -_factor;
                _factor -= Mathf.Floor(_factor);
                _direction = -_direction;
            }
        }

        if (style == Style.Once && ((_direction > 0f && _factor >= 1f) || (_direction < 0f && _factor <= 0f)))
        {
            _factor = Mathf.Clamp01(_factor);
            Sample(_factor);
            // Disabled before the callbacks, so a callback may start the tween again.
            enabled = false;
            _bDelayStarted = false;
            EventDelegate.Execute(onFinished);
            return;
        }
        Sample(_factor);
    }
    #endregion

    #region Play
    public void Play(bool forward)
    {
        _direction = forward ? 1f : -1f;
        _bDelayStarted = false;
        enabled = true;
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    /// <summary>Moves to the start of the current direction (from when playing forward, to when reversed).</summary>
    public void ResetToBeginning()
    {
        _factor = _direction < 0f ? 1f : 0f;
        _bDelayStarted = false;
        Sample(_factor);
    }
    #endregion

    #region Sampling
    /// <summary>Applies the value at the linear progress factor_ (0..1) through the curve.</summary>
    protected void Sample(float factor_)
    {
        float curved_ = animationCurve != null ? animationCurve.Evaluate(factor_) : factor_;
        OnUpdate(curved_);
    }

    /// <summary>Sets the tweened value to the one at factor_ between from (0) and to (1).</summary>
    protected abstract void OnUpdate(float factor_);

    /// <summary>Sets from and to to the object's current value, unless they differ (configured).</summary>
    protected abstract void SetStartToCurrentValue();
    #endregion
}
