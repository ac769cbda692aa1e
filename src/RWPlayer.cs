using System;
using System.Collections.Generic;
using GameSparks.Core;
using UnityEngine;

/// <summary>
/// The logged-in player's profile: the Person fields plus currencies, quests, onboarding,
/// campaign and adventure progress, daily reward, virtual goods and session choices. The instance
/// lives in UserProfile.CurrentData.MyPlayerParams, so a new login package brings a new player.
/// Filled from the "playerData" block of getUserData by InitiateFromPlayerData.
/// </summary>
public class RWPlayer : Person
{
    #region Static

    /// <summary>
    /// The current player, taken from the current user data package (null before any package).
    /// </summary>
    public static RWPlayer Me
    {
        get
        {
            return UserProfile.CurrentData == null ? null : UserProfile.CurrentData.MyPlayerParams;
        }
    }

    public static RWPlayer Get()
    {
        return Me;
    }

    /// <summary>
    /// Named campaign milestones, as values of the completed-stage status. Act 1 holds stages 1 to
    /// 5, so Act 2 opens once stage 5 is completed.
    /// </summary>
    public static class CampaignStatus
    {
        public const Constants.UserCampaignStatus Act1Started = Constants.UserCampaignStatus.CompletedStage1;
        public const Constants.UserCampaignStatus Act2Details = Constants.UserCampaignStatus.CompletedStage5;
    }

    /// <summary>
    /// True when the player owns at least one deck that can be played.
    /// </summary>
    public static bool GetBHasPlayableDecks()
    {
        if (UserProfile.CurrentData == null || UserProfile.CurrentData.Decks == null)
        {
            return false;
        }
        return UserProfile.CurrentData.Decks.Exists(x => x != null && x.GetIsPlayable());
    }

    #endregion


    #region Properties

    public string Email = string.Empty;

    public Constants.UserOnBoardingStatus onboardingStatus = Constants.UserOnBoardingStatus.NoData;
    public Constants.UserCampaignStatus campaignStatus = Constants.UserCampaignStatus.NoData;

    /// <summary>
    /// The last adventure stage completed on the current map; 0 is the start of the map.
    /// </summary>
    public int adventureStatus;
    public int adventureResetsAvailable;
    public List<int> AvailableAdventureRewardsByStages = new List<int>();

    public int questsGroup;
    public List<RegularQuest> RegularQuests = new List<RegularQuest>();
    public List<Achievement> Achievements = new List<Achievement>();

    public bool bCanCollectDailyRewardRewardNow;
    public int lastClaimedDailyRewardIndex = -1;

    /// <summary>
    /// Time.time of the last InitiateFromPlayerData; the server's "time left" values count down
    /// from it.
    /// </summary>
    public float lastInitiateFromPlayerDataCallTime;

    /// <summary>
    /// The amounts of each virtual good the player holds (chests on the shelf, campaign acts,
    /// adventure map upgrades ...).
    /// </summary>
    public Dictionary<VirtualGood.Type, int> VirtualGoodsAmounts = new Dictionary<VirtualGood.Type, int>();

    /// <summary>
    /// Cards earned since they were last looked at in the deck builder.
    /// </summary>
    public List<int> NewCards = new List<int>();

    /// <summary>
    /// Stored on the server and kept across sessions.
    /// </summary>
    public Constants.MatchType LastMatchType = Constants.MatchType.Unknown;
    /// <summary>
    /// Set only in this session, so it reads Unknown until a match is started.
    /// </summary>
    public Constants.MatchType LastMatchTypeForCurrentSessionOnly = Constants.MatchType.Unknown;
    public Constants.Difficulty LastDifficulty = Constants.Difficulty.Easy;
    public Card.Race LastAIRace = Card.Race.Humans;
    public string LastUsedDeckId = string.Empty;

    public Friend currentChallengingFriend;

    public int Rank;
    public int LeaderboardRank;

    private bool _bRegisteredInThisVersion;
    private double _timeLeftBeforeCanClaimDailyRewardInSeconds;
    private double _timeLeftBeforeCanResetAdventureInSeconds;
    private float _resetAdventureTimeSetTime;
    private List<UserProfile.LoginType> _alreadyConnectedTo = new List<UserProfile.LoginType>();

    /// <summary>
    /// The deck-builder onboarding ends the first onboarding.
    /// </summary>
    public bool BFinishedOnBoarding
    {
        get { return onboardingStatus >= Constants.UserOnBoardingStatus.DeckBuilder_Done; }
    }

    #endregion


    #region Player data

    /// <summary>
    /// Reads the Person fields, then the player's own: "email", "onboardingStatus",
    /// "campaignStatus", "adventureStatus", "adventureResetsAvailable",
    /// "timeLeftBeforeCanResetAdventure" (ms), "questsGroup", "regularQuests", "achievements",
    /// "canCollectDailyReward", "lastClaimedDailyRewardIndex", "timeLeftBeforeCanClaimDailyReward"
    /// (ms), "lastMatchType", "lastUsedDeck", "currentCardBack", "newCards",
    /// "registeredInThisVersion", "connectedTo", "scriptData", "rank", "leaderboardRank", "timedOffers" (ms left
    /// per offer). A key that is missing
    /// keeps the current value.
    /// </summary>
    public override void InitiateFromPlayerData(GSData playerData_)
    {
        if (RWUtils.IsNull(playerData_, "1 playerData_"))
        {
            return;
        }

        base.InitiateFromPlayerData(playerData_);

        lastInitiateFromPlayerDataCallTime = Time.time;

        // The timed offers' times left count from lastInitiateFromPlayerDataCallTime.
        if (playerData_.ContainsKey("timedOffers"))
            RWTimedOffer.Initiate(playerData_.GetGSData("timedOffers"));

        if (playerData_.ContainsKey("playerId"))
            PlayerId = playerData_.GetString("playerId");
        if (playerData_.ContainsKey("email"))
            Email = playerData_.GetString("email");

        if (playerData_.ContainsKey("onboardingStatus"))
            onboardingStatus = (Constants.UserOnBoardingStatus)RWUtils.ToInt(playerData_.GetInt("onboardingStatus"));
        if (playerData_.ContainsKey("campaignStatus"))
            campaignStatus = (Constants.UserCampaignStatus)RWUtils.ToInt(playerData_.GetInt("campaignStatus"));

        if (playerData_.ContainsKey("adventureStatus"))
            adventureStatus = RWUtils.ToInt(playerData_.GetInt("adventureStatus"));
        if (playerData_.ContainsKey("adventureResetsAvailable"))
            adventureResetsAvailable = RWUtils.ToInt(playerData_.GetInt("adventureResetsAvailable"));
        if (playerData_.ContainsKey("timeLeftBeforeCanResetAdventure"))
            ResetAdventureResetTimeLocallyToValue(RWUtils.ToLong(playerData_.GetLong("timeLeftBeforeCanResetAdventure")));

        if (playerData_.ContainsKey("questsGroup"))
            questsGroup = RWUtils.ToInt(playerData_.GetInt("questsGroup"));
        if (playerData_.ContainsKey("regularQuests"))
            RegularQuests = UserProfile.ParseQuests(playerData_.GetGSDataList("regularQuests"));
        if (playerData_.ContainsKey("achievements"))
            Achievements = UserProfile.ParseAchievements(playerData_.GetGSDataList("achievements"));

        if (playerData_.ContainsKey("canCollectDailyReward"))
            bCanCollectDailyRewardRewardNow = RWUtils.ToBool(playerData_.GetBoolean("canCollectDailyReward"));
        if (playerData_.ContainsKey("lastClaimedDailyRewardIndex"))
            lastClaimedDailyRewardIndex = RWUtils.ToInt(playerData_.GetInt("lastClaimedDailyRewardIndex"), string.Empty, -1);
        if (playerData_.ContainsKey("timeLeftBeforeCanClaimDailyReward"))
            _timeLeftBeforeCanClaimDailyRewardInSeconds = RWUtils.ToLong(playerData_.GetLong("timeLeftBeforeCanClaimDailyReward")) / 1000.0;

        if (playerData_.ContainsKey("lastMatchType"))
            LastMatchType = RWUtils.GetAsEnum(playerData_.GetString("lastMatchType"), string.Empty, Constants.MatchType.Unknown);
        if (playerData_.ContainsKey("lastUsedDeck"))
        {
            LastUsedDeckId = playerData_.GetString("lastUsedDeck");
            LastUsedDeck = LastUsedDeckId;
        }
        if (playerData_.ContainsKey("currentCardBack"))
            currentCardBack = RWUtils.GetAsEnum(playerData_.GetString("currentCardBack"), string.Empty, CardBack.Type.Default);

        if (playerData_.ContainsKey("newCards"))
            NewCards = playerData_.GetIntList("newCards") ?? new List<int>();

        if (playerData_.ContainsKey("registeredInThisVersion"))
            _bRegisteredInThisVersion = RWUtils.ToBool(playerData_.GetBoolean("registeredInThisVersion"));

        if (playerData_.ContainsKey("connectedTo"))
        {
            _alreadyConnectedTo = new List<UserProfile.LoginType>();
            List<string> connectedTo_ = playerData_.GetStringList("connectedTo");
            if (connectedTo_ != null)
            {
                foreach (string type_ in connectedTo_)
                {
                    AddAlreadyConnectedTo(RWUtils.GetAsEnum(type_, string.Empty, UserProfile.LoginType.Regular));
                }
            }
        }

        if (playerData_.ContainsKey("scriptData"))
            RWPlayerScriptDataManager.SetLocalData(playerData_.GetGSData("scriptData"));

        if (playerData_.ContainsKey("rank"))
            Rank = RWUtils.ToInt(playerData_.GetInt("rank"));
        if (playerData_.ContainsKey("leaderboardRank"))
            LeaderboardRank = RWUtils.ToInt(playerData_.GetInt("leaderboardRank"));
    }

    /// <summary>
    /// Replaces the amounts with the server's: one key per virtual good short code, the value being
    /// the amount held. Unknown short codes are skipped.
    /// </summary>
    public void ParseVirtualGoods(GSData virtualGoods_)
    {
        if (RWUtils.IsNull(virtualGoods_, "1 virtualGoods_"))
        {
            return;
        }

        Dictionary<VirtualGood.Type, int> amounts_ = new Dictionary<VirtualGood.Type, int>();
        foreach (string key_ in virtualGoods_.BaseData.Keys)
        {
            VirtualGood.Type type_ = RWUtils.GetAsEnum(key_, string.Empty, VirtualGood.Type.None);
            if (type_ == VirtualGood.Type.None)
            {
                continue;
            }
            amounts_[type_] = RWUtils.ToInt(virtualGoods_.GetInt(key_));
        }
        VirtualGoodsAmounts = amounts_;
    }

    #endregion


    #region Currencies and goods

    /// <summary>
    /// Adds gold locally (the server has already granted it). With bAnimate_ the counters roll to
    /// the new value, otherwise they jump.
    /// </summary>
    public void AddGold(long amount_, bool bAnimate_ = false)
    {
        Gold += amount_;
        TotalGoldEarned += Math.Max(0, amount_);

        if (bAnimate_)
            DeckBuilder.DeckBuilderGoldAmountDisplay.RefreshWithAnimation();
        else
            DeckBuilder.DeckBuilderGoldAmountDisplay.Refresh();
    }

    /// <summary>
    /// Adds runes locally (the server has already granted them). With bAnimate_ the counter rolls
    /// to the new value, otherwise it jumps.
    /// </summary>
    public void AddRunes(long amount_, bool bAnimate_ = false)
    {
        Runes += amount_;
        TotalRunesEarned += Math.Max(0, amount_);

        if (bAnimate_)
            UserRunesAmountDisplay.RefreshWithAnimation();
        else
            UserRunesAmountDisplay.Refresh();
    }

    public void AddVirtualGood(VirtualGood.Type type_, int amount_ = 1)
    {
        int current_;
        VirtualGoodsAmounts.TryGetValue(type_, out current_);
        VirtualGoodsAmounts[type_] = current_ + amount_;
    }

    public bool GetBHasVirtualGood(VirtualGood.Type type_)
    {
        int amount_;
        return VirtualGoodsAmounts.TryGetValue(type_, out amount_) && amount_ > 0;
    }

    /// <summary>
    /// True when the good is known and its gold price (with the player's discount) is affordable.
    /// </summary>
    public bool CanBuy(VirtualGood.Type type_)
    {
        VirtualGood virtualGood_;
        if (VirtualGood.All == null || !VirtualGood.All.TryGetValue(type_, out virtualGood_) || virtualGood_ == null)
        {
            return false;
        }
        return Gold >= virtualGood_.GetGoldPrice();
    }

    public bool HasDiscount(VirtualGood.Type type_)
    {
        return UserProfile.CurrentData != null && UserProfile.CurrentData.AvailableDiscounts.Contains(type_);
    }

    public void RemoveDiscount(VirtualGood.Type type_)
    {
        if (UserProfile.CurrentData != null)
        {
            UserProfile.CurrentData.AvailableDiscounts.Remove(type_);
        }
    }

    public bool GetBHasCardBack(CardBack.Type type_)
    {
        return UserProfile.CurrentData != null && UserProfile.CurrentData.CardBacks.Contains(type_);
    }

    #endregion


    #region Unlocks

    /// <summary>
    /// The highest level over all races.
    /// </summary>
    long GetHighestLevel()
    {
        long level_ = 0;
        RWUtils.ForEachValue(PlayerRaces, x_ => level_ = Math.Max(level_, x_.level));
        return level_;
    }

    long GetLevel(Card.Race race_)
    {
        RaceInfo info_;
        if (PlayerRaces != null && PlayerRaces.TryGetValue(race_, out info_) && info_ != null)
        {
            return info_.level;
        }
        return 0;
    }

    public bool GetBCanPlayMultiplayer_UnRanked()
    {
        return GetHighestLevel() >= RWServerGlobalParams.MINIMUM_LEVEL_FOR_MULTIPLAYER_UNRANKED;
    }

    public bool GetBCanPlayMultiplayer_Ranked()
    {
        return GetHighestLevel() >= RWServerGlobalParams.MINIMUM_LEVEL_FOR_MULTIPLAYER_RANKED;
    }

    public bool GetBCanPlayAdventure()
    {
        return GetHighestLevel() >= RWServerGlobalParams.MINIMUM_LEVEL_FOR_ADVENTURE;
    }

    /// <summary>
    /// Monsters open once the Humans reach the server's level.
    /// </summary>
    public bool GetBCanChooseRace_Monsters()
    {
        return GetLevel(Card.Race.Humans) >= RWServerGlobalParams.MINIMUM_HUMANS_LEVEL_FOR_MONSTERS;
    }

    /// <summary>
    /// Nature opens once the Monsters reach the server's level.
    /// </summary>
    public bool GetBCanChooseRace_Nature()
    {
        return GetLevel(Card.Race.Monsters) >= RWServerGlobalParams.MINIMUM_MONSTERS_LEVEL_FOR_NATURE;
    }

    public bool GetBRegisteredInThisVersion()
    {
        return _bRegisteredInThisVersion;
    }

    public void AddAlreadyConnectedTo(UserProfile.LoginType type_)
    {
        if (!_alreadyConnectedTo.Contains(type_))
        {
            _alreadyConnectedTo.Add(type_);
        }
    }

    #endregion


    #region Adventure

    /// <summary>
    /// The map tier is the highest adventure upgrade held: none gives TypeA, adventure_type_b gives
    /// TypeB and so on up to adventure_type_e.
    /// </summary>
    public Adventure.AdventureMap.Type GetAdventureType()
    {
        if (GetBHasVirtualGood(VirtualGood.Type.adventure_type_e)) return Adventure.AdventureMap.Type.TypeE;
        if (GetBHasVirtualGood(VirtualGood.Type.adventure_type_d)) return Adventure.AdventureMap.Type.TypeD;
        if (GetBHasVirtualGood(VirtualGood.Type.adventure_type_c)) return Adventure.AdventureMap.Type.TypeC;
        if (GetBHasVirtualGood(VirtualGood.Type.adventure_type_b)) return Adventure.AdventureMap.Type.TypeB;
        return Adventure.AdventureMap.Type.TypeA;
    }

    /// <summary>
    /// Restarts the local countdown to the next adventure reset from a server value in ms.
    /// </summary>
    public void ResetAdventureResetTimeLocallyToValue(long timeLeftInMilliseconds_)
    {
        _timeLeftBeforeCanResetAdventureInSeconds = timeLeftInMilliseconds_ / 1000.0;
        _resetAdventureTimeSetTime = Time.time;
    }

    /// <summary>
    /// Seconds left before the next adventure reset; 0 or less means a reset is available.
    /// </summary>
    public double GetTimeLeftBeforeCanResetAdventureInSecondsLocal()
    {
        return _timeLeftBeforeCanResetAdventureInSeconds - (Time.time - _resetAdventureTimeSetTime);
    }

    #endregion


    #region Daily reward

    /// <summary>
    /// Seconds left before the next daily reward, counted down from the last player data load.
    /// </summary>
    public double GetTimeLeftBeforeCanClaimDailyRewardInSecondsLocal()
    {
        return _timeLeftBeforeCanClaimDailyRewardInSeconds - (Time.time - lastInitiateFromPlayerDataCallTime);
    }

    #endregion


    #region Matches

    /// <summary>
    /// A ranked match (the ranked bot passes for one) is a placement match while fewer than ten
    /// placement results are recorded.
    /// </summary>
    public void SetAsPlacementMatchIfNeeded()
    {
        bool bRanked_ = LastMatchType == Constants.MatchType.Ranked || LastMatchType == Constants.MatchType.RankedBot;
        BInPlacementMatche = bRanked_ && !BFinishedPlacementMatches;
    }

    public void SetChallengingFriend(Friend friend_)
    {
        currentChallengingFriend = friend_;
    }

    public void ClearChallengingFriend()
    {
        currentChallengingFriend = null;
    }

    #endregion
}
