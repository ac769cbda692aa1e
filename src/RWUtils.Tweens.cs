/*
 * Starts short animations of NGUI tweeners, spring positions, text meshes, sprites, materials and
 * audio sources, and calls back when each one ends. The tweener helpers read the current value of
 * the transform as the start and set style, duration and curve. They then replace the finish
 * listeners through SetOnNextFinish, reset the tween and play it forward. PlayOnce and PlayTween
 * differ only in how they set style and time scale. The spring helpers wrap the callback in a
 * run-once guard that races a timeout timer. The fades and the counter are coroutines that step by
 * Time.deltaTime each frame, stop early when the target is destroyed, and end by writing the exact
 * end value.
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;

public static partial class RWUtils
{
    #region NGUI tweens

    /// <summary>
    /// Plays the tween once from where the object is now to destination_ in duration_ seconds;
    /// onFinish_ runs once at the end.
    /// </summary>
    public static void CustomPlay(this TweenPosition this_, Vector3 destination_, float duration_ = 1.0f, Action onFinish_ = null, AnimationCurve animationCurve_ = null, bool bWorldSpace_ = false, bool bIgnoreTimeScale_ = true)
    {
        // On a null tweener the method returns before touching anything and onFinish_ is never
        // called. The spring helpers below differ: they run the callback at once when their target
        // is missing.
        if (this_.IsNull("CustomPlay TweenPosition"))
        {
            return;
        }
        // worldSpace is set before from is read, so the start and the destination are taken in the
        // space the tweener interpolates in. A local position read into a world-space tween would
        // make the object jump on its first frame.
        this_.worldSpace = bWorldSpace_;
        // Starting from the current position keeps the move seamless. For example, a widget at
        // local (0, 40, 0) sent to (0, 200, 0) over 1 second passes (0, 120, 0) halfway on a
        // linear curve.
        this_.from = bWorldSpace_ ? this_.transform.position : this_.transform.localPosition;
        this_.to = destination_;
        PlayOnce(this_, duration_, onFinish_, animationCurve_, bIgnoreTimeScale_);
    }

    public static void CustomPlay(this TweenScale this_, Vector3 destination_, float duration_ = 1.0f, Action onFinish_ = null, AnimationCurve animationCurve_ = null, bool bIgnoreTimeScale_ = true)
    {
        if (this_.IsNull("CustomPlay TweenScale"))
        {
            return;
        }
        // The destination is an absolute scale, not a factor. On a transform at (2, 2, 2), a
        // destination of (1, 1, 1) shrinks it to half.
        this_.from = this_.transform.localScale;
        this_.to = destination_;
        PlayOnce(this_, duration_, onFinish_, animationCurve_, bIgnoreTimeScale_);
    }

    /// <summary>
    /// Turns to the local euler angles destination_.
    /// </summary>
    public static void CustomPlay(this TweenRotation this_, Vector3 destination_, float duration_ = 1.0f, Action onFinish_ = null, AnimationCurve animationCurve_ = null, bool bIgnoreTimeScale_ = true)
    {
        if (this_.IsNull("CustomPlay TweenRotation"))
        {
            return;
        }
        // Unity reports localEulerAngles in the 0 to 360 range, so from always lies in that range
        // whatever angles were set earlier. The two ends can therefore describe one orientation
        // with different numbers, such as a start read back as 270 after the angle was set to -90.
        this_.from = this_.transform.localEulerAngles;
        this_.to = destination_;
        PlayOnce(this_, duration_, onFinish_, animationCurve_, bIgnoreTimeScale_);
    }

    /// <summary>
    /// Shared by the CustomPlay overloads. It always uses Once style and applies bIgnoreTimeScale_,
    /// a flag that PlayTween leaves untouched.
    /// </summary>
    static void PlayOnce(UITweener tween_, float duration_, Action onFinish_, AnimationCurve animationCurve_, bool bIgnoreTimeScale_)
    {
        tween_.style = UITweener.Style.Once;
        tween_.duration = duration_;
        tween_.ignoreTimeScale = bIgnoreTimeScale_;
        // A null curve keeps whatever curve the tweener already had, so a curve passed on an
        // earlier call goes on shaping later plays.
        if (animationCurve_ != null)
        {
            tween_.animationCurve = animationCurve_;
        }
        // The listeners are replaced before the restart, so a callback left over from an earlier
        // play cannot fire when this one ends.
        SetOnNextFinish(tween_, onFinish_);
        // ResetToBeginning puts the tween back to its start value. PlayForward then runs the full
        // path from from to to, even when the tweener had already finished or was stopped midway.
        tween_.ResetToBeginning();
        tween_.PlayForward();
    }

    /// <summary>
    /// onFinish_ runs once, when the tween next finishes.
    /// </summary>
    static void SetOnNextFinish(UITweener tween_, Action onFinish_)
    {
        // Clear removes every listener on the tweener, including ones other code added, so these
        // helpers own onFinished while they run.
        tween_.onFinished.Clear();
        if (onFinish_ != null)
        {
            // The trailing true adds the delegate as one-shot. NGUI drops it after its first call,
            // so a later play without a callback does not repeat it.
            EventDelegate.Add(tween_.onFinished, () => onFinish_(), true);
        }
    }

    /// <summary>
    /// Disabling the component freezes the tween at its current value. No finish event is raised
    /// here, so a pending one-shot callback stays attached and fires if the component is enabled
    /// again and reaches its end.
    /// </summary>
    public static void Stop(this UITweener this_)
    {
        if (this_ == null)
        {
            return;
        }
        this_.enabled = false;
    }

    /// <summary>
    /// Reusing the existing tweener means repeated calls retarget one component. Otherwise several
    /// tweeners of the same type would stack up and drive the same property at once.
    /// </summary>
    static T GetOrAddTween<T>(Transform transform_) where T : UITweener
    {
        T tween_ = transform_.GetComponent<T>();
        if (tween_ == null)
        {
            tween_ = transform_.gameObject.AddComponent<T>();
        }
        return tween_;
    }

    /// <summary>
    /// Scales the transform to scale_ (back and forth for good with bPingPong_).
    /// </summary>
    public static TweenScale TweenScaleTo(this Transform transform_, Vector3 scale_, float duration_, Action onFinish_ = null, AnimationCurve animationCurve_ = null, bool bPingPong_ = false)
    {
        // Returns null for a null transform, so a caller that sets properties on the result must
        // check it first. Bounce chains on the result directly only because it has already checked
        // transform_.
        if (transform_.IsNull("TweenScaleTo transform_"))
        {
            return null;
        }
        TweenScale tween_ = GetOrAddTween<TweenScale>(transform_);
        tween_.from = transform_.localScale;
        tween_.to = scale_;
        PlayTween(tween_, duration_, onFinish_, animationCurve_, bPingPong_);
        return tween_;
    }

    public static TweenPosition TweenPositionTo(this Transform transform_, Vector3 position_, float duration_, Action onFinish_ = null, AnimationCurve animationCurve_ = null, bool bWorldSpace_ = false)
    {
        if (transform_.IsNull("TweenPositionTo transform_"))
        {
            return null;
        }
        TweenPosition tween_ = GetOrAddTween<TweenPosition>(transform_);
        // As in CustomPlay, worldSpace is set first so that from is read in the same space as
        // position_.
        tween_.worldSpace = bWorldSpace_;
        tween_.from = bWorldSpace_ ? transform_.position : transform_.localPosition;
        tween_.to = position_;
        // TweenPositionTo and TweenRotationTo always play once; only TweenScaleTo offers
        // ping-pong.
        PlayTween(tween_, duration_, onFinish_, animationCurve_, false);
        return tween_;
    }

    public static TweenRotation TweenRotationTo(this Transform transform_, Vector3 eulerAngles_, float duration_, Action onFinish_ = null, AnimationCurve animationCurve_ = null)
    {
        if (transform_.IsNull("TweenRotationTo transform_"))
        {
            return null;
        }
        TweenRotation tween_ = GetOrAddTween<TweenRotation>(transform_);
        tween_.from = transform_.localEulerAngles;
        tween_.to = eulerAngles_;
        PlayTween(tween_, duration_, onFinish_, animationCurve_, false);
        return tween_;
    }

    /// <summary>
    /// Unlike PlayOnce, this leaves ignoreTimeScale as the component already has it, which for a
    /// newly added tweener is the component default. Callers such as Bounce set it on the returned
    /// tweener afterwards.
    /// </summary>
    static void PlayTween(UITweener tween_, float duration_, Action onFinish_, AnimationCurve animationCurve_, bool bPingPong_)
    {
        // NGUI's PingPong style swings between from and to until the component is disabled, for
        // example by Stop. Finish listeners fire when a Once-style tween reaches its end, so with
        // PingPong onFinish_ waits for an end that does not come.
        tween_.style = bPingPong_ ? UITweener.Style.PingPong : UITweener.Style.Once;
        tween_.duration = duration_;
        if (animationCurve_ != null)
        {
            tween_.animationCurve = animationCurve_;
        }
        SetOnNextFinish(tween_, onFinish_);
        tween_.ResetToBeginning();
        tween_.PlayForward();
    }

    /// <summary>
    /// A short scale-up to scaleUp_ times the current scale and back down to baseScale_ times it,
    /// for texts that changed and buttons that ask to be pressed; with bRepeat_ it goes on until
    /// the tween is stopped. onFinish_ runs once it is back down.
    /// </summary>
    public static void Bounce(this Transform transform_, float scaleUp_ = 1.2f, Action onFinish_ = null, float upDuration_ = 0.15f, float downDuration_ = 0.15f, bool bRepeat_ = false, float baseScale_ = 1f, bool bIgnoreTimeScale_ = false)
    {
        if (transform_.IsNull("Bounce transform_"))
        {
            return;
        }
        // Both targets are derived from the scale read here. With a start of 1, scaleUp_ 1.2 and
        // baseScale_ 1, the transform grows to 1.2 over 0.15 seconds and returns to 1 over 0.15
        // seconds. If Bounce is called again while the scale is at 1.1, that becomes the new
        // start, so the transform grows to 1.32 and settles at 1.1.
        Vector3 start_ = transform_.localScale;
        if (bRepeat_)
        {
            // In repeat mode the scale swings between start_ and start_ times scaleUp_, each half
            // taking upDuration_, until the tweener is stopped.
            TweenScaleTo(transform_, start_ * scaleUp_, upDuration_, null, null, true).ignoreTimeScale = bIgnoreTimeScale_;
            return;
        }
        // The down step starts from the up tween's finish callback and reuses the same TweenScale
        // component, so its start is the scale at that moment, start_ times scaleUp_.
        TweenScale up_ = TweenScaleTo(transform_, start_ * scaleUp_, upDuration_, () =>
        {
            TweenScaleTo(transform_, start_ * baseScale_, downDuration_, onFinish_).ignoreTimeScale = bIgnoreTimeScale_;
        });
        up_.ignoreTimeScale = bIgnoreTimeScale_;
    }

    #endregion

    #region Springs

    /// <summary>
    /// onFinish_ runs once when the spring arrives; after maxDuration_ seconds it runs anyway
    /// (and logIfError_ is logged), so that a spring that never settles does not hold the flow.
    /// </summary>
    public static void CallOnNextOnFinish(SpringPosition spring_, Action onFinish_, float maxDuration_ = 7.0f, string logIfError_ = "")
    {
        // With no spring there is nothing to wait for, so the callback runs at once and the
        // caller's flow goes on. A null callback likewise returns without touching the spring.
        if (spring_.IsNull(logIfError_) || onFinish_ == null)
        {
            Run(onFinish_);
            return;
        }
        // bDone_ and timer_ are captured by both lambdas and shared between them. Whichever comes
        // first, the spring's end or the timeout, runs onFinish_; the other then finds bDone_ set
        // and does nothing.
        bool bDone_ = false;
        TimerHandler timer_ = null;
        Action once_ = () =>
        {
            if (bDone_)
            {
                return;
            }
            bDone_ = true;
            if (timer_ != null)
            {
                // When the spring wins, the timer is stopped so it does not linger for the rest of
                // maxDuration_. When the timer wins, this stops the timer from inside its own
                // callback.
                timer_.Stop();
            }
            onFinish_();
        };
        // Plain assignment replaces any callback already on the spring, so only the latest call
        // for a spring is tied to its end. The callback it replaced still runs later, when its own
        // timer expires.
        spring_.onFinished = () => once_();
        // timer_ is assigned after once_ is built. once_ reads it only when called, and by then it
        // holds the timer.
        timer_ = SetTimer(maxDuration_, () =>
        {
            // The warning is logged only when the timeout came first. With the default 7 seconds
            // and a spring still moving, the warning is written and onFinish_ runs anyway.
            if (!bDone_)
            {
                RWDebug.LogWarning("CallOnNextOnFinish " + logIfError_ + " spring did not finish in " + maxDuration_ + " seconds");
            }
            once_();
        });
    }

    /// <summary>
    /// Stops the spring where it is and runs what was waiting for its end.
    /// </summary>
    public static void StopAndExecuteAndCleanOnFinish(SpringPosition spring_)
    {
        if (spring_ == null)
        {
            return;
        }
        // Disabling first stops the spring where it stands, so the callback sees the final
        // position.
        spring_.enabled = false;
        SpringPosition.OnFinished onFinished_ = spring_.onFinished;
        // The field is cleared before the call, so the callback can start a new spring and set a
        // new onFinished without it being wiped, and a second stop cannot run the same callback
        // twice. When the callback is the guard from CallOnNextOnFinish, running it also stops its
        // timeout timer.
        spring_.onFinished = null;
        if (onFinished_ != null)
        {
            onFinished_();
        }
    }

    /// <summary>
    /// Springs the card to a world position with NGUI's spring strength.
    /// </summary>
    public static SpringPosition SpringToWorldPosition(this ZalteNia.IGameCard card_, Vector3 position_, float strength_, Action onFinish_ = null)
    {
        // GetAsMB is given the method name as a label. When it yields no GameCard, the callback
        // runs at once and null is returned, so callers must check the result.
        ZalteNia.GameCard mb_ = GetAsMB(card_, "SpringToWorldPosition");
        if (mb_ == null)
        {
            Run(onFinish_);
            return null;
        }
        // SpringPosition.Begin enables a spring on the card's object with the given strength,
        // adding the component if there is none.
        SpringPosition spring_ = SpringPosition.Begin(mb_.gameObject, position_, strength_);
        // Set straight after Begin, so the target is treated as a world position from the spring's
        // first update.
        spring_.worldSpace = true;
        if (onFinish_ != null)
        {
            // The callback goes through the once-only guard with a 7-second limit, so a spring
            // that never settles still lets it run.
            CallOnNextOnFinish(spring_, onFinish_, 7.0f, "SpringToWorldPosition");
        }
        return spring_;
    }

    #endregion

    #region Fades

    /// <summary>
    /// Fades the text mesh in or out over duration_ seconds.
    /// </summary>
    public static Coroutine TweenAlpha(TextMeshPro text_, bool bFadeIn_, float duration_, Action onFinish_)
    {
        if (text_.IsNull("TweenAlpha text_"))
        {
            return null;
        }
        // The fade runs on the shared MBInstance host rather than on the text's own object, so it
        // keeps going while that object is inactive. The loop's null check covers destruction.
        return MBInstance.Instance.StartCoroutine(TweenAlphaCoroutine(text_, bFadeIn_ ? 1f : 0f, duration_, onFinish_));
    }

    static IEnumerator TweenAlphaCoroutine(TextMeshPro text_, float toAlpha_, float duration_, Action onFinish_)
    {
        // Color is a struct, so color_ is a local copy. Only its alpha changes, and the text keeps
        // the RGB it had when the fade began.
        Color color_ = text_.color;
        float fromAlpha_ = color_.a;
        float timer_ = 0f;
        // The loop also stops if the text is destroyed midway; onFinish_ still runs after it.
        while (timer_ < duration_ && text_ != null)
        {
            timer_ += Time.deltaTime;
            // A fade-out from alpha 1 over 0.5 seconds with 0.1-second frames gives 0.8, 0.6, 0.4,
            // 0.2 and 0. Clamp01 keeps a long last frame from overshooting the target.
            color_.a = Mathf.Lerp(fromAlpha_, toAlpha_, Mathf.Clamp01(timer_ / duration_));
            text_.color = color_;
            yield return null;
        }
        if (text_ != null)
        {
            // Needed when the loop never ran, as with a zero duration; otherwise its last step has
            // already written the target.
            color_.a = toAlpha_;
            text_.color = color_;
        }
        Run(onFinish_);
    }

    /// <summary>
    /// Fades the sprite in or out over duration_ seconds, on mb_.
    /// </summary>
    public static Coroutine FadeIn(this SpriteRenderer this_, MonoBehaviour mb_, float duration_, Action onFinish_ = null)
    {
        // FadeIn goes to alpha 1 and FadeOut to alpha 0, each starting from whatever alpha the
        // sprite has now.
        return FadeSprite(this_, mb_, 1f, duration_, onFinish_);
    }
    public static Coroutine FadeOut(this SpriteRenderer this_, MonoBehaviour mb_, float duration_, Action onFinish_ = null)
    {
        return FadeSprite(this_, mb_, 0f, duration_, onFinish_);
    }

    /// <summary>
    /// mb_ hosts the coroutine, so disabling or destroying mb_ stops the fade partway and onFinish_
    /// never runs.
    /// </summary>
    static Coroutine FadeSprite(SpriteRenderer sprite_, MonoBehaviour mb_, float toAlpha_, float duration_, Action onFinish_)
    {
        if (sprite_.IsNull("FadeSprite sprite_") || mb_.IsNull("FadeSprite mb_"))
        {
            return null;
        }
        return mb_.StartCoroutine(FadeSpriteCoroutine(sprite_, toAlpha_, duration_, onFinish_));
    }

    static IEnumerator FadeSpriteCoroutine(SpriteRenderer sprite_, float toAlpha_, float duration_, Action onFinish_)
    {
        Color color_ = sprite_.color;
        float fromAlpha_ = color_.a;
        float timer_ = 0f;
        // Uses the same stepping as the text fade: a per-frame Lerp by elapsed time over
        // duration_, an early exit if the sprite is destroyed, and the final alpha written
        // afterwards.
        while (timer_ < duration_ && sprite_ != null)
        {
            timer_ += Time.deltaTime;
            color_.a = Mathf.Lerp(fromAlpha_, toAlpha_, Mathf.Clamp01(timer_ / duration_));
            sprite_.color = color_;
            yield return null;
        }
        if (sprite_ != null)
        {
            color_.a = toAlpha_;
            sprite_.color = color_;
        }
        Run(onFinish_);
    }

    /// <summary>
    /// Brings the material's colour to color_ over duration_ seconds, on mb_.
    /// </summary>
    public static Coroutine AnimateToColor(this Material material_, MonoBehaviour mb_, Color color_, float duration_, Action onFinish_ = null)
    {
        if (material_.IsNull("AnimateToColor material_") || mb_.IsNull("AnimateToColor mb_"))
        {
            return null;
        }
        return mb_.StartCoroutine(AnimateToColorCoroutine(material_, color_, duration_, onFinish_));
    }

    static IEnumerator AnimateToColorCoroutine(Material material_, Color color_, float duration_, Action onFinish_)
    {
        Color from_ = material_.color;
        float timer_ = 0f;
        // Color.Lerp blends all four channels, so alpha also moves toward color_.a. From opaque
        // white to transparent black over 1 second gives half-grey at half alpha midway.
        while (timer_ < duration_)
        {
            timer_ += Time.deltaTime;
            material_.color = Color.Lerp(from_, color_, Mathf.Clamp01(timer_ / duration_));
            yield return null;
        }
        material_.color = color_;
        Run(onFinish_);
    }

    /// <summary>
    /// Fades the audio source's volume in to 1 or out to 0 at speed_ per second.
    /// </summary>
    public static Coroutine Fade(this AudioSource source_, MonoBehaviour mb_, bool bFadeIn_, float speed_, Action onFinish_ = null)
    {
        if (source_.IsNull("Fade source_") || mb_.IsNull("Fade mb_"))
        {
            return null;
        }
        return mb_.StartCoroutine(FadeAudioCoroutine(source_, bFadeIn_ ? 1f : 0f, speed_, onFinish_));
    }

    static IEnumerator FadeAudioCoroutine(AudioSource source_, float toVolume_, float speed_, Action onFinish_)
    {
        // The fade is driven by speed, not time: it takes the distance divided by speed_, so
        // volume 0.25 to 1 at speed_ 0.5 takes 1.5 seconds. MoveTowards never passes the target,
        // and the loop ends once the volume equals it within float tolerance.
        while (source_ != null && !Mathf.Approximately(source_.volume, toVolume_))
        {
            source_.volume = Mathf.MoveTowards(source_.volume, toVolume_, speed_ * Time.deltaTime);
            yield return null;
        }
        // Also runs when the source was destroyed mid-fade.
        Run(onFinish_);
    }

    /// <summary>
    /// Counts the text mesh's number up (or down) to target_ over about a second.
    /// </summary>
    public static Coroutine AnimateCountTo(TextMeshPro text_, int target_)
    {
        if (text_.IsNull("AnimateCountTo text_"))
        {
            return null;
        }
        return MBInstance.Instance.StartCoroutine(AnimateCountToCoroutine(text_, target_));
    }

    static IEnumerator AnimateCountToCoroutine(TextMeshPro text_, int target_)
    {
        // The count starts from the number shown now. Text that is not a number starts it at the
        // fallback passed in, 0.
        int from_ = RWJsonUtil.ToInt(text_.text, 0);
        // The count always takes one second, whatever the distance between the two numbers.
        const float DURATION = 1f;
        float timer_ = 0f;
        while (timer_ < DURATION && text_ != null)
        {
            timer_ += Time.deltaTime;
            // From 10 to 20, after 0.3 seconds the Lerp gives 13 and 13 is shown; after 0.35
            // seconds it gives 13.5, which RoundToInt turns into 14.
            RWSetText(text_, Mathf.RoundToInt(Mathf.Lerp(from_, target_, Mathf.Clamp01(timer_ / DURATION))));
            yield return null;
        }
        RWSetText(text_, target_);
    }

    #endregion
}
