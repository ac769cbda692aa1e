using System;
using TMPro;
using UnityEngine;

namespace MainMenu
{
    /// <summary>
    /// Shown over the journey menu the first time a new player opens it: what the journey is. Its text
    /// is Scenes/MainMenu/JourneyMenuFirstTime in the current language, or the English text when there
    /// is none; the player closes it.
    /// </summary>
    public class JourneyMenuFirstTimeMessage : TweenPanelSingleton<JourneyMenuFirstTimeMessage>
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
            if (RWUtils.IsNull(_textMesh_text, "JourneyMenuFirstTimeMessage _textMesh_text"))
            {
                return;
            }
            string text_ = RWUIMultilanguageManager.GetString("Scenes", "MainMenu", "JourneyMenuFirstTime");
            text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "This is your Journey! Finish its quests one after another and collect a reward for each.", "JourneyMenuFirstTimeMessage");
            _textMesh_text.RWSetTextMultilanguage(text_, "JourneyMenuFirstTimeMessage");
        }

        protected override Vector3 GetShowPosition()
        {
            return new Vector3(0f, 0f, 25f);
        }
    }
}
