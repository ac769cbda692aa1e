/*
 * Tweens the object's scale toward its current scale times a multiplier along a curve, repeating
 * unless one-time, and stops either at once or after the current pass. Begin attaches or reuses
 * the component from code, while enabling a component that has the start flag set begins bouncing
 * one frame later.
 */
using UnityEngine;

public class BounceTween : MonoBehaviour
{
    [SerializeField]
    private float _scaleMultiplier = 1.5f;
    [SerializeField]
    private float _duration = 3.0f;
    [SerializeField]
    private AnimationCurve _curve;
    [SerializeField]
    private bool _bStartOnEabled;
    [SerializeField]
    private bool _bOneTime;

    private Vector3 _defaultScale;

    private TweenScale _tweenScale;


    private void OnEnable()
    {
        if(_bStartOnEabled)
        {
            RWUtils.ExecuteNextFrame(this, StartBouncing);
        }
    }

    public static BounceTween Begin(GameObject gameObject_, float scaleMultiplier_= 1.5f, float duration_ = 3.0f, bool? bOneTime_ = null)
    {
        if(RWUtils.IsNull(gameObject_, "1"))
        {
            return null;
        }

        // An existing bounce is stopped immediately first, restoring the default scale, so
        // StartBouncing records the rest scale rather than a mid-bounce one.
        BounceTween bounceTween = gameObject_.GetComponent<BounceTween>();

        if(bounceTween)
        {
            bounceTween.StopBouncing(true);
        }
        else
        {
            bounceTween = gameObject_.AddComponent<BounceTween>();
        }

        if (RWUtils.IsValid(GlobalAnimationCurves.Instance, "23"))
        {
            bounceTween._curve = GlobalAnimationCurves.Instance.BounceCurve;
        }

        // Null keeps the serialized one-time flag.
        if (bOneTime_ != null)
        {
            bounceTween._bOneTime = (bool)bOneTime_;
        }

        bounceTween._scaleMultiplier = scaleMultiplier_;
        bounceTween._duration = duration_;
        bounceTween.StartBouncing();

        return bounceTween;
    }


    public static void Stop(GameObject gameObject_, bool bImmediately_ = false)
    {
        if (RWUtils.IsNull(gameObject_, "1"))
        {
            return;
        }

        BounceTween bounceTween = gameObject_.GetComponent<BounceTween>();

        if (bounceTween)
        {
            bounceTween.StopBouncing(bImmediately_);
        }
    }


    public void StartBouncing()
    {
        // Example: scale (1,1,1) and multiplier 1.5 give a target of (1.5,1.5,1.5); calling this
        // mid-bounce would record the enlarged scale as the default.
        _defaultScale = transform.localScale;
        _tweenScale = RWUtils.TweenScaleTo(transform, _defaultScale * _scaleMultiplier, _duration, null, _curve, !_bOneTime);
    }


    public void StopBouncing(bool bImmediately_ = false)
    {
        if(_tweenScale != null)
        {
            if(bImmediately_)
            {
                _tweenScale.ResetToBeginning();
                RWUtils.Stop(_tweenScale);
                transform.localScale = _defaultScale;
            }
            else
            {
                // Switching to Once lets the running tween finish its current pass instead of
                // repeating.
                _tweenScale.style = UITweener.Style.Once;
            }
        }
    }
}
