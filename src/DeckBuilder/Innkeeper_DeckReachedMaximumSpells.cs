using System;

namespace DeckBuilder
{
    /// <summary>
    /// The innkeeper's word that the deck holds the most spells allowed.
    /// </summary>
    public class Innkeeper_DeckReachedMaximumSpells : InnKeeperMessageSingleton<Innkeeper_DeckReachedMaximumSpells>
    {
        public static void Show(Action onHideFinish_ = null)
        {
            ShowStatic(onHideFinish_);
        }

        protected override string GetEnglishText()
        {
            return "A Deck can hold only " + Constants.DECKBUILDER.DECK_CONTENT.MAX_SPELLS + " Spells.";
        }
    }
}
