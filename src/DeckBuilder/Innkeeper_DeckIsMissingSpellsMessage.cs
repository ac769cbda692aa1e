using System;

namespace DeckBuilder
{
    /// <summary>
    /// The innkeeper's reminder that the deck has no spells yet.
    /// </summary>
    public class Innkeeper_DeckIsMissingSpellsMessage : InnKeeperMessageSingleton<Innkeeper_DeckIsMissingSpellsMessage>
    {
        public static void Show(Action onHideFinish_ = null)
        {
            ShowStatic(onHideFinish_);
        }

        protected override string GetEnglishText()
        {
            return "Don't forget to add Spells into your Deck.";
        }
    }
}
