/*
 * Show opens the singleton panel and fills it. Fill copies the quests to show into Quests,
 * destroys the previous rows and builds one label per quest under the UIGrid, or under the panel
 * when there is none.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MainMenu
{
    /// <summary>
    /// The player's regular quests: each active quest with its progress and prize (one line each
    /// under its UIGrid), from the player data of the server.
    /// </summary>
    public class RegularQuestsMenu : MenuPanelSingleton<RegularQuestsMenu>
    {
        public static void Show()
        {
            ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
            {
                if (x != null)
                {
                    x.Fill();
                }
            });
        }

        private readonly List<RegularQuest> _quests = new List<RegularQuest>();
        private readonly List<GameObject> _rows = new List<GameObject>();

        public List<RegularQuest> Quests { get { return _quests; } }

        /// <summary>
        /// The quests to show: those that pass their filter and are not hidden, newest first.
        /// </summary>
        public static List<RegularQuest> GetQuestsToShow()
        {
            // Disabled quests, quests with OnlyShowReward and quests failing the extra filter are
            // left out; the quest status is not checked here.
            List<RegularQuest> quests_ = RWPlayer.Me.RegularQuests.FindAll(x => x != null && !x.Disabled && !x.OnlyShowReward && x.GetBShouldPassExtraFilter());
            quests_.Sort(RegularQuest.CompareQuestByLastStartedDate);
            return quests_;
        }

        private void Fill()
        {
            _quests.Clear();
            _quests.AddRange(GetQuestsToShow());
            foreach (GameObject row_ in _rows)
            {
                if (row_ != null)
                {
                    Destroy(row_);
                }
            }
            _rows.Clear();
            UIGrid grid_ = GetComponentInChildren<UIGrid>(true);
            Transform parent_ = grid_ != null ? grid_.transform : transform;
            foreach (RegularQuest quest_ in _quests)
            {
                GameObject row_ = new GameObject("Quest_" + quest_.ShortCode);
                row_.transform.SetParent(parent_, false);
                // Without a description, the prize reads as the amount followed by the prize
                // type's text.
                string prize_ = string.IsNullOrEmpty(quest_.PrizeDescription) ? quest_.PrizeAmount + " " + quest_.MyPrizeType : quest_.PrizeDescription;
                // Without a title, the quest's ShortCode is shown.
                string title_ = string.IsNullOrEmpty(quest_.Title) ? quest_.ShortCode : quest_.Title;
                // The counter is capped at the goal: a counter of 7 with a goal of 5 shows "5/5".
                row_.AddComponent<UILabel>().text = title_ + " " + Mathf.Min(quest_.Counter, quest_.Goal) + "/" + quest_.Goal + " - " + prize_;
                _rows.Add(row_);
            }
            if (grid_ != null)
            {
                // The new rows are laid out only when a UIGrid exists.
                grid_.Reposition();
            }
        }

        protected override Vector3 GetShowPosition()
        {
            return Vector3.zero;
        }
    }
}
