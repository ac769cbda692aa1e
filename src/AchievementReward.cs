using System.Collections.Generic;

/// <summary>
/// What an achievement pays, from the login data's "achievementsRewards": gold (currency1),
/// runes (currency2) and a virtual good.
/// </summary>
public class AchievementReward
{
    #region Static

    public static List<AchievementReward> All = new List<AchievementReward>();

    public static void SetList(List<AchievementReward> list_)
    {
        All = list_ ?? new List<AchievementReward>();
    }

    #endregion


    #region Properties

    public string shortCode = string.Empty;
    public int currency1;
    public int currency2;
    public string virtualGood = string.Empty;

    #endregion
}
