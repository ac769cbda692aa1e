using UnityEngine;

namespace Shop
{
    /// <summary>
    /// The chest chosen among the shop's chest options: its presentation, its gold price and the
    /// light spot on it. Buying it opens the purchase panel of the chest.
    /// </summary>
    public class ChosenChestPanel : MonoBehaviour
    {
        public static VirtualGood CurrentVirtualGood { get; private set; }

        /// <summary>
        /// Chooses the chest of type_.
        /// </summary>
        public static void Initiate(VirtualGood.Type type_)
        {
            VirtualGood virtualGood_ = RWUtils.Get(VirtualGood.All, type_, "ChosenChestPanel " + type_);
            if (virtualGood_ == null)
            {
                return;
            }
            CurrentVirtualGood = virtualGood_;
            ChestToPurchaseDisplay.CurrentVirtualGood = virtualGood_;
            ChestToPurchaseDisplay.ActivateChestPresentationForAll(type_);
            ChestToPurchaseDisplay.InitiatePriceForAll(virtualGood_);
            OptionChestsLightSpot.TurnOnAndAimOn(type_);
            if (BuyDisabledButton.instance != null)
            {
                BuyDisabledButton.Show(!RWPlayer.Me.CanBuy(type_));
            }
        }

        private void OnDestroy()
        {
            CurrentVirtualGood = null;
        }

        /// <summary>
        /// A click on the chosen chest opens its purchase panel.
        /// </summary>
        private void OnClick()
        {
            if (CurrentVirtualGood == null)
            {
                return;
            }
            VirtualGoodPurchaseMenuPanel.Show(CurrentVirtualGood.type);
        }
    }
}
