using System;

namespace DeckBuilder
{
    /// <summary>
    /// The innkeeper's word that the deck holds the most Unique cards allowed.
    /// </summary>
    public class Innkeeper_DeckReachedMaximumUniques : InnKeeperMessageSingleton<Innkeeper_DeckReachedMaximumUniques>
    {
        public static void Show(Action onHideFinish_ = null)
        {
            ShowStatic(onHideFinish_);
        }

        protected override string GetEnglishText()
        {
            return "A Deck can hold only " + Constants.DECKBUILDER.DECK_CONTENT.MAX_UNIQUES + " Unique cards.";
        }
    }
}
