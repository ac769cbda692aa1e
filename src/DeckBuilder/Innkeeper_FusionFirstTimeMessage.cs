using System;

namespace DeckBuilder
{
    /// <summary>
    /// The innkeeper's welcome on the first visit to fusion.
    /// </summary>
    public class Innkeeper_FusionFirstTimeMessage : InnKeeperMessageSingleton<Innkeeper_FusionFirstTimeMessage>
    {
        public static void Show(Action onHideFinish_ = null)
        {
            ShowStatic(onHideFinish_);
        }

        protected override string GetEnglishText()
        {
            return "Fusion is a way to transform cards intro brand new ones! Just drag some cards into the Fusion List and click ``Transmute``.";
        }
    }
}
