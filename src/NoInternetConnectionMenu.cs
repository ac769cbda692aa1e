using TMPro;
using UnityEngine;

/// <summary>
/// Shown while the connection to the server is lost; the connection handler hides it once the
/// connection is back. The player can't close it.
/// </summary>
public class NoInternetConnectionMenu : MenuPanelSingleton<NoInternetConnectionMenu>
{
    [SerializeField]
    private TextMeshPro _textMesh_text;

    protected override void Awake()
    {
        base.Awake();
        if (_textMesh_text == null)
        {
            _textMesh_text = GetComponentInChildren<TextMeshPro>(true);
        }
        string text_ = RWUIMultilanguageManager.GetString("Global", "Messages", "NoInternetConnection");
        text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "No internet connection. Trying to reconnect...");
        if (_textMesh_text != null)
        {
            _textMesh_text.RWSetTextMultilanguage(text_, "NoInternetConnectionMenu");
        }
    }

    /// <summary>
    /// Left empty: the menu stays until the connection is back.
    /// </summary>
    protected override void OnBackClickColliderClick()
    {
    }

    protected override Vector3 GetShowPosition()
    {
        return new Vector3(0f, 0f, 20f);
    }
}
