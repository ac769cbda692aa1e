using TMPro;
using UnityEngine;

/// <summary>
/// Tells the player that this version of the game is out of date and must be updated. It can't be
/// closed: the game can't go on with an old version.
/// </summary>
public class GameVersionIsNotUpToDateMessage : MenuPanel
{
    [SerializeField]
    private TextMeshPro _textMesh_text;

    private static GameVersionIsNotUpToDateMessage instance;

    protected override void Awake()
    {
        base.Awake();
        instance = this;
        if (_textMesh_text == null)
        {
            _textMesh_text = GetComponentInChildren<TextMeshPro>(true);
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (instance == this)
        {
            instance = null;
        }
    }

    public static void Show()
    {
        if (instance == null)
        {
            instance = StorageManager.CreateGameVersionIsNotUpToDateMessage();
        }
        if (RWUtils.IsNull(instance, "GameVersionIsNotUpToDateMessage instance"))
        {
            return;
        }
        string text_ = RWUIMultilanguageManager.GetString("Global", "Messages", "GameVersionIsNotUpToDate");
        text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "A new version of the game is available. Please update the game.");
        if (instance._textMesh_text != null)
        {
            instance._textMesh_text.RWSetTextMultilanguage(text_, "GameVersionIsNotUpToDateMessage");
        }
        instance.ShowAnimate(true);
    }

    /// <summary>
    /// Left empty: the message stays until the game is updated.
    /// </summary>
    protected override void OnBackClickColliderClick()
    {
    }

    protected override Vector3 GetShowPosition()
    {
        return new Vector3(0f, 0f, 25f);
    }
}
