using System;
using DeckBuilder;
using GameSparks.Core;
using UnityEngine;
using Xunit;
using ZalteNia;

/// <summary>
/// A new player's way from the first log-in to the main menu, typed as the start takes it: the tutorial match,
/// then the onboarding steps that the main menu sends the player through (the first singleplayer game, the first
/// chest, the first deck, the crafting lesson with its free runes).
/// </summary>
public class OnboardingTests
{
    private const string HAND = "UserBoardPlayer1/UserHand/UserHandGrid/GameCard#";
    private const string LANES = "UserBoardPlayer1/UserBattleField/";

    private static string s_id;

    private static long ServerStatus()
    {
        return GSServerStandIn.Instance.Player(s_id).Data.GetLong("onboardingStatus") ?? 0;
    }

    /// <summary>Runs until ready, then types line, which the start must take without a word.</summary>
    private static void Step(Func<bool> ready, string line)
    {
        TestHost.RunUntil(ready, 90f, "ready for: " + line);
        Assert.Equal("", TestHost.Command(line));
    }

    private static void Continue(TutorialMessage.Type type)
    {
        Step(() => TutorialMessage.IsVisible && TutorialMessage.LastTypeUsed == type, "click OnBoardingMessageContinueButton");
    }

    private static bool Helped(TutorialSmallMessage.Type type)
    {
        return TutorialSmallMessage.IsVisible && TutorialSmallMessage.LastTypeUsed == type;
    }

    /// <summary>The scene is loaded and shows its way back (the main menu, its scene buttons).</summary>
    private static bool InScene(string scene)
    {
        return TestHost.ActiveScene() == scene && TestHost.Find(scene == "MainMenu" ? "DeckBuilderButton" : "BackToMainMenuButton") != null;
    }

    /// <summary>Clicks the results of a match once they take clicks (2 s after they show): on to the main menu.</summary>
    private static void LeaveTheResults()
    {
        TestHost.RunUntil(EndGameResultsDisplay.GetIsVisible, 60f, "the results");
        TestHost.Run(3f);
        Assert.Equal("", TestHost.Command("click EndGameResultsDisplay(Clone)"));
        TestHost.RunUntil(() => InScene("MainMenu"), 30f, "the main menu after the match");
    }

    [Fact]
    public void NewPlayerPlaysTheTutorialAndTheOnboardingToTheMainMenu()
    {
        s_id = TestHost.LogIn("novice", 0);

        // The tutorial match: the forced card of each turn, the target of its ability, the pass, the hero.
        Continue(TutorialMessage.Type.IxvenexIsAGame);
        Continue(TutorialMessage.Type.Win2RoundsToWinTheMatch);
        // Only the card the tutorial names is taken: another goes back to the hand.
        Step(() => Helped(TutorialSmallMessage.Type.StartTheGameByPlacingAUnit), "drag " + HAND + "1 " + LANES + "StrengthSection");
        Assert.Equal(3, UserObject.Owner.Player1.GetHandMB().Cards.Count);
        Assert.Equal("", TestHost.Command("drag " + HAND + "2 " + LANES + "StrengthSection"));
        Continue(TutorialMessage.Type.YourPowerPointTotalIsNowHighered);
        Step(() => Helped(TutorialSmallMessage.Type.YouCanPlayOneCardPerTurn), "drag " + HAND + "1 " + LANES + "StrengthSection");
        Step(() => Helped(TutorialSmallMessage.Type.UnitsHaveAbilites), "click UserBoardPlayer2/UserBattleField/StrengthSection/GameCard");
        Step(() => Helped(TutorialSmallMessage.Type.SpellsAlsoHaveAbilities), "drag " + HAND + "1 " + LANES + "StrengthSection");
        Step(() => Helped(TutorialSmallMessage.Type.PassButton), "hold PassButton 1.5");
        Continue(TutorialMessage.Type.EndOfFirstRound);
        Continue(TutorialMessage.Type.DodgingMeansNoDamageToThePlayer);
        // The opponent's pass of round 1 is no longer shown in round 2.
        Assert.Null(TestHost.Find("OpponentPassLabel/Text"));
        Continue(TutorialMessage.Type.AffiliationsExplanation);
        Continue(TutorialMessage.Type.AffiliationShowOnPress);
        Continue(TutorialMessage.Type.NewCardsWillAffectAffiliationStrength);
        Func<bool> myTurn = () => GameManager.MeMB.IsMyTurn() && !GameManager.MeMB.BTurnChangingInProgress && !GameManager.BHoldGame;
        Step(myTurn, "drag " + HAND + "1 " + LANES + "AgilitySection");
        Step(() => GameManager.MeMB.CurrentTurn == 4 && myTurn(), "drag " + HAND + "1 " + LANES + "StrengthSection");
        Step(() => Helped(TutorialSmallMessage.Type.HeroesCanBeUsedOncePerMatch), "drag UserBoardPlayer1/UserActiveHero/GameCard " + LANES + "StrengthSection");
        Continue(TutorialMessage.Type.EndOfSecondRound);
        // Played as its hints say, the tutorial is won in both rounds, and the results say so.
        Assert.Equal(new[] { 2, 0 }, new[] { UserObject.Owner.Player1.GetWins(), UserObject.Owner.Player2.GetWins() });
        TestHost.RunUntil(EndGameResultsDisplay.GetIsVisible, 60f, "the results");
        Assert.NotNull(TestHost.Find("EndGameResultsDisplay(Clone)/Content/Win"));
        LeaveTheResults();
        TestHost.RunUntil(() => ServerStatus() == (long)Constants.UserOnBoardingStatus.MainMenu_SeenWelcomeMessage, 5f, "the tutorial done, the first game pointed at");

        // The first singleplayer game (given up), then the first chest, then the first deck.
        Step(() => TestHost.Find("OnBoardingMainMenuSmallMessage") != null, "click SinglePlayerButton");
        Step(() => InScene("SingleplayerMenu"), "click PlayAgainstAIModeButton");
        Assert.Equal("", TestHost.Command("click PlayAgainstAISingleplayerButton"));
        Step(() => TestHost.Find("OnBoardingSPGameMessage") != null, "click OnBoardingMessageContinueButton");
        Step(() => RedrawCardsCarousel.IsOnScreen, "click DoneRedrawingButton");
        Step(() => GameManager.MeMB.BGameHasBegan, "click ForfeitGameButton");
        LeaveTheResults();
        TestHost.RunUntil(() => ServerStatus() == (long)Constants.UserOnBoardingStatus.MainMenu_SeenChestReward, 5f, "the first game done, the chest pointed at");
        Step(() => InScene("MainMenu"), "click OpenChestButton");
        Step(() => InScene("OpenChestMenu") && TestHost.Find("PurchasedChest") != null, "click PurchasedChest");
        Step(() => TestHost.Find("EarnedCardsPanel") != null, "click BackToMainMenuButton");
        Step(() => InScene("MainMenu"), "click DeckBuilderButton");
        Step(() => TestHost.Find("CreateDeckButton") != null && !ClickBlocker.Enabled && OnBoardingDeckBuilderSmallMessage.IsVisible, "click CreateDeckButton");
        Step(() => TestHost.Find("ChooseRaceMenu/Humans") != null, "click Humans");
        Step(() => TestHost.Find("HeroOption0") != null, "click HeroOption0");
        Step(() => OnBoardingDeckBuilderSmallMessage.IsVisible, "click DeckBuilderCard(Clone)");
        Step(() => TestHost.Find("OnBoardingDeckBuilderMessage") != null, "click OnBoardingMessageContinueButton");
        Step(() => TestHost.Find("OnBoardingDeckBuilderPartialClickBlocker/fillDeck") != null, "click FillDeckButton");
        // Fill Deck fills the deck to its minimum, whatever copies the chest gave: Done takes it.
        Step(() => TestHost.Find("OnBoardingDeckBuilderPartialClickBlocker/backButton") != null, "click DoneCreatingDeckButton");
        TestHost.RunUntil(() => ServerStatus() == (long)Constants.UserOnBoardingStatus.DeckBuilder_DoneCreatingDeck, 5f, "the first deck done");

        // The crafting lesson: its free runes, given once, then a card crafted with them.
        long runes = GSServerStandIn.Instance.Player(s_id).Data.GetLong("runes") ?? 0;
        Step(() => UICamera.constraintEventsTo == null, "click BackToMainMenuButton");
        Step(() => InScene("MainMenu"), "click DeckBuilderButton");
        Step(() => InScene("DeckBuilder") && UICamera.constraintEventsTo != null, "click EnterCraftingModeButton");
        Step(() => TestHost.Find("CollectRunesForCraftingOnBoardingButton") != null, "click CollectRunesForCraftingOnBoardingButton");
        Step(() => TestHost.Find("RewardsBackClickCollider") != null, "click RewardsBackClickCollider");
        long granted = (GSServerStandIn.Instance.Player(s_id).Data.GetLong("runes") ?? 0) - runes;
        Assert.True(granted > 0, "no free runes");
        Assert.Equal(runes + granted, RWPlayer.Me.Runes);
        TestHost.RunUntil(() => UICamera.constraintEventsTo != null && UICamera.constraintEventsTo.GetComponent<DeckBuilderCard>() != null, 10f, "the card to craft");
        Assert.True(UICamera.Click(UICamera.constraintEventsTo));
        Step(() => UICamera.constraintEventsTo != null && UICamera.constraintEventsTo.name == "CraftButton", "click CraftButton");
        TestHost.RunUntil(() => UICamera.constraintEventsTo == null && !DeckBuilderOnBoardingManager.IsOnboardingCrafting, 10f, "the end of the lesson");
        Assert.Equal("", TestHost.Command("click BackToMainMenuButton"));
        TestHost.RunUntil(() => InScene("MainMenu"), 30f, "the main menu");
        TestHost.Run(2f);
        Assert.Null(TestHost.Find("OnBoardingMainMenuHand(Clone)"));
        Assert.Equal((long)Constants.UserOnBoardingStatus.DeckBuilder_DoneCreatingDeck, ServerStatus());
    }
}
