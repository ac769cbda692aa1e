namespace DeckBuilder
{
    /// <summary>
    /// A card of the deck builder. The data cards (one per card of the collection, made by
    /// DeckBuilderCard.CreateNotMB) hold what the player chose; the scene cards (DeckBuilderCard and
    /// its ChosenCard rows) show a page or a deck row of them.
    /// </summary>
    public interface IDeckBuilderCard
    {
        int ID { get; }
        string Name { get; }
        int PowerPoints { get; }
        Card.Race MyRace { get; }
        Card.Rarity MyRarity { get; }
        Card.Affiliation MyAffiliation { get; }
        Card.Params DefaultParams { get; }

        /// <summary>
        /// The copies of this card put in the deck being built.
        /// </summary>
        int ChosenCounter { get; set; }

        /// <summary>
        /// The card back shown by a card of the card backs page.
        /// </summary>
        CardBack.Type MyCardBackType { get; set; }

        CardsSection CurrentSection { get; set; }

        bool IsMB { get; }
        DeckBuilderCard MeAsMB { get; }

        /// <summary>
        /// Higher positions come first in the available cards pages.
        /// </summary>
        int GetSortPosition();
    }
}
