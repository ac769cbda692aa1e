/*
 * Shows a singleton tween panel telling the player that the Monsters need a Humans level. Show
 * opens the panel through ShowProtectedStatic, then writes the localized text into its
 * TextMeshPro, with the English text as the alternative and {0} replaced by the server's minimum
 * Humans level.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// Tells the player that the Monsters race opens once the Humans reach the server's level.
/// </summary>
public class ChooseMonstersRequiresHigherLevelMessage : TweenPanelSingleton<ChooseMonstersRequiresHigherLevelMessage>
{
    [SerializeField]
    private TextMeshPro _textMesh_text;

    protected override void Awake()
    {
        base.Awake();
        // The serialized reference may be unset, so the first TextMeshPro among the children is
        // taken, inactive ones included.
        if (_textMesh_text == null)
        {
            _textMesh_text = GetComponentInChildren<TextMeshPro>(true);
        }
    }

    public static void Show()
    {
        ChooseMonstersRequiresHigherLevelMessage message_ = ShowProtectedStatic();
        // Nothing is written when the panel could not be shown or has no text mesh.
        if (message_ == null || message_._textMesh_text == null)
        {
            return;
        }
        string text_ = RWUIMultilanguageManager.GetString("Scenes", "DeckBuilder", "ChooseMonstersRequiresHigherLevel");
        text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "Reach level {0} with the Humans to unlock the Monsters.");
        // For example, a minimum of 10 gives "Reach level 10 with the Humans to unlock the
        // Monsters."
        message_._textMesh_text.RWSetTextMultilanguage(text_.Replace("{0}", RWServerGlobalParams.MINIMUM_HUMANS_LEVEL_FOR_MONSTERS.ToString()), "ChooseMonstersRequiresHigherLevelMessage");
    }

    protected override Vector3 GetShowPosition()
    {
        return new Vector3(0f, 0f, 25f);
    }
}
