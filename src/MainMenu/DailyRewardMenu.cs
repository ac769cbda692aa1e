using System.Collections.Generic;
using UnityEngine;

namespace MainMenu
{
    /// <summary>
    /// The daily rewards calendar: pages of days (the DailyRewardGridItem children, in order), the
    /// rewards of each day from the login data, and the next day to claim. It opens on the page of
    /// the next day; the flip button turns the pages.
    /// </summary>
    public class DailyRewardMenu : MenuPanelSingleton<DailyRewardMenu>
    {
        #region static

        private static readonly List<DailyRewardBundle> _allRewards = new List<DailyRewardBundle>();

        public static List<DailyRewardBundle> AllRewards { get { return _allRewards; } }

        public static bool IsValid
        {
            get { return _instance != null; }
        }

        /// <summary>
        /// The rewards of every day, from the login data.
        /// </summary>
        public static void SetAllAvailableRewards(List<DailyRewardBundle> rewards_)
        {
            _allRewards.Clear();
            if (rewards_ != null)
            {
                _allRewards.AddRange(rewards_);
            }
            if (_instance != null)
            {
                _instance.RefreshItemsInternal();
            }
        }

        /// <summary>
        /// The day to claim next (0 is the first day).
        /// </summary>
        public static int GetNextRewardIndex()
        {
            return RWPlayer.Me.lastClaimedDailyRewardIndex + 1;
        }

        public static void Show()
        {
            ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
            {
                if (x != null)
                {
                    x._currentPage = x.GetPageOf(GetNextRewardIndex());
                    x.RefreshItemsInternal();
                }
            });
        }

        public static void Hide()
        {
            SimpleHide();
        }

        public static void RefreshItems()
        {
            if (_instance == null)
            {
                return;
            }
            _instance.RefreshItemsInternal();
        }

        public static void FlipPage()
        {
            if (RWUtils.IsNull(_instance, "DailyRewardMenu FlipPage"))
            {
                return;
            }
            _instance.FlipPageInternal();
        }

        /// <summary>
        /// The position on the shown page of the day to claim next: past the last item when the
        /// page's days are all claimed, -1 when none of them can be claimed yet.
        /// </summary>
        public static int GetIndexForNextItemForCurrentPage()
        {
            if (_instance == null)
            {
                return -1;
            }
            int perPage_ = _instance.GetItemsPerPage();
            int next_ = GetNextRewardIndex();
            int first_ = _instance._currentPage * perPage_;
            if (next_ < first_)
            {
                return -1;
            }
            if (next_ >= first_ + perPage_)
            {
                return perPage_;
            }
            return next_ - first_;
        }

        /// <summary>
        /// The position of item_ on the page; -1 when it is not an item of the menu.
        /// </summary>
        public static int GetIndexOf(DailyRewardGridItem item_)
        {
            if (_instance == null)
            {
                return -1;
            }
            return _instance._items.IndexOf(item_);
        }

        #endregion

        [SerializeField]
        private List<DailyRewardGridItem> _items = new List<DailyRewardGridItem>();

        private int _currentPage;

        public int CurrentPage { get { return _currentPage; } }

        protected override void Awake()
        {
            if (_items.Count == 0)
            {
                _items.AddRange(GetComponentsInChildren<DailyRewardGridItem>(true));
            }
            base.Awake();
        }

        private int GetItemsPerPage()
        {
            return Mathf.Max(1, _items.Count);
        }

        private int GetPagesAmount()
        {
            return Mathf.Max(1, (_allRewards.Count + GetItemsPerPage() - 1) / GetItemsPerPage());
        }

        private int GetPageOf(int rewardIndex_)
        {
            return Mathf.Clamp(rewardIndex_ / GetItemsPerPage(), 0, GetPagesAmount() - 1);
        }

        private void FlipPageInternal()
        {
            _currentPage = (_currentPage + 1) % GetPagesAmount();
            RefreshItemsInternal();
        }

        /// <summary>
        /// Each item shows the day of its position on the shown page, marked when it is claimed;
        /// items past the last day hide.
        /// </summary>
        private void RefreshItemsInternal()
        {
            int first_ = _currentPage * GetItemsPerPage();
            for (int i = 0; i < _items.Count; i++)
            {
                DailyRewardGridItem item_ = _items[i];
                if (item_ == null)
                {
                    continue;
                }
                int rewardIndex_ = first_ + i;
                bool bHasReward_ = rewardIndex_ < _allRewards.Count;
                item_.gameObject.SetActive(bHasReward_);
                if (bHasReward_)
                {
                    item_.Initiate(_allRewards[rewardIndex_], rewardIndex_ + 1);
                    item_.MarkAsClaimed(item_.GetTypeByIndex() == DailyRewardGridItem.Type.AlreadyCalimed);
                }
            }
        }

        protected override Vector3 GetShowPosition()
        {
            return Vector3.zero;
        }
    }
}
