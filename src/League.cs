using System.Collections.Generic;

/// <summary>
/// A ranked league: its name and the rating from which it starts, as the login data lists them
/// (UserProfile.CurrentData.Leagues, sorted by rating).
/// </summary>
public class League
{
    #region Types

    /// <summary>
    /// UnRanked is the state before the placement matches are finished; it has no rating.
    /// </summary>
    public enum Name
    {
        UnRanked,
        Bronze,
        Silver,
        Gold,
        Master,
        Diamond,
        Archon,
    }

    #endregion


    #region Properties

    public Name name = Name.Bronze;

    /// <summary>
    /// The lowest rating of the league.
    /// </summary>
    public long rating;

    #endregion


    #region Methods

    /// <summary>
    /// The highest league whose starting rating the given rating reaches. A rating below every
    /// league gets the lowest one; with no leagues loaded the result is null.
    /// </summary>
    public static League GetLeagueByRating(long rating_)
    {
        List<League> leagues_ = UserProfile.CurrentData == null ? null : UserProfile.CurrentData.Leagues;
        if (leagues_ == null || leagues_.Count == 0)
        {
            return null;
        }

        League result_ = null;
        League lowest_ = null;
        foreach (League league_ in leagues_)
        {
            if (league_ == null)
            {
                continue;
            }
            if (lowest_ == null || league_.rating < lowest_.rating)
            {
                lowest_ = league_;
            }
            if (league_.rating <= rating_ && (result_ == null || league_.rating > result_.rating))
            {
                result_ = league_;
            }
        }
        return result_ ?? lowest_;
    }

    /// <summary>
    /// Orders leagues by their starting rating, lowest first.
    /// </summary>
    public static int CompareLeagueByMaxRank(League a_, League b_)
    {
        if (a_ == null && b_ == null) return 0;
        if (a_ == null) return -1;
        if (b_ == null) return 1;
        return a_.rating.CompareTo(b_.rating);
    }

    #endregion
}
