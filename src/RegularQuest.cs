using System.Collections.Generic;
using GameSparks.Core;

/// <summary>
/// A quest of the player's quest list (or of the login quests): the Quest progress plus the
/// prize it pays. The server sends a quest again in "updatedQuests" whenever its progress changes.
/// </summary>
public class RegularQuest : Quest
{
    #region Types

    public enum PrizeType
    {
        Gold,
        Runes,
        Chest,
        Card,
        XP,
    }

    /// <summary>
    /// How big a chest prize is: Low is the first chest, Epic the fourth.
    /// </summary>
    public enum PrizeWorth
    {
        Low,
        Medium,
        High,
        Epic,
    }

    /// <summary>
    /// A quest's texts in the current language.
    /// </summary>
    public class LanguageTexts
    {
        public string title;
        public string description;
        public string prizeDescription;
    }

    #endregion


    #region Static

    /// <summary>
    /// The texts of each quest in the current language, by short code.
    /// </summary>
    public static Dictionary<string, LanguageTexts> Texts = new Dictionary<string, LanguageTexts>();

    /// <summary>
    /// Most recently started first.
    /// </summary>
    public static int CompareQuestByLastStartedDate(RegularQuest a_, RegularQuest b_)
    {
        if (a_ == null && b_ == null) return 0;
        if (a_ == null) return 1;
        if (b_ == null) return -1;
        return b_.LastStartedDate.CompareTo(a_.LastStartedDate);
    }

    #endregion


    #region Properties

    public PrizeType MyPrizeType = PrizeType.Gold;
    public PrizeWorth MyPrizeWorth = PrizeWorth.Low;
    public int PrizeAmount;
    public string PrizeDescription = string.Empty;
    public bool ShowInAlwaysAvailable;
    public bool OnlyShowReward;
    public bool Disabled;

    #endregion


    #region Methods

    public RegularQuest() { }

    /// <summary>
    /// Reads the Quest keys plus "prizeType", "prizeWorth", "prize", "prizeDescription",
    /// "showInAlwaysAvailable", "onlyShowReward" and "disabled". The quest's texts are kept in
    /// Texts under its short code.
    /// </summary>
    public RegularQuest(GSData data_)
    {
        if (RWUtils.IsNull(data_, "1 data_"))
        {
            return;
        }

        ReadQuestData(data_);
        MyPrizeType = RWUtils.GetAsEnum(data_.GetString("prizeType"), string.Empty, PrizeType.Gold);
        MyPrizeWorth = RWUtils.GetAsEnum(data_.GetString("prizeWorth"), string.Empty, PrizeWorth.Low);
        PrizeAmount = RWUtils.ToInt(data_.GetInt("prize"));
        PrizeDescription = data_.GetString("prizeDescription") ?? string.Empty;
        ShowInAlwaysAvailable = RWUtils.ToBool(data_.GetBoolean("showInAlwaysAvailable"));
        OnlyShowReward = RWUtils.ToBool(data_.GetBoolean("onlyShowReward"));
        Disabled = RWUtils.ToBool(data_.GetBoolean("disabled"));

        StoreTexts();
    }

    public RegularQuest(
        string shortCode_,
        int goal_,
        string achievementType_,
        Card.Race race_,
        Constants.AchievementKind kind_,
        string title_,
        string description_,
        Constants.QuestStatus status_,
        int counter_,
        long? lastStartedDate_,
        long? lastFinishedDate_,
        int? finishedCount_,
        PrizeType prizeType_,
        PrizeWorth prizeWorth_,
        int prizeAmount_,
        string prizeDescription_,
        bool? showInAlwaysAvailable_,
        bool? onlyShowReward_,
        bool? disabled_)
    {
        ShortCode = shortCode_ ?? string.Empty;
        Goal = goal_;
        AchievementType = achievementType_ ?? string.Empty;
        Race = race_;
        Kind = kind_;
        Title = title_ ?? string.Empty;
        Description = description_ ?? string.Empty;
        Status = status_;
        Counter = counter_;
        LastStartedDate = lastStartedDate_ ?? 0;
        LastFinishedDate = lastFinishedDate_ ?? 0;
        FinishedCount = finishedCount_ ?? 0;
        MyPrizeType = prizeType_;
        MyPrizeWorth = prizeWorth_;
        PrizeAmount = prizeAmount_;
        PrizeDescription = prizeDescription_ ?? string.Empty;
        ShowInAlwaysAvailable = showInAlwaysAvailable_ ?? false;
        OnlyShowReward = onlyShowReward_ ?? false;
        Disabled = disabled_ ?? false;

        StoreTexts();
    }

    void StoreTexts()
    {
        if (string.IsNullOrEmpty(ShortCode))
        {
            return;
        }
        Texts[ShortCode] = new LanguageTexts
        {
            title = Title,
            description = Description,
            prizeDescription = PrizeDescription,
        };
    }

    public RegularQuest GetClone()
    {
        return (RegularQuest)MemberwiseClone();
    }

    /// <summary>
    /// A quest shows only while the player can play for it: a multiplayer quest needs multiplayer
    /// to be open, and a quest for a race needs that race to be open.
    /// </summary>
    public bool GetBShouldPassExtraFilter()
    {
        RWPlayer me_ = RWPlayer.Me;
        if (me_ == null)
        {
            return true;
        }
        if (MatchType == "multiplayer" && !me_.GetBCanPlayMultiplayer_UnRanked())
        {
            return false;
        }
        switch (Race)
        {
            case Card.Race.Monsters:
                return me_.GetBCanChooseRace_Monsters();
            case Card.Race.Nature:
                return me_.GetBCanChooseRace_Nature();
        }
        return true;
    }

    /// <summary>
    /// Adds a completed quest's prize to the local player (the server has granted it already).
    /// A chest prize adds the chest of the quest's worth.
    /// </summary>
    public void GivePrizeToUserLocally()
    {
        if (Status != Constants.QuestStatus.inactive || RWPlayer.Me == null)
        {
            return;
        }

        switch (MyPrizeType)
        {
            case PrizeType.Gold:
                RWPlayer.Me.AddGold(PrizeAmount, true);
                break;
            case PrizeType.Runes:
                RWPlayer.Me.AddRunes(PrizeAmount, true);
                break;
            case PrizeType.Chest:
                RWPlayer.Me.AddVirtualGood(VirtualGood.Type.chest1 + (int)MyPrizeWorth, 1);
                break;
            case PrizeType.Card:
                if (UserProfile.CurrentData != null && PrizeAmount > 0)
                    UserProfile.CurrentData.AddCardIDLocally(PrizeAmount);
                break;
        }
    }

    #endregion
}
