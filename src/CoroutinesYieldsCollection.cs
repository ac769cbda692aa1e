using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cached yield instructions and small ready-made coroutines. A WaitForSeconds is made once per
/// duration and reused, so the many ability coroutines do not allocate one on every wait.
/// </summary>
public static class CoroutinesYieldsCollection
{
    #region Cached yields

    static readonly Dictionary<float, WaitForSeconds> _waitsForDuration = new Dictionary<float, WaitForSeconds>();

    /// <summary>
    /// Yielding null resumes the coroutine on the next frame, after the frame's updates.
    /// </summary>
    public static readonly object doNothingEndOfFrame = null;

    /// <summary>
    /// The cached WaitForSeconds for this duration (made on first use).
    /// </summary>
    public static WaitForSeconds GetForDuration(float duration_)
    {
        WaitForSeconds wait_;
        if (!_waitsForDuration.TryGetValue(duration_, out wait_))
        {
            wait_ = new WaitForSeconds(duration_);
            _waitsForDuration[duration_] = wait_;
        }
        return wait_;
    }

    /// <summary>
    /// A nested coroutine that waits the given number of frames.
    /// </summary>
    public static IEnumerator GetForFrames(int frames_)
    {
        for (int i = 0; i < frames_; i++)
        {
            yield return doNothingEndOfFrame;
        }
    }

    #endregion

    #region Ready-made coroutines

    /// <summary>
    /// Waits duration_ seconds, then runs sceneFlowInstance_.
    /// </summary>
    public static IEnumerator GetCoroutineForWait(float duration_, Action sceneFlowInstance_)
    {
        yield return GetForDuration(duration_);
        if (sceneFlowInstance_ != null)
        {
            sceneFlowInstance_();
        }
    }

    /// <summary>
    /// Waits until condition_ is true or maxDuration_ seconds have passed. On time-out onTimeOut_
    /// runs first; sceneFlowInstance_ runs in both cases.
    /// </summary>
    public static IEnumerator GetCoroutineForWaitUntil(float maxDuration_, Func<bool> condition_, Action onTimeOut_ = null, Action sceneFlowInstance_ = null)
    {
        float timer_ = 0f;
        while (condition_ != null && !condition_() && timer_ < maxDuration_)
        {
            yield return doNothingEndOfFrame;
            timer_ += Time.deltaTime;
        }
        if (condition_ != null && !condition_())
        {
            RWDebug.LogWarning("CoroutinesYieldsCollection.GetCoroutineForWaitUntil timed out after " + maxDuration_ + " seconds");
            if (onTimeOut_ != null)
            {
                onTimeOut_();
            }
        }
        if (sceneFlowInstance_ != null)
        {
            sceneFlowInstance_();
        }
    }

    /// <summary>
    /// Runs onRepeat_ repeatCount_ times (with the repeat's index), waiting firstDelay_ before the
    /// first and delayBetween_ after each. afterRepeat_ runs right after each onRepeat_. Stops early
    /// when stopCondition_ becomes true.
    /// </summary>
    public static IEnumerator GetCoroutineForRepeat_WithDelay(int repeatCount_, float firstDelay_, Func<bool> stopCondition_, float delayBetween_, Action<int> onRepeat_, Action<int> afterRepeat_ = null)
    {
        if (firstDelay_ > 0f)
        {
            yield return GetForDuration(firstDelay_);
        }
        for (int i = 0; i < repeatCount_; i++)
        {
            if (stopCondition_ != null && stopCondition_())
            {
                yield break;
            }
            if (onRepeat_ != null)
            {
                onRepeat_(i);
            }
            if (afterRepeat_ != null)
            {
                afterRepeat_(i);
            }
            if (i < repeatCount_ - 1 && delayBetween_ > 0f)
            {
                yield return GetForDuration(delayBetween_);
            }
        }
    }

    #endregion
}
