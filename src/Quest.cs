using GameSparks.Core;

/// <summary>
/// What every server quest holds: its short code, kind and type, the race it is for, the
/// progress towards its goal and its dates. RegularQuest adds the prize.
/// </summary>
public class Quest
{
    #region Properties

    public string ShortCode = string.Empty;
    public Constants.AchievementKind Kind = Constants.AchievementKind.quest;
    public string AchievementType = string.Empty;
    /// <summary>
    /// "multiplayer" for quests won only in multiplayer games; empty for any game.
    /// </summary>
    public string MatchType = string.Empty;
    public Card.Race Race = Card.Race.None;
    public string Title = string.Empty;
    public string Description = string.Empty;
    public Constants.QuestStatus Status = Constants.QuestStatus.active;
    public int Goal;
    public int Counter;
    public long LastStartedDate;
    public long LastFinishedDate;
    public int FinishedCount;

    #endregion


    #region Methods

    /// <summary>
    /// Reads the common keys: "shortCode", "kind", "achievementType", "matchType", "race",
    /// "title", "description", "status", "goal", "counter", "lastStartedDate",
    /// "lastFinishedDate", "finishedCount".
    /// </summary>
    protected void ReadQuestData(GSData data_)
    {
        ShortCode = data_.GetString("shortCode") ?? string.Empty;
        Kind = RWUtils.GetAsEnum(data_.GetString("kind"), string.Empty, Constants.AchievementKind.quest);
        AchievementType = data_.GetString("achievementType") ?? string.Empty;
        MatchType = data_.GetString("matchType") ?? string.Empty;
        Race = RWUtils.GetAsEnum(data_.GetString("race"), string.Empty, Card.Race.None);
        Title = data_.GetString("title") ?? string.Empty;
        Description = data_.GetString("description") ?? string.Empty;
        Status = (Constants.QuestStatus)RWUtils.ToInt(data_.GetInt("status"));
        Goal = RWUtils.ToInt(data_.GetInt("goal"));
        Counter = RWUtils.ToInt(data_.GetInt("counter"));
        LastStartedDate = RWUtils.ToLong(data_.GetLong("lastStartedDate"));
        LastFinishedDate = RWUtils.ToLong(data_.GetLong("lastFinishedDate"));
        FinishedCount = RWUtils.ToInt(data_.GetInt("finishedCount"));
    }

    #endregion
}
