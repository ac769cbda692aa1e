/*
 * Holds one user's game state as public collections and offers local edits that keep parts of it
 * consistent. Card ownership is a list of IDs in which duplicates mean extra copies, so copy
 * counts come from filtering that list. Removing a card trims any deck that would otherwise hold
 * more copies than are owned. Crafting checks combine the owned count with the card's reference
 * data and the player's runes, and the quest helpers filter the updated quests down to those meant
 * to show progress.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZalteNia;
public class UserDataPackage
{
	public bool BInitiated;

	public List<int> Heroes = new List<int>();
	
	public List<Friend> Friends = new List<Friend>();
	public RWPlayer MyPlayerParams = new RWPlayer();
	
	/// <summary>
	/// Each owned copy is a separate entry, so a card owned twice appears twice.
	/// </summary>
	public List<int> CardsIDs = new List<int>();
	public Dictionary<int, int> UpgradedCards = new Dictionary<int, int>();
	public List<int> UnlockedCampaignActs = new List<int>();
	public List<Deck> Decks = new List<Deck>();
	public List<CardBack.Type> CardBacks = new List<CardBack.Type>();
	public List<VirtualGood.Type> AvailableDiscounts = new List<VirtualGood.Type>();
	public List<RegularQuest> LoginQuests = new List<RegularQuest>();
	public Dictionary<League.Name, RewardBundle> EndSeasonRewards = new Dictionary<League.Name, RewardBundle>();
	public Dictionary<string, RegularQuest> UpdatedRegularQuests = new Dictionary<string, RegularQuest>();
	public Dictionary<string, Achievement> UpdatedAchievements = new Dictionary<string, Achievement>();
	public List<League> Leagues = new List<League>();
	public List<Fusion> Fusions = new List<Fusion>();
	public List<Season> Seasons = new List<Season>();
	public Dictionary<VirtualGood.Type, VirtualGood> VirtualGoods = new Dictionary<VirtualGood.Type, VirtualGood>();
	public List<UserDataPackage.CardUpdate> CardsUpgrades = new List<UserDataPackage.CardUpdate>();
	public List<TransmuteRecipe> FusionParams = new List<TransmuteRecipe>();

	public bool GetBAreThereAnyUpdatedRegularQuestsToShow()
	{
		return this.GetUpdatedQuestsThatShowsProgression().Count > 0;
	}

	/// <summary>
	/// A quest is kept only if it passes its extra filter, is not reward-only and is not disabled;
	/// GetBAreThereAnyUpdatedRegularQuestsToShow just checks this result for at least one entry.
	/// </summary>
	public List<RegularQuest> GetUpdatedQuestsThatShowsProgression()
	{
		return this.UpdatedRegularQuests.FindAllValues((RegularQuest x) => x.GetBShouldPassExtraFilter() && !x.OnlyShowReward && !x.Disabled);
	}

	/// <summary>
	/// Returns the first friend with a matching ID, or null when none matches.
	/// </summary>
	public Friend GetFriendWithID(string playerId_)
	{
		return this.Friends.Find((Friend x) => x.PlayerId == playerId_);
	}

	public Friend GetFriendWithDisplayName(string displayName_)
	{
		return this.Friends.Find((Friend x) => x.DisplayName == displayName_);
	}

	/// <summary>
	/// Removes every friend with this ID, so duplicate entries do not survive.
	/// </summary>
	public void RemoveFriendWithID(string playerId_)
	{
		this.Friends.RemoveAll((Friend x) => x.PlayerId == playerId_);
	}

	public void AddCardIDLocally(int id_)
	{
		this.CardsIDs.Add(id_);
	}

	/// <summary>
	/// Card backs are kept unique, so adding one that is already owned does nothing.
	/// </summary>
	public void AddCardBackLocally(CardBack.Type type_)
	{
		if (!this.CardBacks.Contains(type_))
		{
			this.CardBacks.Add(type_);
		}
	}

	/// <summary>
	/// If the removed back was equipped, the player is switched to the default back, so the
	/// equipped back is never the one just removed.
	/// </summary>
	public void RemoveCardBackLocally(CardBack.Type type_)
	{
		this.CardBacks.Remove(type_);
		if (RWPlayer.Me.currentCardBack == type_)
		{
			RWPlayer.Me.currentCardBack = CardBack.Type.Default;
		}
	}

	/// <summary>
	/// Removes one owned copy, then clamps each deck to the new owned count. For example, owning 2
	/// copies with a deck holding 2 and removing one leaves 1 owned, so 1 excess copy is taken out
	/// of that deck. IDs that are not owned are ignored.
	/// </summary>
	public void RemoveCardLocally(int id_)
	{
		if (this.CardsIDs.Contains(id_))
		{
			this.CardsIDs.Remove(id_);
			foreach (Deck deck in this.Decks)
			{
				int eqCardCount = deck.CardsIDs.FindAll((int dCardId_) => dCardId_ == id_).Count;
				int cardCount = this.CardsIDs.FindAll((int dCardId_) => dCardId_ == id_).Count;
				if (eqCardCount > cardCount)
				{
					int num = eqCardCount - cardCount;
					int j = 0;
					while (j < num)
					{
						if (deck.CardsIDs.Contains(id_))
						{
							deck.CardsIDs.Remove(id_);
						}
						j++;
					}
				}
			}
		}
	}

	/// <summary>
	/// Stops at the first craftable owned card; an empty collection yields false.
	/// </summary>
	public bool GetBAreThereAnyCraftableCards()
	{
		foreach (int id_ in this.CardsIDs)
		{
			if (this.GetBCardCanBeCrafted(id_))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// A card is craftable when its rarity's crafting price fits within the player's runes and
	/// fewer copies are owned than the reference amount. For example, price 100 with 150 runes and
	/// 1 of 2 copies owned gives true. Unknown IDs return false.
	/// </summary>
	public bool GetBCardCanBeCrafted(int id_)
	{
		Card.Params referenceByID = Card.Params.GetReferenceByID(id_);
		if (RWUtils.IsNull(referenceByID, "1 for id " + id_))
		{
			return false;
		}
		int num = this.CardsIDs.FindAll((int lId_) => lId_ == id_).Count;
		int price = Constants.DECKBUILDER.CRAFTING.GetPrice(referenceByID.rarity, true);
		bool flag = price <= RWPlayer.Me.Runes;
		bool flag2 = num < referenceByID.amount;
		return flag && flag2;
	}

	public class CardUpdate
	{
		public int from;
		public int to;
		public int campaignStage;
	}
}
