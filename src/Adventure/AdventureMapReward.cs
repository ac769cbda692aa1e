/*
 * Keeps one reward marker per adventure stage in a static registry and switches each marker
 * between a closed object and an opened object. Static calls look up markers by stage to show
 * them, or to find one still waiting to be opened. Clicking a closed marker blocks further clicks,
 * swaps to the opened object at once and asks the server to open that stage's reward. On success
 * the granted rewards are shown and the stage is dropped from the player's available rewards; on
 * failure the closed object and its bounce come back. Both server callbacks re-enable clicks and
 * hide the loading circle.
 */
using System.Collections.Generic;
using GameSparks.Core;
using UnityEngine;

namespace Adventure
{
    public class AdventureMapReward : MonoBehaviour, IRWAutoTester
    {
        public enum State
        {
            Close,
            Open,
        }

        #region externals

        /// <summary>
        /// Keyed by stage; when two markers share a stage, the one whose Awake ran last stays
        /// registered.
        /// </summary>
        private static Dictionary<int, AdventureMapReward> _dictionary = new Dictionary<int, AdventureMapReward>();
        public static Dictionary<int, AdventureMapReward> All { get { return _dictionary; } }

        #endregion

        [SerializeField]
        private int _stage;

        [SerializeField]
        private GameObject _openedState;

        [SerializeField]
        private GameObject _closedState;

        /// <summary>
        /// True when either state object is active; a marker with both objects inactive has not
        /// been shown yet.
        /// </summary>
        private bool IsVisible
        {
            get { return RWUtils.GetIsActiveSafe(_openedState) || RWUtils.GetIsActiveSafe(_closedState); }
        }

        /// <summary>
        /// Set only by Show(Close), and each such call replaces it with a new tween on the closed
        /// object.
        /// </summary>
        private BounceTween _bounceTween;

        private void Awake()
        {
            _dictionary[_stage] = this;
        }

        private void OnDestroy()
        {
            // Removes the entry only while it still points at this marker, so destroying a
            // replaced duplicate leaves the newer marker registered.
            if (_dictionary.ContainsKey(_stage) && _dictionary[_stage] == this)
            {
                _dictionary.Remove(_stage);
            }
        }

        public static Transform GetRewardToOpenTransform()
        {
            // Picks the first registered marker whose closed object is active and skips destroyed
            // entries; returns null when no marker is waiting to be opened.
            var reward = _dictionary.FindValue(x => x != null && RWUtils.GetIsActiveSafe(x._closedState));
            if (reward != null)
            {
                return reward.transform;
            }
            return null;
        }

        public static void ShowForStage(int stage_, State state_)
        {
            // Stages with no registered marker, or with a marker that is no longer valid, are
            // ignored silently.
            if (_dictionary.IsKeyValid(stage_) && RWUtils.IsValid(_dictionary[stage_]))
            {
                _dictionary[stage_].Show(state_);
            }
        }

        public static void ShowAllOpenedCompletedStagesRewardsAsClosed()
        {
            foreach (var reward in _dictionary.Values)
            {
                if (RWUtils.IsNull(reward))
                {
                    continue;
                }
                // Only markers for stages before the current stage that show neither object get
                // their opened object; with current stage 4, markers for stages 0 to 3 qualify.
                if (reward._stage < AdventureManager.CurrentStage && !reward.IsVisible)
                {
                    reward.Show(State.Open);
                }
            }
        }

        private void OnClick()
        {
            // The closed object being active is the only check, so a marker already swapped to
            // opened ignores further clicks.
            if (BCanBeOpened)
            {
                ClickBlocker.Enabled = true;
                if (RWUtils.IsValid(_bounceTween))
                {
                    _bounceTween.StopBouncing();
                }
                Open();
            }
        }

        public bool BCanBeOpened
        {
            get { return RWUtils.GetIsActiveSafe(_closedState); }
        }

        private void Show(State state_)
        {
            // Neither case deactivates the other state object, which is why the failure path turns
            // the opened object off before showing the closed one.
            switch (state_)
            {
                case State.Close:
                {
                    RWUtils.SetActiveWithLog(_closedState, true);
                    _bounceTween = BounceTween.Begin(_closedState, 1.5f, 3f);
                    break;
                }
                case State.Open:
                {
                    RWUtils.SetActiveWithLog(_openedState, true);
                    break;
                }
            }
        }

        private void Open()
        {
            // The swap happens before the server answers; OnOpenFailed undoes it.
            RWUtils.SetActiveWithLog(_closedState, false);
            RWUtils.SetActiveWithLog(_openedState, true);
            LoadingCircle.Show();
            ZalteNiaSparksManager.OpenAdventureReward(_stage, OnOpenSuccess, OnOpenFailed);
        }

        private void OnOpenSuccess(GSData data_)
        {
            if (RWUtils.IsValid(data_))
            {
                // The true flag also grants the rewards to the local player while parsing.
                var rewardBundle = RewardBundle.CreateFromGSDataAndParse(data_.GetGSData("rewards"), true);
                AdventureRewardsPanel.Show(rewardBundle.Parsed);
            }
            ClickBlocker.Enabled = false;
            LoadingCircle.Hide();
            // Removed even when no data came back, because the server call itself succeeded.
            RWPlayer.Me.AvailableAdventureRewardsByStages.Remove(_stage);
            AdventureMapAvailableRewardDirectionIndicator.OnRewardOpen();
        }

        private void OnOpenFailed()
        {
            ProgressBar.Show();
            ProgressBar.ShowFailedMessage("ERROR");
            ClickBlocker.Enabled = false;
            LoadingCircle.Hide();
            RWUtils.SetActiveWithLog(_openedState, false);
            // Restarts the bounce tween that OnClick stopped.
            Show(State.Close);
        }

        #region editor only

        [ContextMenu("Get Open And Close GameObjects")]
        private void Editor_GetOpenAndCloseGameObjects()
        {
            // Only direct children named exactly Open or Close are taken; other children leave the
            // fields unchanged.
            foreach (Transform child in transform)
            {
                if (child.name == "Open")
                {
                    _openedState = child.gameObject;
                }
                else if (child.name == "Close")
                {
                    _closedState = child.gameObject;
                }
            }
        }

        [ContextMenu("Deactivate Open And Close GameObjects")]
        private void Editor_DeactivateOpenAndCloseGameObjects()
        {
            Editor_GetOpenAndCloseGameObjects();
            RWUtils.SetActiveWithLog(_openedState, false);
            RWUtils.SetActiveWithLog(_closedState, false);
        }

        [ContextMenu("Activate Open And Close GameObjects")]
        private void Editor_ActivateOpenAndCloseGameObjects()
        {
            Editor_GetOpenAndCloseGameObjects();
            RWUtils.SetActiveWithLog(_openedState, true);
            RWUtils.SetActiveWithLog(_closedState, true);
        }

        [ContextMenu("Offset All Rewards Stage Up")]
        private void Editor_OffsetAllRewardsStageUp()
        {
            foreach (Transform child in transform.parent)
            {
                var childName = child.name;
                // Reads only the last character of each sibling's name, and a result of -1 skips
                // that sibling; for a sibling named Reward3 the stage becomes 4 and the name
                // Reward4.
                var number = childName[childName.Length - 1].ToInt();
                childName = childName.Remove(childName.Length - 1);
                if (number == -1)
                {
                    continue;
                }
                number++;
                child.GetComponent<AdventureMapReward>()._stage = number;
                childName += number;
                child.name = childName;

            }
        }

        #endregion
    }
}
