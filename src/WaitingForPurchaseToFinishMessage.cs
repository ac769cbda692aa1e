using System;
using TMPro;
using UnityEngine;

/// <summary>
/// Shown while a purchase is processed: it says the purchase is loading, then that it succeeded or
/// failed. Its OK button (WaitingForPurchaseOkButton) closes it once the purchase has ended.
/// </summary>
public class WaitingForPurchaseToFinishMessage : MenuPanelSingleton<WaitingForPurchaseToFinishMessage>
{
    public enum LoadingSoundState { Off, On }

    private enum State { Loading, Success, Failed }

    [SerializeField]
    private TextMeshPro _textMesh_text;
    [SerializeField]
    private AudioClip _loadingSound;

    private State _state = State.Loading;
    private AudioSource _audioSource;

    public static bool IsValid { get { return _instance != null; } }

    public static bool IsLoading { get { return _instance != null && _instance._state == State.Loading; } }

    public static bool IsSuccess { get { return _instance != null && _instance._state == State.Success; } }

    public static bool IsFailed { get { return _instance != null && _instance._state == State.Failed; } }

    protected override void Awake()
    {
        base.Awake();
        if (_textMesh_text == null)
        {
            _textMesh_text = GetComponentInChildren<TextMeshPro>(true);
        }
    }

    /// <summary>
    /// Shows the message in its loading state; with the loading sound on, the sound loops until
    /// the purchase ends.
    /// </summary>
    public static void Show(LoadingSoundState loadingSoundState_)
    {
        WaitingForPurchaseToFinishMessage message_ = ShowProtectedStatic();
        if (message_ == null)
        {
            return;
        }
        message_._state = State.Loading;
        message_.SetText(RWUIMultilanguageManager.GetString("Scenes", "Shop", "WaitingForPurchaseToFinish"), "Waiting for the purchase to finish...");
        message_.PlayLoadingSound(loadingSoundState_ == LoadingSoundState.On);
    }

    /// <summary>
    /// The purchase has ended: the message says so, with message_ added when it failed.
    /// </summary>
    public static void SetFinished(bool bSuccess_, string message_ = "")
    {
        if (RWUtils.IsNull(_instance, "WaitingForPurchaseToFinishMessage.SetFinished"))
        {
            return;
        }
        _instance.PlayLoadingSound(false);
        _instance._state = bSuccess_ ? State.Success : State.Failed;
        if (bSuccess_)
        {
            _instance.SetText(RWUIMultilanguageManager.GetString("Scenes", "Shop", "PurchaseSucceeded"), "The purchase was successful!");
        }
        else
        {
            string text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(RWUIMultilanguageManager.GetString("Scenes", "Shop", "PurchaseFailed"), "The purchase failed.");
            if (!string.IsNullOrEmpty(message_))
            {
                text_ += "\n" + message_;
            }
            _instance.SetText(text_, text_);
        }
    }

    /// <summary>
    /// Runs once, when the message next finishes hiding; at once when there is no message.
    /// </summary>
    public static void AddToOnHideFinish(Action action_)
    {
        if (_instance == null || !_instance.BIsShown)
        {
            RWUtils.Run(action_);
            return;
        }
        _instance.AddToNextOnHideFinish(action_);
    }

    private void SetText(string text_, string fallback_)
    {
        text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, fallback_);
        if (_textMesh_text != null)
        {
            _textMesh_text.RWSetTextMultilanguage(text_, "WaitingForPurchaseToFinishMessage");
        }
    }

    private void PlayLoadingSound(bool bPlay_)
    {
        if (_audioSource == null)
        {
            if (!bPlay_ || _loadingSound == null)
            {
                return;
            }
            _audioSource = gameObject.AddComponent<AudioSource>();
        }
        if (bPlay_ && _loadingSound != null)
        {
            _audioSource.clip = _loadingSound;
            _audioSource.loop = true;
            _audioSource.Play();
        }
        else
        {
            _audioSource.Stop();
        }
    }

    /// <summary>
    /// Only the OK button closes the message.
    /// </summary>
    protected override void OnBackClickColliderClick()
    {
    }

    protected override Vector3 GetShowPosition()
    {
        return RWUtils.IsDesktop
            ? Constants.SHOP_WAITING_FOR_PURCHASE_TO_FINISH_MESSAGE_POSITION
            : Constants.SHOP_WAITING_FOR_PURCHASE_TO_FINISH_MESSAGE_MOBILE_POSITION;
    }
}
