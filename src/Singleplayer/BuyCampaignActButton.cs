/*
 * Buys the campaign act for the current stage with gold from a 3D button. A click locks the
 * button, finds the act's virtual good and compares its gold price with the player's gold. If gold
 * is short, the gold purchase menu opens; otherwise the purchase manager makes the buy. Every
 * outcome unlocks the button again.
 */
using GameSparks.Api.Responses;
using System;
using UnityEngine;

namespace Singleplayer
{
	public class BuyCampaignActButton : Button3DBase, IRWAutoTester
	{
		private static BuyCampaignActButton instance;

		private static Action showPurchaseGoldMenu;

		private bool _bClickable = true;

		/// <summary>
		/// Returns the most recently awakened button, or null once it has been destroyed.
		/// </summary>
		public static IRWAutoTester Tester => (IRWAutoTester)instance;

		protected override void Awake()
		{
			base.Awake();
			instance = this;
		}

		private void OnDestroy()
		{
			instance = null;
		}

		private void OnClick()
		{
			if (_bClickable && CurrentState != State.Disabled)
			{
				Buy();
			}
		}

		private void Buy()
		{
			// Cleared first so that repeat clicks cannot start a second purchase while one is
			// pending.
			_bClickable = false;
			VirtualGood.Type virtualGoodForCampaignAct = Constants.GetVirtualGoodForCampaignAct(CampaignManager.CurrentStage);
			VirtualGood first = RWUtils.Get<VirtualGood.Type, VirtualGood>(VirtualGood.All, virtualGoodForCampaignAct, "1");
			if (RWUtils.IsNull(first, "1"))
			{
				_bClickable = true;
				return;
			}
			long goldPrice = first.GetGoldPrice();
			long gold = RWPlayer.Me.Gold;
			// For example, 30 gold against a price of 50 gives -20, so the gold menu opens instead
			// of buying.
			if (gold - goldPrice < 0)
			{
				if (MenuPanel.Current != null)
				{
					MenuPanel current = MenuPanel.Current;
					if (showPurchaseGoldMenu == null)
					{
						// Created once and cached, so later calls pass the same delegate.
						showPurchaseGoldMenu = new Action(PurchaseGoldMenu.Show);
					}
					current.ShowAnimate(false, showPurchaseGoldMenu);
				}
				else
				{
					PurchaseGoldMenu.Show();
				}
				_bClickable = true;
				return;
			}
			RWPurchaseManager.BuyVirtualGoodWithGold(Constants.GetVirtualGoodForCampaignAct(CampaignManager.CurrentStage).ToString(), OnSuccess, delegate
			{
				_bClickable = true;
			});
		}

		private void OnSuccess(BuyVirtualGoodResponse response_)
		{
			BuyVirtualGoodResponse._Boughtitem first = RWUtils.GetFirst(response_.BoughtItems);
			VirtualGood.Type asEnum = RWUtils.GetAsEnum<VirtualGood.Type>(first.ShortCode, "1", VirtualGood.Type.None);
			if (asEnum != VirtualGood.Type.None)
			{
				// Marks the act as owned before the AI play button's state is recomputed from it.
				RWPlayer.Me.VirtualGoodsAmounts[asEnum] = 1;
				CampaignManager.SetCorrectPlayAgainstAIButtonState();
			}
			_bClickable = true;
		}
	}
}
