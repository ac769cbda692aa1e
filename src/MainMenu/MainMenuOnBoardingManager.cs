namespace MainMenu
{
    /// <summary>
    /// The onboarding steps that start in the main menu: pointing a new player at the daily
    /// reward's close button after the first reward, and sending the player to the deck builder
    /// for the new-hero and the crafting tutorials (which the deck builder runs from its flags).
    /// </summary>
    public static class MainMenuOnBoardingManager
    {
        /// <summary>
        /// After a new player's first daily reward, the hand points at the button that now closes
        /// the menu.
        /// </summary>
        public static void DailyReward_HandleNewUserIfNeeded()
        {
            if (RWServerPlayerPrefs.GetIsTrue(RWServerPlayerPrefs.Type.OnBoarding2_CollectedFirstDailyReward))
            {
                return;
            }
            OnBoardingMainMenuHand.Show(OnBoardingMainMenuHand.Target.CollectDailyReward);
        }

        /// <summary>
        /// The deck builder will show the player's new hero; the hand and the message point at it.
        /// </summary>
        public static void StartNewHeroOnBoarding()
        {
            DeckBuilder.DeckBuilderOnBoardingManager.IsOnboardingNewHero = true;
            RWServerPlayerPrefs.SetBool(RWServerPlayerPrefs.Type.OnBoarding2_NewHeroFirstTime, true);
            PointAtTheDeckBuilder();
        }

        /// <summary>
        /// The deck builder will run the crafting tutorial; the hand and the message point at it.
        /// </summary>
        public static void StartCraftingOnBoarding()
        {
            DeckBuilder.DeckBuilderOnBoardingManager.IsOnboardingCrafting = true;
            PointAtTheDeckBuilder();
        }

        private static void PointAtTheDeckBuilder()
        {
            MainMenuOpenMenuPanelButton.SetAllDisabled();
            OnBoardingMainMenuHand.Show(OnBoardingMainMenuHand.Target.Deckbuilder);
            OnBoardingMainMenuSmallMessage.Show(OnBoardingMainMenuSmallMessage.Type.EnterTheDeckbuilder);
        }
    }
}
