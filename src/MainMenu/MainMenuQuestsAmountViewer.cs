/*
 * Adds the active regular quests to the collectable journey quests and shows the total on the
 * first UILabel in the children. Start draws the label once, and the static Refresh redraws it on
 * the registered instance.
 */
using UnityEngine;

namespace MainMenu
{
    /// <summary>
    /// The counter on the main menu's quests button: the active regular quests plus the journey
    /// rewards waiting to be collected. Hidden at zero.
    /// </summary>
    public class MainMenuQuestsAmountViewer : MonoBehaviour
    {
        private static MainMenuQuestsAmountViewer instance;

        private UILabel _label;

        private void Awake()
        {
            instance = this;
            _label = GetComponentInChildren<UILabel>(true);
        }

        private void Start()
        {
            RefreshInternal();
        }

        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        public static int GetAmount()
        {
            // A regular quest counts only when it is active, not disabled and passes its extra
            // filter.
            int quests_ = RWPlayer.Me.RegularQuests.FindAll(x => x != null && x.Status == Constants.QuestStatus.active && !x.Disabled && x.GetBShouldPassExtraFilter()).Count;
            int journey_ = JourneyQuest.All.FindAll(x => x != null && x.IsCollectable).Count;
            // For example, 2 such quests and 1 collectable journey quest show 3.
            return quests_ + journey_;
        }

        public static void Refresh()
        {
            if (instance == null)
            {
                return;
            }
            instance.RefreshInternal();
        }

        private void RefreshInternal()
        {
            int amount_ = GetAmount();
            if (_label != null)
            {
                _label.text = amount_.ToString();
                // At zero the label object is hidden, though its text is still set to "0".
                _label.gameObject.SetActive(amount_ > 0);
            }
        }
    }
}
