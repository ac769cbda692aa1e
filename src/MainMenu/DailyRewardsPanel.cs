using System;
using System.Collections.Generic;
using UnityEngine;

namespace MainMenu
{
    /// <summary>
    /// The pop-up that lists what a claimed daily reward gave (one line per reward under its
    /// UIGrid). Closing it runs the callback given to Show.
    /// </summary>
    public class DailyRewardsPanel : SmallRewardsPanelSingleton<DailyRewardsPanel>
    {
        #region static

        public static void Show(List<RWReward.Params> rewards_, Action onHide_ = null)
        {
            ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
            {
                if (x == null)
                {
                    RWUtils.Run(onHide_);
                    return;
                }
                x.Fill(rewards_);
                x.AddToNextOnHideFinish(onHide_);
            });
        }

        #endregion

        private readonly List<RWReward.Params> _rewards = new List<RWReward.Params>();
        private readonly List<GameObject> _rows = new List<GameObject>();

        public List<RWReward.Params> Rewards { get { return _rewards; } }

        private void Fill(List<RWReward.Params> rewards_)
        {
            _rewards.Clear();
            if (rewards_ != null)
            {
                _rewards.AddRange(rewards_);
            }
            foreach (GameObject row_ in _rows)
            {
                if (row_ != null)
                {
                    Destroy(row_);
                }
            }
            _rows.Clear();

            UIGrid grid_ = Content.GetComponentInChildren<UIGrid>(true);
            Transform parent_ = grid_ != null ? grid_.transform : Content.transform;
            for (int i = 0; i < _rewards.Count; i++)
            {
                GameObject row_ = new GameObject("Reward_" + i);
                row_.transform.SetParent(parent_, false);
                row_.AddComponent<UILabel>().text = _rewards[i].GetDescription();
                _rows.Add(row_);
            }
            if (grid_ != null)
            {
                grid_.Reposition();
            }
            RWDebug.Log("DailyRewardsPanel: " + _rewards.Count + " rewards");
        }

        protected override Vector3 GetShowPosition()
        {
            return Vector3.zero;
        }
    }
}
