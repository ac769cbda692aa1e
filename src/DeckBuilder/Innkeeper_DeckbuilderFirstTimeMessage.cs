using System;

namespace DeckBuilder
{
    /// <summary>
    /// The innkeeper's welcome on the first visit to the deck builder.
    /// </summary>
    public class Innkeeper_DeckbuilderFirstTimeMessage : InnKeeperMessageSingleton<Innkeeper_DeckbuilderFirstTimeMessage>
    {
        public static void Show(Action onHideFinish_ = null)
        {
            ShowStatic(onHideFinish_);
        }

        protected override string GetEnglishText()
        {
            return "Here you can make your very own <color=green>Deck!</color> Go ahead, try it.";
        }
    }
}
