using System;

namespace DeckBuilder
{
    /// <summary>
    /// The innkeeper's word that no fusion recipe matches the chosen cards.
    /// </summary>
    public class Innkeeper_FusionNoSuchCombinationExistsMessage : InnKeeperMessageSingleton<Innkeeper_FusionNoSuchCombinationExistsMessage>
    {
        public static void Show(Action onHideFinish_ = null)
        {
            ShowStatic(onHideFinish_);
        }

        protected override string GetEnglishText()
        {
            return "This combination will not work.";
        }
    }
}
