using GameSparks.Core;

/// <summary>
/// The match record the server returns from startMatch (and in a challenge's scriptData): the
/// match id, its type and the two players with their decks. In a match against the AI, Player1
/// is the human and Player2 the AI with the server's deck.
/// </summary>
public class RWMatch
{
    #region Properties

    public string MatchId = string.Empty;
    public Constants.MatchType MatchType = Constants.MatchType.None;
    public GamePlayer Player1 = new GamePlayer();
    public GamePlayer Player2 = new GamePlayer();

    /// <summary>
    /// The data the record was read from, passed on as is (to spectators).
    /// </summary>
    public GSData SourceGSData;

    #endregion


    #region Methods

    public RWMatch() { }

    /// <summary>
    /// Reads "matchId", "matchType" (a Constants.MatchType name), "player1" and "player2".
    /// </summary>
    public RWMatch(GSData data_)
    {
        SourceGSData = data_;

        if (RWUtils.IsNull(data_, "1 data_"))
        {
            return;
        }

        MatchId = data_.GetString("matchId") ?? string.Empty;
        MatchType = RWUtils.GetAsEnum(data_.GetString("matchType"), string.Empty, Constants.MatchType.None);
        Player1 = new GamePlayer(data_.GetGSData("player1"));
        Player2 = new GamePlayer(data_.GetGSData("player2"));
    }

    #endregion
}
