/*
 * Show creates the menu through StorageManager when none is registered, animates it in and
 * rebuilds its items. Fill makes one item per non-null quest, each with a CollectButton child
 * carrying a BoxCollider, and adds it to the scroll list. Fill then lays out the grid and centres
 * on the chosen item. The static instance is set in Awake and cleared in OnDestroy only if it is
 * still this menu.
 */
using UnityEngine;

namespace MainMenu
{
    /// <summary>
    /// The journey: the journey quests (race levels, campaign, adventure, games against the AI) in
    /// a scrolling row, each with its collect button. It opens centred on the first quest with a
    /// reward to collect, else the first that can be played.
    /// </summary>
    public class JourneyMenu : ScrollableItemsMenuPanelBase
    {
        private static JourneyMenu instance;

        public static JourneyMenu Instance { get { return instance; } }

        public static void Show()
        {
            if (instance == null)
            {
                // Created only when no instance is registered; later calls reuse it.
                instance = StorageManager.CreateGenericMultiPlatform<JourneyMenu>();
            }
            if (RWUtils.IsNull(instance, "JourneyMenu instance"))
            {
                return;
            }
            instance.ShowAnimate(true);
            // Items are rebuilt on every show, so they reflect the quests' current state.
            instance.Fill();
        }

        protected override void Awake()
        {
            // The instance is set before base.Awake runs, so it is already registered during the
            // base class's Awake.
            instance = this;
            base.Awake();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (instance == this)
            {
                instance = null;
            }
        }

        private void Fill()
        {
            DestroyAllItems();
            Transform parent_ = Grid != null ? Grid.transform : transform;
            ScrollableItem toCenter_ = null;
            ScrollableItem firstPlayable_ = null;
            foreach (JourneyQuest quest_ in JourneyQuest.All)
            {
                if (quest_ == null)
                {
                    continue;
                }
                GameObject item_ = new GameObject("JourneyQuest_" + quest_.type + "_" + quest_.name);
                item_.transform.SetParent(parent_, false);
                ScrollableItem scrollable_ = item_.AddComponent<ScrollableItem>();
                GameObject button_ = new GameObject("CollectButton");
                button_.transform.SetParent(item_.transform, false);
                button_.AddComponent<BoxCollider>();
                button_.AddComponent<JourneyQuestItemCollectButton>();
                // The collect button child exists before JourneyQuestItem.Initiate is called.
                item_.AddComponent<JourneyQuestItem>().Initiate(quest_);
                AddItem(scrollable_);

                JourneyQuestItemCollectButton.Mode mode_ = JourneyQuestItemCollectButton.GetModeFor(quest_);
                // Only the first quest of each mode is kept. With quests A (playable), B (collect)
                // and C (collect), B is centred; with no quest to collect, A is.
                if (toCenter_ == null && mode_ == JourneyQuestItemCollectButton.Mode.Collect)
                {
                    toCenter_ = scrollable_;
                }
                if (firstPlayable_ == null && mode_ == JourneyQuestItemCollectButton.Mode.CanBePlayed)
                {
                    firstPlayable_ = scrollable_;
                }
            }
            UpdateGrid();
            // When no quest is in either mode, CenterOnItem receives null.
            CenterOnItem(toCenter_ != null ? toCenter_ : firstPlayable_);
        }

        protected override Vector3 GetShowPosition()
        {
            return Vector3.zero;
        }
    }
}
