/*
 * A 3D button that spends gold to move the player's adventure up one type. A click runs Buy, which
 * maps the current type to the next virtual good (TypeA buys adventure_type_b, TypeB buys
 * adventure_type_c, and so on) and compares its gold price with the player's gold. If the player
 * has too little gold, the gold purchase menu opens. Otherwise Buy sends a purchase request whose
 * result arrives in OnSuccess or OnFailed. The _bClickable flag blocks repeat clicks until Buy
 * returns early or a callback runs.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace Adventure
{
    public class UpgradeAdventurePayButton : Button3DBase, IRWAutoTester
    {
        /// <summary>
        /// Assigned in Awake, so it holds the most recently awakened instance.
        /// </summary>
        public static IRWAutoTester Tester;
        /// <summary>
        /// Cleared at the start of Buy and set back on each early return and in both purchase
        /// callbacks.
        /// </summary>
        bool _bClickable = true;

        protected override void Awake()
        {
            base.Awake();
            Tester = this;
        }

        /// <summary>
        /// Ignored while a purchase request is pending or the button is disabled.
        /// </summary>
        void OnClick()
        {
            if (!_bClickable) return;
            if (CurrentState == State.Disabled) return;

            Buy();
        }

        private void Buy()
        {
            _bClickable = false;
            VirtualGood targetVirtualGood = null;
            var type = RWPlayer.Me.GetAdventureType();
            switch (type)
            {
                case AdventureMap.Type.TypeA:
                    targetVirtualGood = UserProfile.CurrentData.VirtualGoods[VirtualGood.Type.adventure_type_b];
                    break;
                case AdventureMap.Type.TypeB:
                    targetVirtualGood = UserProfile.CurrentData.VirtualGoods[VirtualGood.Type.adventure_type_c];
                    break;
                case AdventureMap.Type.TypeC:
                    targetVirtualGood = UserProfile.CurrentData.VirtualGoods[VirtualGood.Type.adventure_type_d];
                    break;
                case AdventureMap.Type.TypeD:
                    targetVirtualGood = UserProfile.CurrentData.VirtualGoods[VirtualGood.Type.adventure_type_e];
                    break;
                default:
                    RWDebug.LogError("NO CASE FOUND " + RWPlayer.Me.GetAdventureType());
                    break;
            }

            long price = targetVirtualGood.GetGoldPrice();
            long myGold = RWPlayer.Me.Gold;
            // Example: a price of 500 with 300 gold gives 300 - 500 = -200, so the purchase menu
            // opens and the button is re-enabled.
            if (myGold - price < 0)
            { // U don't have enough gold
                // If a menu panel is open, it animates out first and shows the purchase menu as
                // its completion callback.
                if (MenuPanel.Current)
                    MenuPanel.Current.ShowAnimate(false, PurchaseGoldMenu.Show);
                else
                    PurchaseGoldMenu.Show();

                _bClickable = true;
                return;
            }

            // Reads the type again and sends the short code of the same good that was priced
            // above. The default case only re-enables the button.
            switch (RWPlayer.Me.GetAdventureType())
            {
                case AdventureMap.Type.TypeA:
                    {
                        VirtualGood.Type vg_type = VirtualGood.Type.adventure_type_b;
                        RWPurchaseManager.BuyVirtualGoodWithGold(vg_type.ToString(), OnSuccess, OnFailed);
                        break;
                    }
                case AdventureMap.Type.TypeB:
                    {
                        VirtualGood.Type vg_type = VirtualGood.Type.adventure_type_c;
                        RWPurchaseManager.BuyVirtualGoodWithGold(vg_type.ToString(), OnSuccess, OnFailed);
                        break;
                    }
                case AdventureMap.Type.TypeC:
                    {
                        VirtualGood.Type vg_type = VirtualGood.Type.adventure_type_d;
                        RWPurchaseManager.BuyVirtualGoodWithGold(vg_type.ToString(), OnSuccess, OnFailed);
                        break;
                    }
                case AdventureMap.Type.TypeD:
                    {
                        VirtualGood.Type vg_type = VirtualGood.Type.adventure_type_e;
                        RWPurchaseManager.BuyVirtualGoodWithGold(vg_type.ToString(), OnSuccess, OnFailed);
                        break;
                    }
                default:
                    _bClickable = true;
                    break;
            }
        }

        private void OnSuccess(BuyVirtualGoodResponse response_)
		{
			_bClickable = true;
			if (RWUtils.IsNull(response_, "1")) return;
			if (RWUtils.IsNull(response_.BoughtItems, "2")) return;
			// Only the first bought item is used.
			BuyVirtualGoodResponse._Boughtitem boughtItem = RWUtils.GetFirst(response_.BoughtItems);
			if (RWUtils.IsNull(boughtItem, "3")) return;
			// The item's short code is parsed into the enum, with chest1 passed as the default.
			VirtualGood.Type bought = RWUtils.GetAsEnum(boughtItem.ShortCode, "4", VirtualGood.Type.chest1);

            RWPlayer.Me.AddVirtualGood(bought, 1);

            // Adventure progress is reset: status zeroed, per-stage rewards cleared and the
            // current stage set to -1.
            RWPlayer.Me.adventureStatus = 0;
            RWPlayer.Me.AvailableAdventureRewardsByStages.Clear();
            AdventureManager.CurrentStage = -1;

            ZalteNiaAnalytics.OneTimeEvents.SendUpgradedAdventureType(RWPlayer.Me.GetAdventureType().ToString());

            // The scene change waits until the waiting message finishes hiding. Then input is
            // blocked, a loading circle is shown, the screen fades to black over 0.25 s, and the
            // adventure scene loads.
            WaitingForPurchaseToFinishMessage.AddToOnHideFinish(() =>
            {
                ClickBlocker.Enabled = true;
                LoadingCircle.Show();
                BlackSpriteCover.Fade(true, 0.25f, () => {
                    LoadingCircle.Hide();
                    SceneManager.LoadScene(Constants.GetAdventureSceneName());
                });
            });
        }

        private void OnFailed(string error_)
        {
            _bClickable = true;
            // Only errors containing NO_HIGHER_TYPE_FOUND get a specific message. All other errors
            // show a generic one.
            if (error_.Contains("NO_HIGHER_TYPE_FOUND"))
            {
                ProgressBar.Show(null);
                ProgressBar.ShowFailedMessage("You are already in the highest type.", null);
            }
            else
            {
                ProgressBar.Show(null);
                ProgressBar.ShowFailedMessage("ERROR", null);
            }
            ClickBlocker.Enabled = false;
            LoadingCircle.Hide();
        }
    }
}
