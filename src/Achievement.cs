/// <summary>
/// An achievement (or one-time quest) of the player with the prize it pays; also used to show a
/// single reward in the rewards panel.
/// </summary>
public class Achievement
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

    #endregion


    #region Properties

    /// <summary>
    /// The fields are public and writable. They start as empty strings, zero or the enum defaults
    /// shown, so any field a constructor leaves unset keeps these values.
    /// </summary>
    public string shortCode = string.Empty;
    public int goal;
    public PrizeType prizeType = PrizeType.Gold;
    public int prize;
    public string prizeDescription = string.Empty;
    public string achievementType = string.Empty;
    public Card.Race race = Card.Race.None;
    public string message = string.Empty;
    public Constants.AchievementKind kind = Constants.AchievementKind.achievement;
    public string title = string.Empty;
    public string description = string.Empty;
    public string playerId = string.Empty;
    public string userName = string.Empty;
    public Constants.AchievementStatus status = Constants.AchievementStatus.active;
    public int counter;
    public long lastStartedDate;
    public long lastFinishedDate;
    public int finishedCount;

    #endregion


    #region Methods

    /// <summary>
    /// A reward to show: its prize, amount and texts.
    /// </summary>
    public Achievement(PrizeType prizeType_, int prize_, string prizeDescription_, string title_, string description_)
    {
        // Only the five display values are set. The server fields keep their initial values: empty
        // texts, kind achievement, status active, race None and zero numbers.
        prizeType = prizeType_;
        prize = prize_;
        // A null text becomes an empty string, so these fields are not null right after
        // construction.
        prizeDescription = prizeDescription_ ?? string.Empty;
        title = title_ ?? string.Empty;
        description = description_ ?? string.Empty;
    }

    /// <summary>
    /// An achievement as the server describes it (UserProfile.ParseAchievements).
    /// </summary>
    public Achievement(
        string shortCode_,
        int? goal_,
        PrizeType prizeType_,
        int? prize_,
        string prizeDescription_,
        string achievementType_,
        Card.Race race_,
        string message_,
        Constants.AchievementKind kind_,
        string title_,
        string description_,
        string playerId_,
        string userName_,
        Constants.AchievementStatus status_,
        int? counter_,
        long? lastStartedDate_,
        long? lastFinishedDate_,
        int? finishedCount_)
    {
        // Every argument the server may omit falls back to an empty string or zero. For example, a
        // missing goal_ and counter_ give goal 0 and counter 0.
        shortCode = shortCode_ ?? string.Empty;
        goal = goal_ ?? 0;
        // Enum arguments are stored as given, with no fallback.
        prizeType = prizeType_;
        prize = prize_ ?? 0;
        prizeDescription = prizeDescription_ ?? string.Empty;
        achievementType = achievementType_ ?? string.Empty;
        race = race_;
        message = message_ ?? string.Empty;
        kind = kind_;
        title = title_ ?? string.Empty;
        description = description_ ?? string.Empty;
        playerId = playerId_ ?? string.Empty;
        userName = userName_ ?? string.Empty;
        status = status_;
        counter = counter_ ?? 0;
        // A missing date becomes 0, the same value the field has before any assignment.
        lastStartedDate = lastStartedDate_ ?? 0;
        lastFinishedDate = lastFinishedDate_ ?? 0;
        finishedCount = finishedCount_ ?? 0;
    }

    #endregion
}
