using System;

namespace DeckBuilder
{
    /// <summary>
    /// The innkeeper's word that the player has the most decks allowed.
    /// </summary>
    public class Innkeeper_MaximumAmountsOfDecksMessage : InnKeeperMessageSingleton<Innkeeper_MaximumAmountsOfDecksMessage>
    {
        public static void Show(Action onHideFinish_ = null)
        {
            ShowStatic(onHideFinish_);
        }

        protected override string GetEnglishText()
        {
            return "You have reached the maximum amounts of Decks!";
        }
    }
}
