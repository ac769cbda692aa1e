using System;
using TMPro;
using UnityEngine;

namespace MainMenu
{
    /// <summary>
    /// Shown over the quests menu the first time a new player opens it: what the quests are. Its text
    /// is Scenes/MainMenu/RegularQuestsMenuFirstTime in the current language, or the English text when
    /// there is none; the player closes it.
    /// </summary>
    public class RegularQuestsMenuFirstTimeMessage : TweenPanelSingleton<RegularQuestsMenuFirstTimeMessage>
    {
        [SerializeField]
        private TextMeshPro _textMesh_text;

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
            if (_textMesh_text == null)
            {
                _textMesh_text = GetComponentInChildren<TextMeshPro>(true);
            }
            if (RWUtils.IsNull(_textMesh_text, "RegularQuestsMenuFirstTimeMessage _textMesh_text"))
            {
                return;
            }
            string text_ = RWUIMultilanguageManager.GetString("Scenes", "MainMenu", "RegularQuestsMenuFirstTime");
            text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "Here are your Quests! Complete them to earn rewards, and new ones will come.", "RegularQuestsMenuFirstTimeMessage");
            _textMesh_text.RWSetTextMultilanguage(text_, "RegularQuestsMenuFirstTimeMessage");
        }

        protected override Vector3 GetShowPosition()
        {
            return new Vector3(0f, 0f, 25f);
        }
    }
}
