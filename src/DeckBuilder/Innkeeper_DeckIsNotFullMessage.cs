using System;

namespace DeckBuilder
{
    /// <summary>
    /// The innkeeper's warning that the deck is not full yet.
    /// </summary>
    public class Innkeeper_DeckIsNotFullMessage : InnKeeperMessageSingleton<Innkeeper_DeckIsNotFullMessage>
    {
        public static void Show(Action onHideFinish_ = null)
        {
            ShowStatic(onHideFinish_);
        }

        protected override string GetEnglishText()
        {
            return "Uh, Where are you going?\nYou have to finish building your <color=green> Deck </color> first!";
        }
    }
}
