using System;

namespace DeckBuilder
{
    /// <summary>
    /// The innkeeper's word that the deck holds the most Mythical cards allowed.
    /// </summary>
    public class Innkeeper_DeckReachedMaximumMythicals : InnKeeperMessageSingleton<Innkeeper_DeckReachedMaximumMythicals>
    {
        public static void Show(Action onHideFinish_ = null)
        {
            ShowStatic(onHideFinish_);
        }

        protected override string GetEnglishText()
        {
            return "A Deck can hold only " + Constants.DECKBUILDER.DECK_CONTENT.MAX_MYTHICALS + " Mythical cards.";
        }
    }
}
