/*
 * Tells the player the account is in use elsewhere, then logs out. Show opens the singleton panel,
 * sets its text from the multilanguage table with an English fallback, and queues GSLogOut for
 * when the hide finishes. If the panel cannot be shown, the logout runs at once.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// Tells the player that the account has logged in somewhere else; closing it logs the player
/// out here.
/// </summary>
public class YourAccountLoggedFromDifferentLocationMessage : MenuPanelSingleton<YourAccountLoggedFromDifferentLocationMessage>
{
    [SerializeField]
    private TextMeshPro _textMesh_text;

    protected override void Awake()
    {
        base.Awake();
        if (_textMesh_text == null)
        {
            // When nothing was assigned in the inspector, this falls back to the first TextMeshPro
            // child, inactive ones included.
            _textMesh_text = GetComponentInChildren<TextMeshPro>(true);
        }
    }

    public static void Show()
    {
        YourAccountLoggedFromDifferentLocationMessage message_ = ShowProtectedStatic();
        if (message_ == null)
        {
            ZalteNiaSparksManager.GSLogOut();
            return;
        }
        string text_ = RWUIMultilanguageManager.GetString("Global", "Messages", "YourAccountLoggedFromDifferentLocation");
        text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "Your account has logged in from a different location.");
        if (message_._textMesh_text != null)
        {
            message_._textMesh_text.RWSetTextMultilanguage(text_, "YourAccountLoggedFromDifferentLocationMessage");
        }
        // The logout is queued rather than called, so it runs only after the panel has finished
        // hiding.
        message_.AddToNextOnHideFinish(ZalteNiaSparksManager.GSLogOut);
    }

    protected override Vector3 GetShowPosition()
    {
        return new Vector3(0f, 0f, 20f);
    }
}
