using UnityEngine;

namespace Shop
{
    /// <summary>
    /// The anchor of the Shop scene: sets the player's status, shows the first chest and keeps the
    /// pay option the player chose for real-money purchases (gold, PayPal, credit card, the
    /// platform's store).
    /// </summary>
    public class ShopManager : MonoBehaviour
    {
        private static ShopManager instance;

        /// <summary>
        /// The pay option chosen last in the purchase menu.
        /// </summary>
        public static Constants.VirtualGoodBuyType MenuType
        {
            get { return RWPurchaseManager.CurrentBuyType; }
        }

        private void Awake()
        {
            instance = this;
        }

        private void Start()
        {
            UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InTheShop);
            if (VirtualGood.ChestsForGoldTypes.Length > 0)
            {
                ChosenChestPanel.Initiate(VirtualGood.ChestsForGoldTypes[0]);
            }
            OpenOpenChestSceneButton.RefreshState();
            RWTimedOffer.OnSceneLoaded(Constants.SceneName.ShopMenu);
        }

        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        /// <summary>
        /// Chooses the pay option; the purchase menu with the card fields is up only for a credit
        /// card.
        /// </summary>
        public static void SetMenuType(Constants.VirtualGoodBuyType type_)
        {
            RWPurchaseManager.CurrentBuyType = type_;
            PurchaseMenu.Show(type_ == Constants.VirtualGoodBuyType.credit_card);
            RWDebug.Log("ShopManager: pay option " + type_);
        }
    }
}
