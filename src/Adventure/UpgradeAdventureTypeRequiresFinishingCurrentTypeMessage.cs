using System;
using TMPro;
using UnityEngine;

namespace Adventure
{
    /// <summary>
    /// Explains a click on the disabled upgrade button: the current adventure's stages must all be
    /// finished first. Its text is Scenes/Adventure/UpgradeRequiresFinishingMessage in the current
    /// language, or the English text when there is none; the player closes it.
    /// </summary>
    public class UpgradeAdventureTypeRequiresFinishingCurrentTypeMessage : TweenPanelSingleton<UpgradeAdventureTypeRequiresFinishingCurrentTypeMessage>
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
            if (RWUtils.IsNull(_textMesh_text, "UpgradeAdventureTypeRequiresFinishingCurrentTypeMessage _textMesh_text"))
            {
                return;
            }
            string text_ = RWUIMultilanguageManager.GetString("Scenes", "Adventure", "UpgradeRequiresFinishingMessage");
            text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "Finish every stage of your current adventure before you upgrade it.", "UpgradeAdventureTypeRequiresFinishingCurrentTypeMessage");
            _textMesh_text.RWSetTextMultilanguage(text_, "UpgradeAdventureTypeRequiresFinishingCurrentTypeMessage");
        }

        protected override Vector3 GetShowPosition()
        {
            return new Vector3(0f, 0f, 25f);
        }
    }
}
