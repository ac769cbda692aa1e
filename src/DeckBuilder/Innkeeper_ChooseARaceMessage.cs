using System;

namespace DeckBuilder
{
    /// <summary>
    /// The innkeeper's word once a race (and hero) is chosen for a new deck.
    /// </summary>
    public class Innkeeper_ChooseARaceMessage : InnKeeperMessageSingleton<Innkeeper_ChooseARaceMessage>
    {
        public static void Show(Action onHideFinish_ = null)
        {
            ShowStatic(onHideFinish_);
        }

        protected override string GetEnglishText()
        {
            return "Good Choice! Now you can choose cards to assemble your <color=green>Deck.</color>";
        }
    }
}
