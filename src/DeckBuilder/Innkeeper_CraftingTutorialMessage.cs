/*
 * Innkeeper message for the crafting onboarding: Show hands the callback for the end of the hide
 * to the base ShowStatic, and GetEnglishText supplies the English line.
 */
using System;

namespace DeckBuilder
{
    /// <summary>
    /// The innkeeper introduces crafting in the crafting onboarding.
    /// </summary>
    public class Innkeeper_CraftingTutorialMessage : InnKeeperMessageSingleton<Innkeeper_CraftingTutorialMessage>
    {
        public static void Show(Action onHideFinish_ = null)
        {
            ShowStatic(onHideFinish_);
        }

        protected override string GetEnglishText()
        {
            return "Here you can craft new cards with Runes, and salvage the cards you don't need to get Runes.";
        }
    }
}
