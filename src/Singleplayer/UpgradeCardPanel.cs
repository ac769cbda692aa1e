using System;
using UnityEngine;

namespace Singleplayer
{
    /// <summary>
    /// After a campaign stage is won for the first time, shows the card that the stage upgrades:
    /// the card before (a child Card named "FromCard") and after ("ToCard"). Callers queue what
    /// comes after it with AddOnAnimationClose, which also opens the panel when an upgrade waits.
    /// </summary>
    public class UpgradeCardPanel : MenuPanelSingleton<UpgradeCardPanel>
    {
        private static bool _bShown;

        /// <summary>
        /// The upgrade of the stage won last, or null.
        /// </summary>
        public static UserDataPackage.CardUpdate GetUpgradeToShow()
        {
            int stage_ = CampaignManager.LastWonStage;
            return UserProfile.CurrentData.CardsUpgrades.Find(x => x.campaignStage == stage_);
        }

        /// <summary>
        /// Runs action_ when the panel has closed: opens the panel first when a card upgrade waits
        /// to be shown, and runs action_ at once when there is none.
        /// </summary>
        public static void AddOnAnimationClose(Action action_)
        {
            if (IsVisible)
            {
                _instance.AddToNextOnHideFinish(action_);
                return;
            }
            UserDataPackage.CardUpdate upgrade_ = CampaignManager.BCardShouldUpgrade && !_bShown ? GetUpgradeToShow() : null;
            if (upgrade_ == null)
            {
                RWUtils.Run(action_);
                return;
            }
            _bShown = true;
            ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
            {
                if (x == null)
                {
                    RWUtils.Run(action_);
                    return;
                }
                x.Fill(upgrade_);
                x.AddToNextOnHideFinish(action_);
            });
        }

        public static void ResetStaticVariables()
        {
            _bShown = false;
        }

        private void Fill(UserDataPackage.CardUpdate upgrade_)
        {
            foreach (Card card_ in GetComponentsInChildren<Card>(true))
            {
                if (card_.gameObject.name == "FromCard")
                {
                    card_.Initiate(upgrade_.from);
                }
                else if (card_.gameObject.name == "ToCard")
                {
                    card_.Initiate(upgrade_.to);
                }
            }
            RWDebug.Log("UpgradeCardPanel: " + upgrade_.from + " -> " + upgrade_.to);
        }

        protected override Vector3 GetShowPosition()
        {
            return Vector3.zero;
        }
    }
}
