using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class RWUtils
{
    #region Timer and block handlers

    /// <summary>
    /// A delayed action started by SetTimer(delay, action) on MBInstance; Stop cancels it.
    /// </summary>
    public class TimerHandler
    {
        Coroutine _coroutine;
        bool _bStopped;

        public bool BFinished { get; private set; }

        public void Start(float delay_, Action action_, bool bUseRealTime_ = false, bool bStopOnSceneLoad_ = false)
        {
            _coroutine = MBInstance.Instance.StartCoroutine(RunCoroutine(delay_, action_, bUseRealTime_, bStopOnSceneLoad_));
        }

        IEnumerator RunCoroutine(float delay_, Action action_, bool bUseRealTime_, bool bStopOnSceneLoad_)
        {
            string sceneName_ = SceneManager.GetActiveScene().name;
            if (bUseRealTime_)
            {
                yield return new WaitForSecondsRealtime(delay_);
            }
            else
            {
                yield return CoroutinesYieldsCollection.GetForDuration(delay_);
            }
            BFinished = true;
            if (bStopOnSceneLoad_ && SceneManager.GetActiveScene().name != sceneName_)
            {
                RWDebug.Log("TimerHandler: scene changed from " + sceneName_ + ", action dropped");
                yield break;
            }
            if (!_bStopped)
            {
                Run(action_);
            }
        }

        public void Stop()
        {
            _bStopped = true;
            if (_coroutine != null)
            {
                MBInstance.Instance.StopCoroutine(_coroutine);
                _coroutine = null;
            }
        }
    }

    /// <summary>
    /// Why input is blocked while a sequence plays; each reason has its own length.
    /// </summary>
    public enum BlockReason
    {
        /// <summary>
        /// The main menu's reward VFX after a battle, shown before the fullscreen quest progress.
        /// </summary>
        AfterBattle_AboveCutsceneWithSingleplayerProgress_SeeVisualsBeforePlayFullscreen_QuestProgr,
        /// <summary>
        /// The multiplayer menu's VFX before the "win against the bot 5 times" quest (6 s later).
        /// </summary>
        AfterBattle_MultiplayerSeeVisualsBeforeFullscreenQuestWinBot5Times_Carousel,
    }

    /// <summary>
    /// Blocks NGUI input until Stop or until its time is up. Several handlers may block at once;
    /// input comes back when the last one stops.
    /// </summary>
    public class BlockEventsHandler
    {
        static int _activeBlocks = 0;

        bool _bBlocking;
        TimerHandler _timer;

        public bool BBlocking { get { return _bBlocking; } }

        public void Start(BlockReason reason_)
        {
            Start(GetDuration(reason_), reason_.ToString());
        }

        public void Start(float maxDuration_, string logIfError_)
        {
            if (!_bBlocking)
            {
                _bBlocking = true;
                _activeBlocks++;
                UICamera.ignoreAllEvents = true;
            }
            if (_timer != null)
            {
                _timer.Stop();
            }
            _timer = SetTimer(maxDuration_, () =>
            {
                RWDebug.LogWarning("BlockEventsHandler " + logIfError_ + " released after " + maxDuration_ + " seconds");
                Stop();
            });
        }

        public void Stop()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer = null;
            }
            if (!_bBlocking)
            {
                return;
            }
            _bBlocking = false;
            _activeBlocks = Mathf.Max(0, _activeBlocks - 1);
            if (_activeBlocks == 0)
            {
                UICamera.ignoreAllEvents = false;
            }
        }

        static float GetDuration(BlockReason reason_)
        {
            switch (reason_)
            {
                case BlockReason.AfterBattle_MultiplayerSeeVisualsBeforeFullscreenQuestWinBot5Times_Carousel:
                    return 6f;
                default:
                    return 4f;
            }
        }
    }

    #endregion

    #region Timers

    public static Coroutine SetTimer(this MonoBehaviour this_, Action action_, float duration)
    {
        if (this_.IsNull("SetTimer MonoBehaviour"))
        {
            return null;
        }
        return this_.StartCoroutine(TimerCoroutine(duration, action_));
    }
    public static Coroutine SetTimer(this MonoBehaviour this_, float duration, Action action_)
    {
        return SetTimer(this_, action_, duration);
    }

    /// <summary>
    /// Runs action_ after delay_ seconds on MBInstance: in unscaled seconds with bUseRealTime_,
    /// and not at all when bStopOnSceneLoad_ is set and another scene has been loaded meanwhile.
    /// </summary>
    public static TimerHandler SetTimer(float delay_, Action action_, bool bUseRealTime_ = false, bool bStopOnSceneLoad_ = false)
    {
        TimerHandler timer_ = new TimerHandler();
        timer_.Start(delay_, action_, bUseRealTime_, bStopOnSceneLoad_);
        return timer_;
    }

    static IEnumerator TimerCoroutine(float delay_, Action action_)
    {
        if (delay_ > 0f)
        {
            yield return CoroutinesYieldsCollection.GetForDuration(delay_);
        }
        else
        {
            yield return null;
        }
        Run(action_);
    }

    public static Coroutine ExecuteNextFrame(this MonoBehaviour this_, Action action_)
    {
        return ExecuteAfterFrames(this_, action_, 1);
    }
    public static Coroutine ExecuteNextFrame(Action action_)
    {
        return ExecuteAfterFrames(MBInstance.Instance, action_, 1);
    }

    public static Coroutine ExecuteAfterFrames(this MonoBehaviour this_, Action action_, int frames_ = 1)
    {
        if (this_.IsNull("ExecuteAfterFrames MonoBehaviour"))
        {
            return null;
        }
        return this_.StartCoroutine(AfterFramesCoroutine(frames_, action_));
    }
    public static Coroutine ExecuteAfterFrames(int frames_, Action action_)
    {
        return ExecuteAfterFrames(MBInstance.Instance, action_, frames_);
    }

    static IEnumerator AfterFramesCoroutine(int frames_, Action action_)
    {
        yield return CoroutinesYieldsCollection.GetForFrames(Mathf.Max(1, frames_));
        Run(action_);
    }

    /// <summary>
    /// Checks condition_ every interval_ seconds and runs action_ once it holds. When
    /// timeOutCondition_ holds first, onTimeOut_ runs instead.
    /// </summary>
    public static Coroutine ExecuteWhenConditionMet(this MonoBehaviour this_, Action action_, Func<bool> condition_, Func<bool> timeOutCondition_ = null, Action onTimeOut_ = null, float interval_ = 0.1f)
    {
        if (this_.IsNull("ExecuteWhenConditionMet MonoBehaviour"))
        {
            return null;
        }
        return this_.StartCoroutine(WhenConditionMetCoroutine(action_, condition_, timeOutCondition_, onTimeOut_, interval_));
    }

    static IEnumerator WhenConditionMetCoroutine(Action action_, Func<bool> condition_, Func<bool> timeOutCondition_, Action onTimeOut_, float interval_)
    {
        while (condition_ != null && !condition_())
        {
            if (timeOutCondition_ != null && timeOutCondition_())
            {
                Run(onTimeOut_);
                yield break;
            }
            yield return CoroutinesYieldsCollection.GetForDuration(interval_);
        }
        Run(action_);
    }

    /// <summary>
    /// Checks condition_ every interval_ seconds and runs action_ once it holds. After timeLimit_
    /// seconds (none when negative) onTimeUp_ runs instead, or action_ when no onTimeUp_ is given,
    /// so that the flow goes on.
    /// </summary>
    public static Coroutine WaitForConditionBeforeExecute(MonoBehaviour mb_, Action action_, Func<bool> condition_, float interval_, float timeLimit_, string logIfError_ = "", Action onTimeUp_ = null)
    {
        if (mb_.IsNull("WaitForConditionBeforeExecute " + logIfError_))
        {
            return null;
        }
        return mb_.StartCoroutine(WaitForConditionBeforeExecuteCoroutine(action_, condition_, interval_, timeLimit_, logIfError_, onTimeUp_));
    }
    public static Coroutine WaitForConditionBeforeExecute(MonoBehaviour mb_, Action action_, Func<bool> condition_, float timeLimit_, string logIfError_)
    {
        return WaitForConditionBeforeExecute(mb_, action_, condition_, 0.1f, timeLimit_, logIfError_, null);
    }

    static IEnumerator WaitForConditionBeforeExecuteCoroutine(Action action_, Func<bool> condition_, float interval_, float timeLimit_, string logIfError_, Action onTimeUp_)
    {
        float started_ = Time.time;
        while (condition_ != null && !condition_())
        {
            if (timeLimit_ >= 0f && Time.time - started_ >= timeLimit_)
            {
                RWDebug.LogWarning("WaitForConditionBeforeExecute " + logIfError_ + " time is up after " + timeLimit_ + " seconds");
                Run(onTimeUp_ ?? action_);
                yield break;
            }
            yield return CoroutinesYieldsCollection.GetForDuration(interval_);
        }
        Run(action_);
    }

    /// <summary>
    /// A nested coroutine that waits until condition_ holds, at most maxDuration_ seconds.
    /// </summary>
    public static IEnumerator WaitForCondition(Func<bool> condition_, float maxDuration_, string logIfError_ = "")
    {
        float timer_ = 0f;
        while (condition_ != null && !condition_())
        {
            if (timer_ >= maxDuration_)
            {
                RWDebug.LogWarning("WaitForCondition " + logIfError_ + " gave up after " + maxDuration_ + " seconds");
                yield break;
            }
            yield return null;
            timer_ += Time.deltaTime;
        }
    }

    /// <summary>
    /// Waits until condition_ holds, checking every interval_ seconds, at most maxDuration_
    /// seconds.
    /// </summary>
    public static IEnumerator WaitForCondition(float interval_, float maxDuration_, string logIfError_, Func<bool> condition_)
    {
        return WaitWhile(interval_, maxDuration_, logIfError_, () => condition_ != null && !condition_());
    }

    /// <summary>
    /// A nested coroutine that waits while condition_ holds, at most maxDuration_ seconds,
    /// checking every frame.
    /// </summary>
    public static IEnumerator WaitWhile(float maxDuration_, string logIfError_, Func<bool> condition_)
    {
        return WaitWhile(0f, maxDuration_, logIfError_, condition_);
    }

    /// <summary>
    /// Waits while condition_ holds, checking every interval_ seconds, at most maxDuration_ seconds.
    /// </summary>
    public static IEnumerator WaitWhile(float interval_, float maxDuration_, string logIfError_, Func<bool> condition_)
    {
        float started_ = Time.time;
        while (condition_ != null && condition_())
        {
            if (Time.time - started_ >= maxDuration_)
            {
                RWDebug.LogWarning("WaitWhile " + logIfError_ + " gave up after " + maxDuration_ + " seconds");
                yield break;
            }
            if (interval_ > 0f)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(interval_);
            }
            else
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// Shows the time left on the text mesh once a second ("h:mm:ss", or "mm:ss" under an hour)
    /// and runs onFinish_ at zero.
    /// </summary>
    public static Coroutine CountDownFromSeconds(this TextMeshPro this_, MonoBehaviour mb_, double seconds_, Action onFinish_)
    {
        if (mb_.IsNull("CountDownFromSeconds MonoBehaviour"))
        {
            return null;
        }
        return mb_.StartCoroutine(CountDownCoroutine(this_, seconds_, onFinish_));
    }

    static IEnumerator CountDownCoroutine(TextMeshPro text_, double seconds_, Action onFinish_)
    {
        double endTime_ = Time.realtimeSinceStartup + seconds_;
        while (true)
        {
            double left_ = Math.Max(0d, endTime_ - Time.realtimeSinceStartup);
            RWSetText(text_, GetCountDownString(left_));
            if (left_ <= 0d)
            {
                break;
            }
            yield return CoroutinesYieldsCollection.GetForDuration(Mathf.Min(1f, (float)left_));
        }
        Run(onFinish_);
    }

    static string GetCountDownString(double seconds_)
    {
        TimeSpan time_ = TimeSpan.FromSeconds(Math.Ceiling(seconds_));
        if (time_.TotalHours >= 1d)
        {
            return string.Format("{0}:{1:00}:{2:00}", (int)time_.TotalHours, time_.Minutes, time_.Seconds);
        }
        return string.Format("{0:00}:{1:00}", time_.Minutes, time_.Seconds);
    }

    #endregion

    /// <summary>
    /// Stops a coroutine this MonoBehaviour runs; a null coroutine is ignored.
    /// </summary>
    public static void Stop(this MonoBehaviour this_, Coroutine coroutine_)
    {
        Stop(coroutine_, this_);
    }

    #region Coroutine hosts

    /// <summary>
    /// Runs routine_ on MBInstance, for static code.
    /// </summary>
    public static Coroutine StartCoroutine(IEnumerator routine_)
    {
        return MBInstance.Instance.StartCoroutine(routine_);
    }

    /// <summary>
    /// A host whose coroutines end with the current scene: the game manager in game, otherwise a
    /// host object made in this scene (found again on later calls).
    /// </summary>
    public static MonoBehaviour GetMBForCurrentScene()
    {
        if (ZalteNia.GameManager.IsValid)
        {
            return ZalteNia.GameManager.MB;
        }
        const string HOST_NAME = "RWSceneCoroutinesHost";
        GameObject host_ = GameObject.Find(HOST_NAME);
        if (host_ == null)
        {
            host_ = new GameObject(HOST_NAME);
        }
        SceneCoroutinesHost mb_ = host_.GetComponent<SceneCoroutinesHost>();
        return mb_ != null ? mb_ : host_.AddComponent<SceneCoroutinesHost>();
    }

    /// <summary>
    /// The empty MonoBehaviour that GetMBForCurrentScene runs coroutines on.
    /// </summary>
    public class SceneCoroutinesHost : MonoBehaviour
    {
    }

    #endregion
}
