using TMPro;
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// Explains the redraw rule (how many cards may be replaced before the game and at each new
    /// round). Opened by OpenRedrawWarningNotificationButton; closed by clicking beside it.
    /// </summary>
    public class RedrawWarningNotificationMessage : MenuPanelSingleton<RedrawWarningNotificationMessage>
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
            string text_ = RWUIMultilanguageManager.GetString("Game", "Messages", "RedrawWarning");
            text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "Choose your cards carefully: you may replace up to 3 cards before the battle begins, and only 1 card at the start of each new round.");
            if (_textMesh_text != null)
            {
                _textMesh_text.RWSetTextMultilanguage(text_, "RedrawWarningNotificationMessage");
            }
        }

        protected override Vector3 GetShowPosition()
        {
            return new Vector3(0f, 0f, 20f);
        }
    }
}
