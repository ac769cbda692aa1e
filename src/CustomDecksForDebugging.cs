using System.Collections.Generic;

/// <summary>
/// The numbered decks of the debugging match settings ("Custom:N"): the N-th deck (from 1) of the
/// account logged in for debugging, as a card list that starts with its hero.
/// </summary>
public static class CustomDecksForDebugging
{
    public static List<int> GetDeckByNumber(int number_)
    {
        List<Deck> decks_ = UserProfile.CurrentData == null ? null : UserProfile.CurrentData.Decks;
        if (decks_ == null || number_ < 1 || number_ > decks_.Count || decks_[number_ - 1] == null)
        {
            RWDebug.LogError("CustomDecksForDebugging.GetDeckByNumber: no deck number " + number_);
            return new List<int>();
        }

        Deck deck_ = decks_[number_ - 1];
        List<int> cardsIds_ = new List<int>();
        cardsIds_.Add(deck_.HeroID);
        cardsIds_.AddRange(deck_.CardsIDs);
        return cardsIds_;
    }
}
