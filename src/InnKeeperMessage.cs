using System;
using TMPro;
using UnityEngine;

/// <summary>
/// The innkeeper's speech bubble: a message whose text comes from GetText in the current
/// language.
/// </summary>
public abstract class InnKeeperMessage : TweenMessage
{
    [SerializeField]
    protected TextMeshPro _textMesh_message;

    protected override void Awake()
    {
        base.Awake();
        if (_textMesh_message == null)
        {
            _textMesh_message = GetComponentInChildren<TextMeshPro>();
        }
        HideImmediately(null);
    }

    /// <summary>
    /// The message text in the current language.
    /// </summary>
    protected virtual string GetText()
    {
        return string.Empty;
    }

    /// <summary>
    /// Sets the text and shows the bubble; onHideFinish_ runs once it has hidden.
    /// </summary>
    protected override void ShowInternal(bool bBlockClicks_, Action onHideFinish_)
    {
        string text_ = GetText();
        if (_textMesh_message != null && !string.IsNullOrEmpty(text_))
        {
            _textMesh_message.RWSetTextMultilanguage(text_, "InnKeeperMessage " + GetType().Name);
        }
        ShowProtected(bBlockClicks_, onHideFinish_);
    }
}
