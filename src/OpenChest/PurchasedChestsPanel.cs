using UnityEngine;

namespace OpenChest
{
    /// <summary>
    /// The chests the player holds, put on the table one at a time (PurchasedChest), with the
    /// count of chests left. When none is left the shop button shows instead.
    /// </summary>
    public class PurchasedChestsPanel : MonoBehaviour
    {
        /// <summary>
        /// The first chest type the player holds, or None.
        /// </summary>
        public static VirtualGood.Type GetNextChestType()
        {
            foreach (VirtualGood.Type type_ in VirtualGood.ChestsTypes)
            {
                int amount_;
                if (RWPlayer.Me.VirtualGoodsAmounts.TryGetValue(type_, out amount_) && amount_ > 0)
                {
                    return type_;
                }
            }
            return VirtualGood.Type.None;
        }

        /// <summary>
        /// Drops the next chest on the table, or shows the shop button when no chest is left.
        /// </summary>
        public static void ShowNextChest()
        {
            int left_ = OpenOpenChestSceneButton.GetChestsAmount();
            VirtualGood.Type next_ = GetNextChestType();
            AmountOfChestsLeftToOpenDisplay.Set(left_);
            AmountOfChestsLeftToOpenDisplay.Show(left_ > 0);
            if (next_ == VirtualGood.Type.None)
            {
                RWDebug.Log("PurchasedChestsPanel: no chest left");
                EarnedCardsPanelShopButton.Show(true);
                ClickBlocker.Enabled = false;
                return;
            }
            PurchasedChest.ToggleTo(next_);
        }
    }
}
