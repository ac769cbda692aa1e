using System.Collections.Generic;
using GameSparks.Core;

/// <summary>
/// A player's deck: its race, hero and the ids of its unit and spell cards (one entry per copy;
/// the hero is kept apart in HeroID). The limits of a playable deck come from
/// Constants.DECKBUILDER.DECK_CONTENT, which the server sets with the user data.
/// </summary>
public class Deck
{
    #region Properties

    /// <summary>
    /// The deck chosen for the next match.
    /// </summary>
    public static Deck Current;

    public string ID = string.Empty;
    public string Name = string.Empty;
    public Card.Race Race = Card.Race.None;
    public int HeroID;
    public List<int> CardsIDs = new List<int>();

    #endregion


    #region Methods

    public Deck() { }

    /// <summary>
    /// Reads the keys that the server uses for decks: "deckId", "deckName", "raceCode", "heroId"
    /// and "cards".
    /// </summary>
    public Deck(GSData data_)
    {
        if (RWUtils.IsNull(data_, "1 data_"))
        {
            return;
        }

        ID = data_.GetString("deckId") ?? string.Empty;
        Name = data_.GetString("deckName") ?? string.Empty;
        Race = (Card.Race)RWUtils.ToInt(data_.GetInt("raceCode"), string.Empty, (int)Card.Race.None);
        HeroID = RWUtils.ToInt(data_.GetInt("heroId"));
        CardsIDs = data_.GetIntList("cards") ?? new List<int>();
    }

    /// <summary>
    /// Looks the id up among the current player's decks; null when none has it.
    /// </summary>
    public static Deck GetDeckById(string id_)
    {
        if (string.IsNullOrEmpty(id_) || UserProfile.CurrentData == null || UserProfile.CurrentData.Decks == null)
        {
            return null;
        }
        return UserProfile.CurrentData.Decks.Find(x => x != null && x.ID == id_);
    }

    public bool GetIsPlayable()
    {
        return GetIsCardsListValidForPlayableDeck(CardsIDs);
    }

    /// <summary>
    /// A list is playable when its units and spells are within their minimums and maximums and its
    /// mythicals and uniques within their maximums. Ids with no card data are not counted.
    /// </summary>
    public static bool GetIsCardsListValidForPlayableDeck(List<int> cardsIds_)
    {
        if (cardsIds_ == null)
        {
            return false;
        }

        int units_ = CountCards(cardsIds_, x => x.IsUnit);
        int spells_ = CountCards(cardsIds_, x => x.IsSpell);
        int mythicals_ = CountCards(cardsIds_, x => !x.IsHero && x.rarity == Card.Rarity.Mythical);
        int uniques_ = CountCards(cardsIds_, x => !x.IsHero && x.rarity == Card.Rarity.Unique);

        return units_ >= Constants.DECKBUILDER.DECK_CONTENT.MIN_UNITS
            && units_ <= Constants.DECKBUILDER.DECK_CONTENT.MAX_UNITS
            && spells_ >= Constants.DECKBUILDER.DECK_CONTENT.MIN_SPELLS
            && spells_ <= Constants.DECKBUILDER.DECK_CONTENT.MAX_SPELLS
            && mythicals_ <= Constants.DECKBUILDER.DECK_CONTENT.MAX_MYTHICALS
            && uniques_ <= Constants.DECKBUILDER.DECK_CONTENT.MAX_UNIQUES;
    }

    public static bool GetIsCardsListHaveEnoughUnitsForPlayableDeck(List<int> cardsIds_)
    {
        return cardsIds_ != null && CountCards(cardsIds_, x => x.IsUnit) >= Constants.DECKBUILDER.DECK_CONTENT.MIN_UNITS;
    }

    public static bool GetIsCardsListHaveEnoughSpellsForPlayableDeck(List<int> cardsIds_)
    {
        return cardsIds_ != null && CountCards(cardsIds_, x => x.IsSpell) >= Constants.DECKBUILDER.DECK_CONTENT.MIN_SPELLS;
    }

    static int CountCards(List<int> cardsIds_, System.Predicate<Card.Params> condition_)
    {
        int count_ = 0;
        foreach (int id_ in cardsIds_)
        {
            Card.Params params_ = Card.Params.GetReferenceByID(id_);
            if (params_ != null && condition_(params_))
            {
                count_++;
            }
        }
        return count_;
    }

    #endregion
}
