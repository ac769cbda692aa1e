using System;

namespace DeckBuilder
{
    /// <summary>
    /// The innkeeper says the player already owns every hero.
    /// </summary>
    public class Innkeeper_AlreadyHaveAllHeroes : InnKeeperMessageSingleton<Innkeeper_AlreadyHaveAllHeroes>
    {
        public static void Show(Action onHideFinish_ = null)
        {
            ShowStatic(onHideFinish_);
        }

        protected override string GetEnglishText()
        {
            return "You already have all the heroes!";
        }
    }
}
