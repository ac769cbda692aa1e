using System.Collections.Generic;
using System.Text.RegularExpressions;
using GameSparks.Core;

/// <summary>
/// A milestone of the journey: a quest type (a race's level, campaign, adventure, games against
/// the AI) and the name of one of its rewards, which holds the milestone's number ("level5",
/// "stage3" ...). The list comes with the login data; the player's progress marks the quests
/// completed (reward taken) or collectable.
/// </summary>
public class JourneyQuest
{
    #region Types

    public enum Type
    {
        None,
        level_Humans,
        level_Monsters,
        level_Nature,
        level_Dwarves,
        campaign,
        adventure,
        playAgainstAI,
    }

    #endregion


    #region Static

    public static List<JourneyQuest> All = new List<JourneyQuest>();

    public static bool BAreThereQuestsToCollect
    {
        get { return All != null && All.Exists(x => x != null && x.IsCollectable); }
    }

    /// <summary>
    /// Marks the quests whose rewards were already taken. Under each quest type the server lists
    /// the taken reward names, either as a list of names or as keys with a true value.
    /// </summary>
    public static void MarkCompletedQuests(GSData status_)
    {
        if (RWUtils.IsNull(status_, "1 status_") || All == null)
        {
            return;
        }

        foreach (string typeKey_ in status_.BaseData.Keys)
        {
            Type type_ = RWUtils.GetAsEnum(typeKey_, string.Empty, Type.None);
            if (type_ == Type.None)
            {
                continue;
            }

            List<string> names_ = new List<string>();
            GSData byName_ = status_.GetGSData(typeKey_);
            if (byName_ != null)
            {
                foreach (string nameKey_ in byName_.BaseData.Keys)
                {
                    if (byName_.GetBoolean(nameKey_) != false)
                    {
                        names_.Add(nameKey_);
                    }
                }
            }
            else
            {
                List<string> list_ = status_.GetStringList(typeKey_);
                if (list_ != null)
                {
                    names_.AddRange(list_);
                }
            }

            foreach (JourneyQuest quest_ in All)
            {
                if (quest_ != null && quest_.type == type_ && names_.Contains(quest_.name))
                {
                    quest_.IsCompleted = true;
                    quest_.IsCollectable = false;
                }
            }
        }
    }

    /// <summary>
    /// A race reaching a level makes that race's level quests up to the level collectable, unless
    /// their reward was already taken.
    /// </summary>
    public static void ProcessLevel(Card.Race race_, long level_)
    {
        if (All == null)
        {
            return;
        }

        Type type_ = RWUtils.GetAsEnum("level_" + race_, string.Empty, Type.None);
        if (type_ == Type.None)
        {
            return;
        }

        foreach (JourneyQuest quest_ in All)
        {
            if (quest_ == null || quest_.type != type_ || quest_.IsCompleted)
            {
                continue;
            }
            int number_ = quest_.GetNumber();
            if (number_ > 0 && number_ <= level_)
            {
                quest_.IsCollectable = true;
            }
        }
    }

    #endregion


    #region Properties

    public Type type = Type.None;
    public string name = string.Empty;
    public JourneyRewardBundle reward;
    public bool IsCollectable;
    public bool IsCompleted;

    #endregion


    #region Methods

    /// <summary>
    /// The number in the quest's name ("level5" gives 5); -1 when it has none.
    /// </summary>
    public int GetNumber()
    {
        Match match_ = Regex.Match(name ?? string.Empty, @"\d+");
        int number_;
        return match_.Success && int.TryParse(match_.Value, out number_) ? number_ : -1;
    }

    #endregion
}
