using System.Collections.Generic;
using GameSparks.Core;

/// <summary>
/// A reward the server granted outside a match and that the player has not been shown yet, sent
/// with the user data ("rewardsDetails"): the end of season reward of a league, or a generic one
/// (daily rewards). The main menu shows each and then drops it.
/// </summary>
public class GetDataRewardDetails
{
    #region Types

    public enum Type
    {
        Generic,
        Leagues,
    }

    #endregion


    #region Static

    static List<GetDataRewardDetails> _all = new List<GetDataRewardDetails>();

    /// <summary>
    /// Replaces the pending rewards with the server's list. Each entry holds "type", "name" and
    /// its "rewardBundle"; the goods were already granted by the server, so the bundle is only
    /// parsed for showing.
    /// </summary>
    public static void ParseList(List<GSData> list_)
    {
        _all = new List<GetDataRewardDetails>();
        if (list_ == null)
        {
            return;
        }

        foreach (GSData data_ in list_)
        {
            if (RWUtils.IsNull(data_, "1"))
            {
                continue;
            }

            GetDataRewardDetails details_ = new GetDataRewardDetails();
            details_.type = RWUtils.GetAsEnum(data_.GetString("type"), string.Empty, Type.Generic);
            details_.name = data_.GetString("name") ?? string.Empty;
            details_.rewardBundle = RewardBundle.CreateFromGSDataAndParse(data_.GetGSData("rewardBundle"), false);
            _all.Add(details_);
        }
    }

    /// <summary>
    /// The first pending reward of the type, or null.
    /// </summary>
    public static GetDataRewardDetails GetByType(Type type_)
    {
        return _all.Find(x => x.type == type_);
    }

    /// <summary>
    /// Drops the first pending reward of the type (once it has been shown).
    /// </summary>
    public static void CleanOne(Type type_)
    {
        int index_ = _all.FindIndex(x => x.type == type_);
        if (index_ >= 0)
        {
            _all.RemoveAt(index_);
        }
    }

    #endregion


    #region Properties

    public Type type = Type.Generic;
    /// <summary>
    /// For a league reward, the league's name.
    /// </summary>
    public string name = string.Empty;
    public RewardBundle rewardBundle;

    #endregion
}
