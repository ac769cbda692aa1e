/*
 * Shows a closable message whose text is looked up again on every show. ShowAnimate with bShow_
 * true calls RefreshText before the base animation runs, and each subclass supplies the menu name,
 * key and English text.
 */
using System;
using TMPro;
using UnityEngine;

/// <summary>
/// A single-text message the player closes: on show its text is Scenes/MENU/KEY in the current
/// language, or the English text when there is none.
/// </summary>
public abstract class TextMessageSingleton<T> : TweenPanelSingleton<T> where T : TextMessageSingleton<T>
{
    [SerializeField]
    private TextMeshPro _textMesh_text;

    protected abstract string MenuName { get; }
    protected abstract string TextKey { get; }
    protected abstract string EnglishText { get; }

    public static void Show()
    {
        SimpleShow();
    }

    public override void ShowAnimate(bool bShow_, Action onFinish_ = null)
    {
        if (bShow_)
        {
            RefreshText();
        }
        base.ShowAnimate(bShow_, onFinish_);
    }

    private void RefreshText()
    {
        string tag_ = typeof(T).Name;
        // An unassigned field is filled once with the first TextMeshPro among the children,
        // inactive ones included, and kept for later shows.
        if (_textMesh_text == null)
        {
            _textMesh_text = GetComponentInChildren<TextMeshPro>(true);
        }
        // Without any TextMeshPro the method returns, and the panel still animates with its old
        // text.
        if (RWUtils.IsNull(_textMesh_text, tag_ + " _textMesh_text"))
        {
            return;
        }
        // The class name is passed as the tag for the lookup helpers.
        string text_ = RWUIMultilanguageManager.GetString("Scenes", MenuName, TextKey);
        text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, EnglishText, tag_);
        _textMesh_text.RWSetTextMultilanguage(text_, tag_);
    }

    protected override Vector3 GetShowPosition()
    {
        return new Vector3(0f, 0f, 25f);
    }
}
