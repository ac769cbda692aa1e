using GameSparks.Core;

/// <summary>
/// Onboarding settings from the login data ("onboardingData"): the deck the AI plays in the
/// player's first single player game ("firstSinglePlayerAIDeck", with the deck keys of Deck).
/// </summary>
public static class OnBoardingData
{
    static GSData _firstSinglePlayerAIDeck;

    public static void Parse(GSData data_)
    {
        if (RWUtils.IsNull(data_, "1 data_"))
        {
            return;
        }
        _firstSinglePlayerAIDeck = data_.GetGSData("firstSinglePlayerAIDeck");
    }

    /// <summary>
    /// A new copy of the deck each time, so the match may shuffle it; null (logged) when the login
    /// data had none.
    /// </summary>
    public static Deck GetDeckForFirstSinglePlayer_AI()
    {
        if (RWUtils.IsNull(_firstSinglePlayerAIDeck, "2 firstSinglePlayerAIDeck"))
        {
            return null;
        }
        return new Deck(_firstSinglePlayerAIDeck);
    }
}
