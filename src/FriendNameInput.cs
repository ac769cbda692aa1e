/*
 * Registers the live field in a static, and IsValid reports whether one is registered. Awake
 * stores the field and sets the localized placeholder, and OnDestroy clears the static only if it
 * still holds this field. Submitting hands the typed text to FriendListMenu and empties the field.
 */
using UnityEngine;

/// <summary>
/// The "find player" field of the friends panel: submitting a name or e-mail sends that player a
/// friend request.
/// </summary>
public class FriendNameInput : RWInputField
{
    private static FriendNameInput instance;

    public static bool IsValid
    {
        get { return instance != null; }
    }

    protected override void Awake()
    {
        base.Awake();
        instance = this;
        RefreshTextsToFitCurrentLanguage();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (instance == this)
        {
            instance = null;
        }
    }

    public static void RefreshTextsToFitCurrentLanguage()
    {
        if (instance == null || instance.MyInput == null)
        {
            return;
        }
        string text_ = RWUIMultilanguageManager.GetString(new string[] { "Global", "Chat", "FindPlayer" });
        // The placeholder falls back to "Name or Email" when the language has no string.
        instance.MyInput.defaultText = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "Name or Email", "FriendNameInput");
    }

    protected override void OnSubmit()
    {
        if (FriendListMenu.Instance == null)
        {
            // With no friend list open, submitting does nothing and the typed text stays in the
            // field.
            return;
        }
        FriendListMenu.Instance.FindPlayerAndSendRequest(ValueInternal);
        // The field is emptied only after the text is handed on, so the next search starts blank.
        ValueInternal = string.Empty;
    }
}
