using System;
using TMPro;
using UnityEngine;

/// <summary>
/// A message the player sees once (the key names it in the one-time messages data). When it has
/// been closed it is marked as shown, then the callback runs.
/// </summary>
public class OneTimeMessage : MenuPanelSingleton<OneTimeMessage>
{
    [SerializeField]
    private TextMeshPro _textMesh_headline;
    [SerializeField]
    private TextMeshPro _textMesh_description;

    protected override void Awake()
    {
        base.Awake();
        if (_textMesh_description == null)
        {
            _textMesh_description = GetComponentInChildren<TextMeshPro>(true);
        }
    }

    /// <summary>
    /// Shows the message of key_; onHideFinish_ runs after it has been closed and marked as shown.
    /// Without a message panel it is marked at once, so the chain of messages goes on.
    /// </summary>
    public static void Show(string key_, Action onHideFinish_)
    {
        OneTimeMessage message_ = ShowProtectedStatic();
        if (message_ == null)
        {
            OneTimeMessagesManager.MarkCurrentAsShown();
            RWUtils.Run(onHideFinish_);
            return;
        }
        message_.SetTexts(key_);
        message_.AddToNextOnHideFinish(() =>
        {
            OneTimeMessagesManager.MarkCurrentAsShown();
            RWUtils.Run(onHideFinish_);
        });
    }

    private void SetTexts(string key_)
    {
        string headline_ = RWUIMultilanguageManager.GetString("Global", "OneTimeMessages", key_, "Headline");
        string description_ = RWUIMultilanguageManager.GetString("Global", "OneTimeMessages", key_, "Description");
        if (_textMesh_headline != null)
        {
            _textMesh_headline.RWSetTextMultilanguage(RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(headline_, key_), "OneTimeMessage headline");
        }
        if (_textMesh_description != null)
        {
            _textMesh_description.RWSetTextMultilanguage(RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(description_, key_), "OneTimeMessage description");
        }
    }

    protected override Vector3 GetShowPosition()
    {
        return new Vector3(0f, 0f, 25f);
    }
}
