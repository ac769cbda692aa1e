using UnityEngine;

namespace Singleplayer
{
    /// <summary>
    /// The payment panel of the next campaign act: what the act holds (ActToPurchaseDisplay) and
    /// its buy button (BuyCampaignActButton, paid with gold). It closes once the act is bought.
    /// </summary>
    public class CampaignActPurchasePaymentPanel : MenuPanelSingleton<CampaignActPurchasePaymentPanel>
    {
        public static void Show()
        {
            ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
            {
                if (x != null)
                {
                    ActToPurchaseDisplay.UpdatePanel();
                }
            });
        }

        private void Update()
        {
            // Closes once the act of the chosen stage is owned.
            if (!BIsShown || IsHidingInProgress)
            {
                return;
            }
            VirtualGood.Type act_ = Constants.GetVirtualGoodRequiredForStage(CampaignManager.CurrentStage);
            if (act_ == VirtualGood.Type.None || RWPlayer.Me.GetBHasVirtualGood(act_))
            {
                ShowAnimate(false);
            }
        }

        protected override Vector3 GetShowPosition()
        {
            return Vector3.zero;
        }
    }
}
