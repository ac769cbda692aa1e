namespace MainMenu
{
    /// <summary>
    /// The onboarding steps that start in the main menu: sending a player of the first onboarding
    /// on to its next step, pointing a new player at the daily reward's close button after the
    /// first reward, and sending the player to the deck builder for the new-hero and the crafting
    /// tutorials (which the deck builder runs from its flags).
    /// </summary>
    public static class MainMenuOnBoardingManager
    {
        /// <summary>
        /// On the main menu's start. A player of the first onboarding is pointed at the one scene
        /// of the next step, in the order of the onboarding status: after the tutorial the first
        /// singleplayer game, after it the chests (opening the first), then the deck builder (the
        /// first deck). A player of this version back from making the first deck goes on to the
        /// crafting tutorial, if holding the runes it needs and not done with it yet.
        /// </summary>
        public static void HandleNewUserIfNeeded()
        {
            bool bBackFromFirstDeck_ = DeckBuilder.DeckBuilderOnBoardingManager.IsOnboarding1;
            DeckBuilder.DeckBuilderOnBoardingManager.IsOnboarding1 = false;
            if (UserProfile.BFinishedFirstOnBoarding)
            {
                if (bBackFromFirstDeck_
                    && RWPlayer.Me.GetBRegisteredInThisVersion()
                    && RWServerPlayerPrefs.GetIsFalse(RWServerPlayerPrefs.Type.OnBoarding2_Crafting)
                    && RWPlayer.Me.Runes >= Constants.DECKBUILDER.CRAFTING.TUTORIAL_REQUIRES)
                {
                    StartCraftingOnBoarding();
                }
                return;
            }

            if (UserProfile.OnBoardingStatus < Constants.UserOnBoardingStatus.FinishedFirstSingleplayerGame)
            {
                PointAt(MainMenuOpenSceneButton.Type.SinglePlayer, OnBoardingMainMenuHand.Target.Singleplayer, Constants.UserOnBoardingStatus.MainMenu_SeenWelcomeMessage);
                OnBoardingMainMenuSmallMessage.Show(OnBoardingMainMenuSmallMessage.Type.EnterTheSingleplayer);
            }
            else if (UserProfile.OnBoardingStatus < Constants.UserOnBoardingStatus.Shop_OpenedFirstChest)
            {
                PointAt(MainMenuOpenSceneButton.Type.OpenChest, OnBoardingMainMenuHand.Target.ShopOpenChest, Constants.UserOnBoardingStatus.MainMenu_SeenChestReward);
            }
            else
            {
                DeckBuilder.DeckBuilderOnBoardingManager.IsOnboarding1 = true;
                PointAt(MainMenuOpenSceneButton.Type.DeckBuilder, OnBoardingMainMenuHand.Target.Deckbuilder, Constants.UserOnBoardingStatus.MainMenu_SeenCreateDeckMessage);
                OnBoardingMainMenuSmallMessage.Show(OnBoardingMainMenuSmallMessage.Type.EnterTheDeckbuilder);
            }
        }

        /// <summary>
        /// Leaves only the scene button of the step enabled (none but the chests' own button for the
        /// chests), points the hand at it and records the step as seen.
        /// </summary>
        private static void PointAt(MainMenuOpenSceneButton.Type button_, OnBoardingMainMenuHand.Target target_, Constants.UserOnBoardingStatus seen_)
        {
            MainMenuOpenSceneButton.DisableAllButOne(button_);
            OnBoardingMainMenuHand.Show(target_);
            UserProfile.UpdateUserOnBoardingStatusIfBelow(seen_);
        }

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
