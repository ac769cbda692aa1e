using GameSparks.Core;

/// <summary>
/// One side of a match as the server describes it: the Person fields (id, names, card back,
/// rating ...) plus the deck brought to the match.
/// </summary>
public class GamePlayer : Person
{
    #region Properties

    public Deck Deck;

    #endregion


    #region Methods

    public GamePlayer() { }

    /// <summary>
    /// Reads a player block of the match record: "playerId", "userName", "displayName",
    /// "currentCardBack", "rating", "playerRaces" and the "deck" block (the deck keys
    /// of the Deck constructor). A missing key keeps the default value.
    /// </summary>
    public GamePlayer(GSData data_)
    {
        if (RWUtils.IsNull(data_, "1 data_"))
        {
            return;
        }

        PlayerId = data_.GetString("playerId") ?? string.Empty;
        UserName = data_.GetString("userName") ?? string.Empty;
        DisplayName = data_.GetString("displayName") ?? string.Empty;
        if (data_.ContainsKey("currentCardBack"))
            currentCardBack = RWUtils.GetAsEnum(data_.GetString("currentCardBack"), string.Empty, CardBack.Type.Default);
        if (data_.ContainsKey("rating"))
            Rating = RWUtils.ToLong(data_.GetLong("rating"), string.Empty, 1000L);
        if (data_.ContainsKey("playerRaces"))
            PlayerRaces = ParsePlayerRaces(data_.GetGSData("playerRaces"));

        GSData deckData_ = data_.GetGSData("deck");
        if (deckData_ != null)
            Deck = new Deck(deckData_);
    }

    #endregion
}
