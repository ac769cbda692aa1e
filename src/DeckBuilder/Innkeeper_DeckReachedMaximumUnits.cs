using System;

namespace DeckBuilder
{
    /// <summary>
    /// The innkeeper's word that the deck holds the most units allowed.
    /// </summary>
    public class Innkeeper_DeckReachedMaximumUnits : InnKeeperMessageSingleton<Innkeeper_DeckReachedMaximumUnits>
    {
        public static void Show(Action onHideFinish_ = null)
        {
            ShowStatic(onHideFinish_);
        }

        protected override string GetEnglishText()
        {
            return "A Deck can hold only " + Constants.DECKBUILDER.DECK_CONTENT.MAX_UNITS + " Units.";
        }
    }
}
