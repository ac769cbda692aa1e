using System;
using System.Collections;
using TMPro;
using UnityEngine;

/// <summary>
/// The pop-up progress bar of long operations (logging in, loading a game or the cards): a line of
/// text and a bar from 0 to 1 that moves smoothly to the values it is given, optionally in equal
/// stages. It ends with a success message, which hides it after a moment, or a failed message,
/// which stays until the player clicks. Callbacks can be added for every hide or the next one.
/// </summary>
public class ProgressBar : MenuPanelSingleton<ProgressBar>, ILoadingBar
{
    public enum Status { Normal, Success, Failed }

    #region Fields
    [SerializeField]
    private TextMeshPro _textMesh_text;
    /// <summary>
    /// The bar's fill; its x scale is the value.
    /// </summary>
    [SerializeField]
    private Transform _fill;

    private const float FAST_LERP_DURATION = 0.2f;
    private const float SUCCESS_HIDE_DELAY = 1f;

    private float _value;
    private Coroutine _lerpCoroutine;
    private Coroutine _hideCoroutine;
    private Status _status = Status.Normal;
    private int _stagesAmount = 1;
    private int _currentStage;
    private Action _onEveryHideFinish;
    private Action _onNextHideFinish;
    #endregion

    #region Unity
    protected override void Awake()
    {
        if (_textMesh_text == null)
        {
            _textMesh_text = GetComponentInChildren<TextMeshPro>(true);
        }
        if (_textMesh_text == null)
        {
            GameObject text_ = new GameObject("Text");
            text_.transform.SetParent(transform, false);
            _textMesh_text = text_.AddComponent<TextMeshPro>();
        }
        if (_fill == null)
        {
            _fill = RWUtils.Editor_GetChildThatContainsStringInName(transform, "Fill");
        }
        base.Awake();
    }
    #endregion

    #region Show / Hide
    protected override Vector3 GetShowPosition()
    {
        return RWUtils.IsDesktop ? Constants.PROGRESSBAR_POSITION_PC : Constants.PROGRESSBAR_POSITION_MOBILE;
    }

    /// <summary>
    /// Shows the bar (creating it when there is none); onShown_ runs once it is up.
    /// </summary>
    public static void Show(Action onShown_ = null)
    {
        ProgressBar bar_ = GetOrCreate();
        if (bar_ == null)
        {
            RWUtils.Run(onShown_);
            return;
        }
        bar_.StopHideTimer();
        bar_._status = Status.Normal;
        if (bar_.BIsShown)
        {
            RWUtils.Run(onShown_);
            return;
        }
        bar_.ShowAnimate(true, onShown_);
    }

    public static void Show(bool bShow_)
    {
        if (bShow_)
        {
            Show((Action)null);
        }
        else
        {
            Hide();
        }
    }

    public static void Hide(Action onFinish_ = null)
    {
        SimpleHide(onFinish_);
    }

    private static ProgressBar GetOrCreate()
    {
        if (_instance == null)
        {
            ProgressBar created_ = StorageManager.CreateGenericMultiPlatform<ProgressBar>();
            if (_instance == null && created_ != null)
            {
                _instance = created_;
            }
        }
        if (_instance == null)
        {
            // Without a prefab the bar is built blank: a text and no art.
            new GameObject("ProgressBar").AddComponent<ProgressBar>();
        }
        return _instance;
    }

    protected override void ShowImplement(bool bShow_)
    {
        base.ShowImplement(bShow_);
        if (!bShow_)
        {
            StopHideTimer();
            Action once_ = _onNextHideFinish;
            _onNextHideFinish = null;
            RWUtils.Run(_onEveryHideFinish);
            RWUtils.Run(once_);
        }
    }

    /// <summary>
    /// While the operation runs the bar can't be closed; once it has ended, a click closes it.
    /// </summary>
    protected override void OnBackClickColliderClick()
    {
        if (_status == Status.Normal)
        {
            return;
        }
        base.OnBackClickColliderClick();
    }

    private void OnClick()
    {
        OnBackClickColliderClick();
    }

    /// <summary>
    /// Runs every time the bar finishes hiding.
    /// </summary>
    public static void AddOnHideFinish(Action action_)
    {
        ProgressBar bar_ = GetOrCreate();
        if (bar_ == null)
        {
            return;
        }
        bar_._onEveryHideFinish += action_;
    }

    /// <summary>
    /// Runs once, when the bar next finishes hiding.
    /// </summary>
    public static void AddOnHideFinishOnlyForNextHide(Action action_)
    {
        ProgressBar bar_ = GetOrCreate();
        if (bar_ == null)
        {
            return;
        }
        bar_._onNextHideFinish += action_;
    }
    #endregion

    #region Text
    /// <summary>
    /// Shows the bar with text_; with bResetValue_ the bar starts again from 0.
    /// </summary>
    public static void Initiate(string text_, bool bResetValue_ = true)
    {
        Show();
        SetText(text_, Status.Normal);
        if (bResetValue_)
        {
            ResetValue();
        }
    }

    public static void SetText(string text_, Status status_ = Status.Normal)
    {
        ProgressBar bar_ = GetOrCreate();
        if (bar_ == null)
        {
            return;
        }
        bar_.SetTextInternal(text_, status_);
    }

    private void SetTextInternal(string text_, Status status_)
    {
        _status = status_;
        if (_textMesh_text == null)
        {
            return;
        }
        _textMesh_text.RWSetTextMultilanguage(text_, "ProgressBar");
        switch (status_)
        {
            case Status.Success: _textMesh_text.color = Color.green; break;
            case Status.Failed: _textMesh_text.color = Color.red; break;
            default: _textMesh_text.color = Color.white; break;
        }
    }

    /// <summary>
    /// Ends with a success: the bar fills, shows text_ and hides a moment later.
    /// </summary>
    public static void ShowSuccessMessage(string text_)
    {
        ProgressBar bar_ = GetOrCreate();
        if (bar_ == null)
        {
            return;
        }
        if (!bar_.BIsShown)
        {
            bar_.ShowAnimate(true);
        }
        bar_.SetTextInternal(text_, Status.Success);
        bar_.LerpValueToInternal(1f, FAST_LERP_DURATION);
        bar_.StopHideTimer();
        bar_._hideCoroutine = bar_.StartCoroutine(bar_.HideAfter(SUCCESS_HIDE_DELAY));
    }

    /// <summary>
    /// Ends with a failure: the bar shows text_ until the player clicks it away; onHideFinish_
    /// runs once it has hidden.
    /// </summary>
    public static void ShowFailedMessage(string text_, Action onHideFinish_ = null)
    {
        ProgressBar bar_ = GetOrCreate();
        if (bar_ == null)
        {
            RWUtils.Run(onHideFinish_);
            return;
        }
        RWDebug.LogWarning("ProgressBar failed: " + text_);
        if (!bar_.BIsShown)
        {
            bar_.ShowAnimate(true);
        }
        bar_.StopLerp();
        bar_.StopHideTimer();
        bar_.SetTextInternal(text_, Status.Failed);
        bar_._onNextHideFinish += onHideFinish_;
    }

    public static void ShowTimeoutMessage()
    {
        string text_ = RWUIMultilanguageManager.GetString("Global", "ProgressBar", "Timeout");
        text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "Timeout. Please check your internet connection.");
        ShowFailedMessage(text_);
    }

    private IEnumerator HideAfter(float delay_)
    {
        yield return CoroutinesYieldsCollection.GetForDuration(delay_);
        _hideCoroutine = null;
        ShowAnimate(false);
    }

    private void StopHideTimer()
    {
        if (_hideCoroutine != null)
        {
            StopCoroutine(_hideCoroutine);
            _hideCoroutine = null;
        }
    }
    #endregion

    #region Value
    /// <summary>
    /// True once the operation has ended with a success or failed message.
    /// </summary>
    public static bool BFinished { get { return _instance != null && _instance._status != Status.Normal; } }

    public static float Value { get { return _instance != null ? _instance._value : 0f; } }

    public static void ResetValue()
    {
        SetValueImmediately(0f);
        if (_instance != null)
        {
            _instance._currentStage = 0;
        }
    }

    public static void SetValueImmediately(float value_)
    {
        ProgressBar bar_ = GetOrCreate();
        if (bar_ == null)
        {
            return;
        }
        bar_.StopLerp();
        bar_.SetValueInternal(value_);
    }

    /// <summary>
    /// Moves the bar to value_ over duration_ seconds.
    /// </summary>
    public static void LerpValueTo(float value_, float duration_ = 1f)
    {
        ProgressBar bar_ = GetOrCreate();
        if (bar_ == null)
        {
            return;
        }
        bar_.LerpValueToInternal(value_, duration_);
    }

    public static void LerpFastValueTo(float value_)
    {
        LerpValueTo(value_, FAST_LERP_DURATION);
    }

    /// <summary>
    /// Splits the bar into amount_ equal stages, passed one by one with LerpToNextStage.
    /// </summary>
    public static void InitiateProgressToAmountOfStages(int amount_)
    {
        ProgressBar bar_ = GetOrCreate();
        if (bar_ == null)
        {
            return;
        }
        bar_._stagesAmount = Mathf.Max(1, amount_);
        bar_._currentStage = 0;
    }

    public static void LerpToNextStage()
    {
        ProgressBar bar_ = GetOrCreate();
        if (bar_ == null)
        {
            return;
        }
        bar_._currentStage = Mathf.Min(bar_._currentStage + 1, bar_._stagesAmount);
        bar_.LerpValueToInternal((float)bar_._currentStage / bar_._stagesAmount, 1f);
    }

    private void LerpValueToInternal(float value_, float duration_)
    {
        StopLerp();
        if (!gameObject.activeInHierarchy || duration_ <= 0f)
        {
            SetValueInternal(value_);
            return;
        }
        _lerpCoroutine = StartCoroutine(Lerp(_value, Mathf.Clamp01(value_), duration_));
    }

    private IEnumerator Lerp(float from_, float to_, float duration_)
    {
        float time_ = 0f;
        while (time_ < duration_)
        {
            time_ += Time.deltaTime;
            SetValueInternal(Mathf.Lerp(from_, to_, time_ / duration_));
            yield return null;
        }
        SetValueInternal(to_);
        _lerpCoroutine = null;
    }

    private void StopLerp()
    {
        if (_lerpCoroutine != null)
        {
            StopCoroutine(_lerpCoroutine);
            _lerpCoroutine = null;
        }
    }

    private void SetValueInternal(float value_)
    {
        _value = Mathf.Clamp01(value_);
        if (_fill != null)
        {
            Vector3 scale_ = _fill.localScale;
            scale_.x = _value;
            _fill.localScale = scale_;
        }
    }
    #endregion

    #region ILoadingBar
    void ILoadingBar.SetValue(float value_)
    {
        StopLerp();
        SetValueInternal(value_);
    }

    void ILoadingBar.SetText(string text_)
    {
        SetTextInternal(text_, Status.Normal);
    }
    #endregion
}
