using System;
using TMPro;
using UnityEngine;

namespace Adventure
{
    /// <summary>
    /// Explains a click on the disabled restart button: no restarts are left until the reset timer
    /// gives a new one. Its text is Scenes/Adventure/RestartDisabledMessage in the current language, or
    /// the English text when there is none; the player closes it.
    /// </summary>
    public class RestartAdventureDisabledMessage : TweenPanelSingleton<RestartAdventureDisabledMessage>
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
            if (RWUtils.IsNull(_textMesh_text, "RestartAdventureDisabledMessage _textMesh_text"))
            {
                return;
            }
            string text_ = RWUIMultilanguageManager.GetString("Scenes", "Adventure", "RestartDisabledMessage");
            text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "You have no restarts left. A new one comes when the timer runs out.", "RestartAdventureDisabledMessage");
            _textMesh_text.RWSetTextMultilanguage(text_, "RestartAdventureDisabledMessage");
        }

        protected override Vector3 GetShowPosition()
        {
            return new Vector3(0f, 0f, 25f);
        }
    }
}
