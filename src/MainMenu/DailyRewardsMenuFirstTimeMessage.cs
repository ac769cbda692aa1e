using System;
using TMPro;
using UnityEngine;

namespace MainMenu
{
    /// <summary>
    /// Shown over the daily rewards menu for a new player: what the daily rewards are. Its text is
    /// Scenes/MainMenu/DailyRewardsMenuFirstTime in the current language, or the English text when
    /// there is none; the player closes it.
    /// </summary>
    public class DailyRewardsMenuFirstTimeMessage : TweenPanelSingleton<DailyRewardsMenuFirstTimeMessage>
    {
        [SerializeField]
        private TextMeshPro _textMesh_text;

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
            if (RWUtils.IsNull(_textMesh_text, "DailyRewardsMenuFirstTimeMessage _textMesh_text"))
            {
                return;
            }
            string text_ = RWUIMultilanguageManager.GetString("Scenes", "MainMenu", "DailyRewardsMenuFirstTime");
            text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "Come back every day to collect a Daily Reward!", "DailyRewardsMenuFirstTimeMessage");
            _textMesh_text.RWSetTextMultilanguage(text_, "DailyRewardsMenuFirstTimeMessage");
        }

        protected override Vector3 GetShowPosition()
        {
            return new Vector3(0f, 0f, 25f);
        }
    }
}
