/*
 * Opens the singleton tween panel for the Nature lock. Show gets the panel from
 * ShowProtectedStatic and fills its TextMeshPro with the localized string, or the English one as
 * the alternative, with {0} replaced by the server's minimum Monsters level.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// Tells the player that the Nature race opens once the Monsters reach the server's level.
/// </summary>
public class ChooseNatureRequiresHigherLevelMessage : TweenPanelSingleton<ChooseNatureRequiresHigherLevelMessage>
{
    [SerializeField]
    private TextMeshPro _textMesh_text;

    protected override void Awake()
    {
        base.Awake();
        // When the serialized mesh is unset, the first TextMeshPro in the children is used,
        // inactive ones included.
        if (_textMesh_text == null)
        {
            _textMesh_text = GetComponentInChildren<TextMeshPro>(true);
        }
    }

    public static void Show()
    {
        ChooseNatureRequiresHigherLevelMessage message_ = ShowProtectedStatic();
        if (message_ == null || message_._textMesh_text == null)
        {
            // Without a panel or a text mesh, Show returns and writes nothing.
            return;
        }
        string text_ = RWUIMultilanguageManager.GetString("Scenes", "DeckBuilder", "ChooseNatureRequiresHigherLevel");
        text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "Reach level {0} with the Monsters to unlock the Nature.");
        // For example, a level of 8 reads "Reach level 8 with the Monsters to unlock the Nature."
        message_._textMesh_text.RWSetTextMultilanguage(text_.Replace("{0}", RWServerGlobalParams.MINIMUM_MONSTERS_LEVEL_FOR_NATURE.ToString()), "ChooseNatureRequiresHigherLevelMessage");
    }

    protected override Vector3 GetShowPosition()
    {
        return new Vector3(0f, 0f, 25f);
    }
}
