using System;
using System.Collections.Generic;
using UnityEngine;

namespace MainMenu
{
    /// <summary>
    /// The season-end rewards of the player's league: three chests (EndSeasonRewardsRewardButton
    /// children) drop and are opened one by one; Collect (EndSeasonRewardsCollectButton) closes the
    /// panel once all are open. The league's title is the label named "League". Shown once per
    /// season reward: the reward is taken out of the pending rewards when the panel opens.
    /// </summary>
    public class EndSeasonRewardsMenuPanel : MenuPanelSingleton<EndSeasonRewardsMenuPanel>
    {
        public static League.Name CurrentLeague { get; private set; }

        public static void Show(RewardBundle rewards_, League.Name leagueName_, Action onHide_ = null)
        {
            CurrentLeague = leagueName_;
            GetDataRewardDetails.CleanOne(GetDataRewardDetails.Type.Leagues);
            EndSeasonRewardsRewardButton.ResetStaticVariables();
            ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
            {
                if (x == null)
                {
                    RWUtils.Run(onHide_);
                    return;
                }
                x.Fill(rewards_, leagueName_);
                x.AddToNextOnHideFinish(onHide_);
            });
        }

        private void Fill(RewardBundle rewards_, League.Name leagueName_)
        {
            foreach (UILabel label_ in GetComponentsInChildren<UILabel>(true))
            {
                if (label_.gameObject.name == "League")
                {
                    label_.text = leagueName_.ToString();
                }
            }
            EndSeasonRewardsRewardButton[] chests_ = GetComponentsInChildren<EndSeasonRewardsRewardButton>(true);
            for (int i = 0; i < chests_.Length; i++)
            {
                chests_[i].SetRewardBundle(rewards_, i);
                chests_[i].Drop();
            }
            RWUtils.Do(EndSeasonRewardsCollectButton.Instance, x => x.SetState(Button3DBase.State.Disabled));
            RWDebug.Log("EndSeasonRewardsMenuPanel: " + leagueName_ + ", " + chests_.Length + " chests");
        }

        /// <summary>
        /// The panel is left through Collect only.
        /// </summary>
        protected override void OnBackClickColliderClick()
        {
        }

        protected override Vector3 GetShowPosition()
        {
            return Vector3.zero;
        }
    }
}
