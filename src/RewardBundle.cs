/*
 * Holds one reward payload read from server GSData: currency amounts, card ids, virtual good codes
 * and card backs. CreateFromGSData fills the fields, falling back to single values when a list
 * field is missing, and then classifies the bundle. Parse turns the contents into RWReward.Params
 * entries for display and, when asked, credits each item to the local player.
 * CreateFromGSDataAndParse chains both steps and refreshes the gold and runes displays after a
 * grant.
 */
using System.Collections.Generic;
using GameSparks.Core;

public class RewardBundle
{
    #region public variables

    /// <summary>
    /// Replaced as a whole by each Parse call, and empty until Parse runs.
    /// </summary>
    public List<RWReward.Params> Parsed = new List<RWReward.Params>();
    public enum RewardType { Unknown, Gold, Runes, Card, Chest, XP, CardBack}
    public RewardType rewardType = RewardType.Unknown;
    public int gold;
    public int runes;
    public int xp;
    //reward types 
    public List<int> cardsIds = new List<int>();
    public List<string> virtualGoodsShortCodes = new List<string>();
    public List<CardBack.Type> cardBacks = new List<CardBack.Type>();
    public Dictionary<Card.Race, Person.RaceInfo> racesInfoAfterXpAddition = new Dictionary<Card.Race, Person.RaceInfo>();

    /// <summary>
    /// Returns a count for list types and the raw amount for currency types; a mixed or empty
    /// bundle is Unknown and yields 0.
    /// </summary>
    public int GetAmount()
    {
	    switch (rewardType)
	    {
	        case RewardType.Unknown:
	            return 0;
	        case RewardType.Gold:
	            return gold;
	        case RewardType.Runes:
	            return runes;
	        case RewardType.Card:
                return cardsIds == null ? 0 : cardsIds.Count;
	        case RewardType.Chest:
                return virtualGoodsShortCodes == null ? 0 : virtualGoodsShortCodes.Count;
	        case RewardType.XP:
	            return xp;
	        case RewardType.CardBack:
	            return cardBacks == null ? 0 : cardBacks.Count;
	    }
	    return 0;
    }

    public VirtualGood.Type GetFirstVirtualGoodType()
    {
        // Converts the first short code to a virtual good type, with chest1 as the default.
        return virtualGoodsShortCodes.Get(0)
            .Get(x => x.GetAsEnum(VirtualGood.Type.chest1));
    }
    #endregion



    public static RewardBundle CreateFromGSDataAndParse(GSData data_, bool bGiveToUser_)
    {
        // Null data returns null before any parsing or display refresh.
        if (RWUtils.IsNull(data_))
        {
            return null;
        }

        var rewards = CreateFromGSData<RewardBundle>(data_);
        rewards.Parse(bGiveToUser_);

        // The display refresh follows Parse because Parse is what adds the gold and runes to the
        // player.
        if (bGiveToUser_)
        {
            if (UserGoldAmountViewer.IsValid)
            {
                UserGoldAmountViewer.RefreshWithAnimation();
            }
            if (UserRunesAmountDisplay.IsValid)
            {
                UserRunesAmountDisplay.RefreshWithAnimation();
            }
        }

        return rewards;
    }

    public static T CreateFromGSData<T>(GSData data_) where T : RewardBundle, new()
    {
        if (RWUtils.IsNull(data_))
        {
            return null;
        }
        var rewards = new T();
        rewards.gold = data_.GetInt("gold").ToInt();
        rewards.runes = data_.GetInt("runes").ToInt();
        rewards.xp = data_.GetInt("xp").ToInt();
        rewards.cardsIds = data_.GetIntList("cards");
        rewards.virtualGoodsShortCodes = data_.GetStringList("virtualGoods");
        rewards.cardBacks = data_.GetStringList("cardBacks").Get(x => RWUtils.GetAsEnums<CardBack.Type>(x));
        rewards.racesInfoAfterXpAddition = Person.ParsePlayerRaces(data_.GetGSData("playerRacesAfterXpAddition"));

        // A single card id sent as an int instead of a list becomes a one-item list.
        if (rewards.cardsIds == null || rewards.cardsIds.Count == 0)
        {
            data_.GetInt("cards").Do(x => rewards.cardsIds = x.ToInt(string.Empty, -1).GetAsOneItemList());
        }

        // Only a missing list triggers this fallback; an empty list stays empty.
        if (rewards.virtualGoodsShortCodes == null)
        {
            rewards.virtualGoodsShortCodes = data_.GetString("virtualGoods").GetAsOneItemList();
        }

        // Card backs sent as a single string are converted, with None as the default.
        if (rewards.cardBacks == null || rewards.cardBacks.Count == 0)
        {
            data_.GetString("cardBacks").Do(x => rewards.cardBacks = x.GetAsEnum(CardBack.Type.None).GetAsOneItemList());
        }

        // An empty bundle is only logged; it is still typed and returned.
        if (rewards.IsEmpty())
        {
            RWDebug.LogError("RewardBundle is empty! data: " + data_.JSON);
        }

        rewards.InitiateType();

        return rewards;
    }

    /// <summary>
    /// if the bundle is mixed with more than one reward type sets the type to Unknown, else sets the correct type
    /// </summary>
    private void InitiateType()
    {
        var rewardTypes = new List<RewardType>();
        if (gold > 0) rewardTypes.Add(RewardType.Gold);
        if (runes > 0) rewardTypes.Add(RewardType.Runes);
        if (xp > 0) rewardTypes.Add(RewardType.XP);
        if (virtualGoodsShortCodes != null &&
            virtualGoodsShortCodes.Count > 0) rewardTypes.Add(RewardType.Chest);
        if (cardsIds != null &&
            cardsIds.Count > 0) rewardTypes.Add(RewardType.Card);
        if (cardBacks != null &&
            cardBacks.Count > 0) rewardTypes.Add(RewardType.CardBack);

        // Exactly one kind present picks that kind; gold 50 with one card gives two kinds and so
        // Unknown, and nothing at all also gives Unknown.
        rewardType = rewardTypes.Count != 1 ? RewardType.Unknown : rewardTypes[0];
    }

    public bool IsEmpty()
    {
        // Zero counts as empty for the amounts, and a null list counts the same as an empty one.
        return gold == 0 && runes == 0 && xp == 0 && 
            (cardsIds == null || cardsIds.Count == 0) && 
            (virtualGoodsShortCodes == null || virtualGoodsShortCodes.Count == 0) &&
            (cardBacks == null || cardBacks.Count == 0);
    }

    private void Parse(bool bGiveToUser_)
    {
        // Entries are built in a fixed order: gold, runes, XP, virtual goods, cards, then card
        // backs.
        var rewardParameters = new List<RWReward.Params>();
        if (gold > 0)
        {
            var goldReward = new RWReward.Params();
            goldReward.type = RWReward.Type.Gold;
            goldReward.amount = gold;
            rewardParameters.Add(goldReward);
            if (bGiveToUser_)
            {
                ZalteNiaAnalytics.ResourcesEvents.Source.RewardGold(gold);
                RWPlayer.Me.AddGold(gold, true);
            }
        }
        if (runes > 0)
        {
            var runesReward = new RWReward.Params();
            runesReward.type = RWReward.Type.Runes;
            runesReward.amount = runes;
            rewardParameters.Add(runesReward);
            if (bGiveToUser_)
            {
                ZalteNiaAnalytics.ResourcesEvents.Source.RewardRunes(runes);
                RWPlayer.Me.AddRunes(runes, true);
            }
        }
        if (xp > 0)
        {
            var xpReward = new RWReward.Params();
            xpReward.type = RWReward.Type.XP;
            xpReward.amount = xp;
            rewardParameters.Add(xpReward);
            if (bGiveToUser_)
            {
                ZalteNiaAnalytics.ResourcesEvents.Source.RewardXp(xp);
                // The player's race data is replaced with the server's post-XP snapshot instead of
                // adding XP locally, then each race's level is passed to the journey quests.
                RWPlayer.Me.PlayerRaces = racesInfoAfterXpAddition;
                foreach (var raceInfo in RWPlayer.Me.PlayerRaces.Values)
                {
                    JourneyQuest.ProcessLevel(raceInfo.race, raceInfo.level);
                }
            }
        }
        if (virtualGoodsShortCodes != null && virtualGoodsShortCodes.Count > 0)
        {
            bool bHasChest = false;
            foreach (var virtualGoodsShortCode in virtualGoodsShortCodes)
            {
                // Codes that do not map to a virtual good type are left out of the list and not
                // granted, but they still count toward the chest check below.
                var virtualGoodType = virtualGoodsShortCode.GetAsEnum(VirtualGood.Type.None);
                if (virtualGoodType != VirtualGood.Type.None)
                {
                    var virtualGoodReward = new RWReward.Params();
                    virtualGoodReward.type = RWReward.Type.Chest;
                    virtualGoodReward.amount = 1;
                    virtualGoodReward.virtualGoodType = virtualGoodType;
                    rewardParameters.Add(virtualGoodReward);
                    if (bGiveToUser_)
                    {
                        // Only chest types send the analytics event, while every mapped good is
                        // added to the player.
                        if (RWUtils.Contains(VirtualGood.ChestsTypes, virtualGoodType))
                        {
                            ZalteNiaAnalytics.ResourcesEvents.Source.RewardChest(1, virtualGoodType);
                        }
                        RWPlayer.Me.AddVirtualGood(virtualGoodType);
                    }
                }
                if (virtualGoodsShortCode.Contains("chest"))
                {
                    bHasChest = true;
                }
            }
            // The open-chest button is refreshed only when granting, and only in the main menu or
            // shop scenes.
            if (bGiveToUser_ && bHasChest)
            {
                if (SceneInfo.InMainMenu || SceneInfo.InShop)
                {
                    OpenOpenChestSceneButton.RefreshState();
                }
            }
        }
        if (cardsIds != null &&
            cardsIds.Count > 0)
        {
            foreach (int cardID in cardsIds)
            {
                var cardReward = new RWReward.CardParams();
                cardReward.type = RWReward.Type.Card;
                // Each card id becomes its own entry with amount 1, so a duplicate id yields two
                // entries and two local additions.
                cardReward.amount = 1;
                cardReward.id = cardID;
                rewardParameters.Add(cardReward);

                if (bGiveToUser_)
                {
                    // Hero cards are also added to the hero list before the card is added locally.
                    if (Card.Params.GetReferenceByID(cardID).Get(x => x.IsHero))
                    {
                        UserProfile.CurrentData.Heroes.Add(cardID);
                    }
                    ZalteNiaAnalytics.ResourcesEvents.Source.RewardCard(1, cardID);
                    UserProfile.CurrentData.AddCardIDLocally(cardID);
                }
            }
        }
        if (cardBacks != null &&
            cardBacks.Count > 0)
        {
            foreach (var cardBack in cardBacks)
            {
                var reward = new RWReward.CardBackParams();
                reward.type = RWReward.Type.CardBack;
                reward.backType = cardBack;
                reward.amount = 1;
                rewardParameters.Add(reward);
                // An owned card back is logged and not granted, yet it still appears in Parsed and
                // so is displayed.
                if (RWPlayer.Me.GetBHasCardBack(cardBack))
                {
                    RWDebug.LogError("user already have this CardBack " + cardBack);
                }
                else if (bGiveToUser_)
                {
                    ZalteNiaAnalytics.ResourcesEvents.Source.RewardCardBack(1, cardBack);
                    UserProfile.CurrentData.AddCardBackLocally(cardBack);
                }
            }
        }
        Parsed = rewardParameters;
    }
}
