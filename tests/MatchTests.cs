using System;
using System.Collections.Generic;
using System.Linq;
using GameSparks.Core;
using UnityEngine;
using Xunit;
using ZalteNia;

/// <summary>
/// A match against the computer: the free singleplayer game from its menu button, played to its end with
/// both sides played by OpponentAI (GamePlaySettingsManager's AI-vs-AI switch), its result decided locally and
/// reported to the server; and the rules that decide rounds and the match.
/// </summary>
public class MatchTests
{
    private const UserObject.Owner P1 = UserObject.Owner.Player1;
    private const UserObject.Owner P2 = UserObject.Owner.Player2;

    /// <summary>Logs in a player who has finished onboarding (with setUp's changes to the server's record, if any),
    /// opens the singleplayer menu, clicks the deck tile (the first, or e.g. GameDeck#2) and
    /// PlayAgainstAISingleplayerButton (with both sides played by the AI when bAIvsAI), then runs until the match
    /// in the Game scene has begun (or, with bRedraw, until its redraw carousel is ready); beforeTheDeal runs once the
    /// Game scene is open, before its cards are dealt. Returns the player's id.</summary>
    private static string StartFreeGameAgainstAI(string name, bool bAIvsAI, bool bRedraw = false, string deck = "GameDeck", Action<GSServerStandIn.PlayerRecord> setUp = null, Action beforeTheDeal = null)
    {
        string id = TestHost.LogIn(name, (int)Constants.UserOnBoardingStatus.DeckBuilder_DoneCreatingDeck, setUp ?? (x => { }));
        TestHost.Click("SinglePlayerButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "SingleplayerMenu", 20f, "the singleplayer menu");
        TestHost.RunUntil(() => GameDeck.List != null && GameDeck.List.Count > 0, 10f, "the deck tiles");
        Assert.Empty(TestHost.Command("click " + deck));
        GamePlaySettingsManager.BForceAIvsAIForMultipleDebuggingGame = bAIvsAI;
        TestHost.Click("PlayAgainstAISingleplayerButton");
        if (beforeTheDeal != null)
        {
            TestHost.RunUntil(() => TestHost.ActiveScene() == "Game", 30f, "the Game scene");
            beforeTheDeal();
        }
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Game" && GameManager.MeMB != null
            && (bRedraw ? RedrawCardsCarousel.BInitiated : GameManager.MeMB.BGameHasBegan), 60f, "the match to begin");
        return id;
    }

    private static void StopAIvsAI()
    {
        GamePlaySettingsManager.BForceAIvsAIForMultipleDebuggingGame = false;
    }

    /// <summary>A card in the player's hand as the player types it: UserHandGrid/GameCard#k, k its place in the
    /// grid as look lists it.</summary>
    internal static string Typed(GameCard card)
    {
        Transform grid = card.transform.parent;
        int k = 1;
        for (int i = 0; grid.GetChild(i) != card.transform; i++)
        {
            k += grid.GetChild(i).gameObject.activeSelf && grid.GetChild(i).name == card.name ? 1 : 0;
        }
        return "UserHandGrid/GameCard#" + k;
    }

    /// <summary>Runs until it is the player's turn, with the pass button open.</summary>
    private static void UntilMyTurn(GameManager gm)
    {
        TestHost.RunUntil(() => gm.CurrentPlayerTurn == P1 && PassButton.GetBPassButtonCanBeClickedByHuman(), 60f, "the pass button on my turn");
    }

    /// <summary>Clicks the results once they take clicks (2 s after they show): back to the singleplayer menu.</summary>
    private static void LeaveTheResults()
    {
        TestHost.Run(3f);
        TestHost.Command("click EndGameResultsDisplay(Clone)");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "SingleplayerMenu", 30f, "the singleplayer menu after the results");
    }

    #region Jobs
    /// <summary>The server starts a Single match with an AI deck, the match is played round by
    /// round (a round ends only once both sides passed, the higher power wins it), the winner is decided locally
    /// and reported, the results show and the singleplayer menu comes back.</summary>
    [Fact]
    public void FreeGameAgainstAIIsPlayedToItsEndAndTheResultReported()
    {
        try
        {
            string id = StartFreeGameAgainstAI("solo", true);
            Assert.Equal(Constants.MatchType.Single, RWPlayer.Me.LastMatchType);
            Assert.NotNull(GameManager.serverMatchData.Player2.Deck);

            GameManager gm = GameManager.MeMB;
            int round = gm.CurrentRound;
            bool bBothPassed = false;
            int maxPower = 0;
            for (float t = 0f; !gm.BGameHasEnded; t += TestHost.FRAME)
            {
                Assert.True(t < 400f, "the match did not end");
                bBothPassed = P1.GetBPassed() && P2.GetBPassed();
                TestHost.Frame();
                maxPower = Math.Max(maxPower, Math.Max(P1.GetPowerPoints(), P2.GetPowerPoints()));
                if (gm.CurrentRound != round || gm.BGameHasEnded)
                {
                    Assert.True(bBothPassed, "round " + round + " ended before both passed");
                    round = gm.CurrentRound;
                }
            }
            Assert.True(maxPower > 0, "no card was played");

            // Each round went to the side with more power in it (a tie to both).
            int p1Wins = 0;
            int p2Wins = 0;
            for (int i = 0; i < 3; i++)
            {
                if (gm.Player1RoundsPoints[i] == 0 && gm.Player2RoundsPoints[i] == 0 && i == 2 && (p1Wins == 2 || p2Wins == 2))
                {
                    break;
                }
                p1Wins += gm.Player1RoundsPoints[i] >= gm.Player2RoundsPoints[i] ? 1 : 0;
                p2Wins += gm.Player2RoundsPoints[i] >= gm.Player1RoundsPoints[i] ? 1 : 0;
            }
            Assert.Equal(p1Wins, P1.GetWins());
            Assert.Equal(p2Wins, P2.GetWins());

            UserObject.Owner winner = GameManagerFunctions.GetGameWinner(gm).player;
            if (p1Wins != p2Wins)
            {
                Assert.Equal(p1Wins > p2Wins ? P1 : P2, winner);
            }

            TestHost.RunUntil(EndGameResultsDisplay.GetIsVisible, 60f, "the results");
            GSServerStandIn.PlayerRecord player = GSServerStandIn.Instance.Player(id);
            Assert.Equal(winner == P1 ? 1 : 0, player.Data.GetLong("totalWins") ?? 0);
            LeaveTheResults();
        }
        finally
        {
            StopAIvsAI();
        }
    }

    /// <summary>A new player is taken from the login straight into the tutorial match, a local match of the
    /// Innkeeper hero (1011) against hero 73, and the server records that the tutorial started.</summary>
    [Fact]
    public void NewPlayerStartsTheTutorialMatch()
    {
        string id = TestHost.LogIn("newcomer", 0);
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Game" && GameManager.MeMB != null, 30f, "the tutorial's Game scene");
        TestHost.Run(3f);

        Assert.True(TutorialManager.InTutorialMode);
        Assert.Equal(Constants.MatchType.Tutorial, RWPlayer.Me.LastMatchType);
        Assert.Equal(1011, P1.GetHeroID());
        Assert.Equal(73, P2.GetHeroID());
        Assert.True(GSServerStandIn.Instance.Player(id).Data.GetLong("onboardingStatus") >= (long)Constants.UserOnBoardingStatus.StartedTutorial);
    }

    /// <summary>On the player's turn the pass button opens once the turn banner has shown; a quick
    /// click does not pass, holding it does: the turn goes to the AI, which plays on until it passes too, and only
    /// then the round ends. A player who holds pass at every turn loses the match to the AI, and the results lead
    /// back to the singleplayer menu.</summary>
    [Fact]
    public void HoldingPassEndsThePlayersPartOfTheRound()
    {
        string id = StartFreeGameAgainstAI("passer", false);
        GameManager gm = GameManager.MeMB;
        UntilMyTurn(gm);

        TestHost.Command("click PassButton");
        Assert.False(P1.GetBPassed());

        Assert.Empty(TestHost.Command("hold PassButton 1.5"));
        Assert.True(P1.GetBPassed());
        Assert.Equal(1, gm.CurrentRound);
        TestHost.RunUntil(() => gm.CurrentPlayerTurn == P2, 5f, "the AI's turn");

        TestHost.RunUntil(() => gm.CurrentRound == 2, 120f, "the next round");
        Assert.Equal(gm.Player2RoundsPoints[0] >= gm.Player1RoundsPoints[0] ? 1 : 0, P2.GetWins());
        while (!gm.BGameHasEnded)
        {
            TestHost.RunUntil(() => gm.BGameHasEnded || gm.CurrentPlayerTurn == P1 && PassButton.GetBPassButtonCanBeClickedByHuman(), 120f, "my turn or the end");
            TestHost.Command(gm.BGameHasEnded ? "look" : "hold PassButton 1.5");
        }
        LeaveTheResults();
        List<object> history = GSServerStandIn.Instance.Player(id).List("matchHistory");
        Assert.Equal("loss", new GSData((Dictionary<string, object>)history[history.Count - 1]).GetString("result"));
    }

    /// <summary>The second deck tile chosen (GameDeck#2, the Monsters starter of hero 73) is the
    /// player's deck in the match; a hand card (a plain Monsters unit of the shuffled deal) dragged onto a lane of another
    /// affiliation goes back to the hand, dragged onto its own lane it is played there and counts in the player's power.</summary>
    [Fact]
    public void DraggedOntoItsLaneAHandCardIsPlayed()
    {
        StartFreeGameAgainstAI("dragger", false, deck: "GameDeck#2");
        Assert.Equal(73, P1.GetHeroID());
        UntilMyTurn(GameManager.MeMB);
        GameCard card = (GameCard)P1.GetBoardMB().MyHand.Cards.Find(x => x.MyRace == Card.Race.Monsters);
        string wrongLane = card.MyAffiliation == Card.Affiliation.Strength ? "AgilitySection" : "StrengthSection";

        Assert.Empty(TestHost.Command("drag " + Typed(card) + " UserBoardPlayer1/UserBattleField/" + wrongLane));
        Assert.True(card.InHand);

        Assert.Empty(TestHost.Command("drag " + Typed(card) + " UserBoardPlayer1/UserBattleField/" + card.MyAffiliation + "Section"));
        Assert.Contains(card, P1.GetBoardMB().MyBattleField.GetCards());
        Assert.Equal(card.MyAffiliation + "Section", card.transform.parent.name);
        Assert.Equal(card.GetPowerPoints(), P1.GetPowerPoints());
    }

    /// <summary>A unit that asks for a target (Energy Steal, put first in the match's deck before the deal: an
    /// enemy unit of the Strength lane; the AI is the hard Humans one, dealt its Black Knights, such units, first and
    /// no Frenzy, whose passive gains back) dragged onto the board waits for the player's click; the enemy unit
    /// clicked loses 2 power and the turn goes to the AI.</summary>
    [Fact]
    public void AUnitThatAsksForATargetTakesTheClickedEnemyUnit()
    {
        StartFreeGameAgainstAI("targeter", false, setUp: x => x.Object("playerPrefs")["AgainstAISettings"] = "{\"Difficulty\":\"2\",\"Race\":\"1\"}", beforeTheDeal: () =>
        {
            List<int> cards = GameManager.serverMatchData.Player1.Deck.CardsIDs;
            cards.Remove(92);
            cards.Insert(0, 92);
            List<int> ai = GameManager.serverMatchData.Player2.Deck.CardsIDs;
            ai.RemoveAll(x => x == 6 || x == 23);
            ai.InsertRange(0, new[] { 6, 6 });
        });
        GameManager gm = GameManager.MeMB;
        UntilMyTurn(gm);
        while (TestHost.Find("UserBoardPlayer2/UserBattleField/StrengthSection/GameCard") == null)
        {
            GameCard unit = (GameCard)P1.GetBoardMB().MyHand.Cards.Find(x => x.IsUnit() && x.ID != 92);
            TestHost.Command("drag " + Typed(unit) + " UserBoardPlayer1/UserBattleField/" + unit.MyAffiliation + "Section");
            UntilMyTurn(gm);
        }
        GameCard target = TestHost.Find("UserBoardPlayer2/UserBattleField/StrengthSection/GameCard").GetComponent<GameCard>();
        int power = target.GetPowerPoints();

        GameCard stealer = (GameCard)P1.GetBoardMB().MyHand.Cards.Find(x => x.ID == 92);
        Assert.Empty(TestHost.Command("drag " + Typed(stealer) + " UserBoardPlayer1/UserBattleField/StrengthSection"));
        Assert.True(gm.GetBWaitForPlayerClick());
        Assert.Empty(TestHost.Command("click UserBoardPlayer2/UserBattleField/StrengthSection/GameCard"));
        TestHost.RunUntil(() => gm.CurrentPlayerTurn == P2, 10f, "the AI's turn");
        Assert.Equal(power - Math.Min(2, power), target.GetPowerPoints());
    }

    /// <summary>Far Sight (put first in the match's deck before the deal) dragged onto the board
    /// shows the deck's top 3 cards in the middle with the hide button, whose clicks hide them and show them again;
    /// the card clicked then goes to the hand and the button away.</summary>
    [Fact]
    public void FarSightShowsTheDecksTopCardsWithTheHideButton()
    {
        StartFreeGameAgainstAI("seer", false, beforeTheDeal: () => GameManager.serverMatchData.Player1.Deck.CardsIDs.Insert(0, 140));
        GameManager gm = GameManager.MeMB;
        UntilMyTurn(gm);
        List<int> top = P1.GetBoardMB().Deck.Cards.Take(3).Select(x => x.ID).ToList();
        GameCard seer = (GameCard)P1.GetBoardMB().MyHand.Cards.Find(x => x.ID == 140);
        Assert.Empty(TestHost.Command("drag " + Typed(seer) + " UserBoardPlayer1/UserBattleField/StrengthSection"));
        TestHost.RunUntil(() => HideCardsButton.IsVisible, 10f, "the hide button");
        Assert.Equal(top, gm.MiddleGrid.Cards.Select(x => x.ID));

        GameMiddleGrid grid = GameManager.GetRealGameMiddleGrid();
        Assert.Empty(TestHost.Command("click HideCardsButton"));
        Assert.False(grid.IsVisible);
        Assert.Empty(TestHost.Command("click HideCardsButton"));
        Assert.True(grid.IsVisible);

        GameCard taken = TestHost.Find("GameMiddleGrid/GameCard").GetComponent<GameCard>();
        Assert.Empty(TestHost.Command("click GameMiddleGrid/GameCard"));
        TestHost.RunUntil(() => gm.CurrentPlayerTurn == P2, 10f, "the AI's turn");
        Assert.Contains(taken, P1.GetHandMB().Cards);
        Assert.False(HideCardsButton.IsVisible);
    }

    /// <summary>A click on a card of the redraw carousel chooses it; the redraw button swaps it for the
    /// next card of the deck and one redraw fewer is left; when the redraw is done the chosen card is not in the
    /// hand (a unit goes to the graveyard).</summary>
    [Fact]
    public void RedrawSwapsTheClickedCarouselCard()
    {
        StartFreeGameAgainstAI("redrawer", false, true);
        GameCard chosen = TestHost.Find("RedrawCardsCarousel/Content/CardHolder3/GameCard").GetComponent<GameCard>();

        TestHost.Command("click RedrawCardsCarousel/Content/CardHolder3/GameCard");
        TestHost.RunUntil(() => RedrawCardsCarousel.FocusedCard == chosen, 10f, "the chosen card in front");
        TestHost.Command("click RedrawCardButton");
        TestHost.RunUntil(() => RedrawCardsCarousel.RedrawsCounter == 1 && !RedrawCardsCarousel.BRedrawingInProgress, 10f, "the redraw");
        TestHost.Run(1f);

        Assert.False(chosen.BInsideCarousel);
        Assert.NotSame(chosen.gameObject, TestHost.Find("RedrawCardsCarousel/Content/CardHolder3/GameCard"));
        Assert.Equal("Redraw (2 left)", TestHost.Find("RedrawCardsCarousel/RedrawsCounter").GetComponent<TMPro.TextMeshPro>().text);
        TestHost.Command("click DoneRedrawingButton");
        TestHost.RunUntil(() => GameManager.MeMB.BGameHasBegan, 20f, "the match to begin");
        Assert.True(chosen.IsUnit ? P1.GetGraveyardMB().Cards.Contains(chosen) : P1.GetBoardMB().Deck.Cards.Contains(chosen));
        Assert.DoesNotContain(chosen, P1.GetHandMB().Cards);
    }

    /// <summary>Each match deals the deck shuffled: two free games with one deck open at the redraw
    /// with all the deck's cards dealt (hand, then deck) in different orders.</summary>
    [Fact]
    public void EachFreeGameDealsTheDeckShuffled()
    {
        Func<List<int>> dealt = () => P1.GetHandMB().Cards.Concat(P1.GetBoardMB().Deck.Cards).Select(x => x.ID).ToList();
        StartFreeGameAgainstAI("shuffled", false, true);
        List<int> first = dealt();
        Assert.Equal(UserProfile.CurrentData.Decks[0].CardsIDs.OrderBy(x => x), first.OrderBy(x => x));

        TestHost.Command("click DoneRedrawingButton");
        TestHost.RunUntil(() => GameManager.MeMB.BGameHasBegan, 20f, "the first game to begin");
        TestHost.Command("click ForfeitGameButton");
        TestHost.RunUntil(EndGameResultsDisplay.GetIsVisible, 30f, "the results");
        LeaveTheResults();
        TestHost.Command("click GameDeck");
        TestHost.Click("PlayAgainstAISingleplayerButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Game" && RedrawCardsCarousel.BInitiated, 60f, "the second game's redraw");
        List<int> second = dealt();
        Assert.Equal(first.OrderBy(x => x), second.OrderBy(x => x));
        Assert.NotEqual(first, second);
    }

    /// <summary>A new round opens with the redraw of the hand; once it is done the hand's cards lie in the
    /// hand again.</summary>
    [Fact]
    public void NewRoundsRedrawGivesTheHandBack()
    {
        StartFreeGameAgainstAI("rounder", false);
        GameManager gm = GameManager.MeMB;
        TestHost.RunUntil(() =>
        {
            if (gm.CurrentRound == 1 && gm.CurrentPlayerTurn == P1 && PassButton.GetBPassButtonCanBeClickedByHuman())
            {
                TestHost.Command("hold PassButton 1.5");
            }
            return RedrawCardsCarousel.IsOnScreen && gm.CurrentRound == 2;
        }, 200f, "the second round's redraw");

        TestHost.Command("click DoneRedrawingButton");
        TestHost.RunUntil(() => !RedrawCardsCarousel.IsOnScreen, 10f, "the redraw's end");
        TestHost.Run(2f);
        Assert.NotEmpty(P1.GetHandMB().Cards);
        Assert.All(P1.GetHandMB().Cards, x => Assert.Same(P1.GetHandMB().GridTransform, ((GameCard)x).transform.parent));
    }

    /// <summary>Each round deals its cards once. Round 1 opens with the redraw's ten cards and
    /// burns none at its first turn; round 2 adds two cards to each hand, and its first turn draws none more.</summary>
    [Fact]
    public void EachRoundDealsItsCardsOnce()
    {
        StartFreeGameAgainstAI("dealer", false, true);
        GameManager gm = GameManager.MeMB;
        TestHost.Command("click DoneRedrawingButton");
        TestHost.RunUntil(() => gm.CurrentTurn == 1 && !gm.BTurnChangingInProgress, 30f, "the first turn");
        Assert.Empty(P1.GetGraveyardMB().Cards);
        Assert.Empty(P2.GetGraveyardMB().Cards);
        Assert.Equal(new[] { 10, 10 }, new[] { P1.GetHandMB().Cards.Count, P2.GetHandMB().Cards.Count });

        // Two units played (plain Humans units of the shuffled deal) leave room in my hand for round 2's cards.
        for (int i = 0; i < 2; i++)
        {
            UntilMyTurn(gm);
            GameCard unit = (GameCard)P1.GetHandMB().Cards.Find(x => x.MyRace == Card.Race.Humans);
            TestHost.Command("drag " + Typed(unit) + " UserBoardPlayer1/UserBattleField/" + unit.MyAffiliation + "Section");
        }
        UntilMyTurn(gm);
        TestHost.Command("hold PassButton 1.5");
        int[] hands = null;
        TestHost.RunUntil(() =>
        {
            if (gm.CurrentRound == 1)
            {
                hands = new[] { P1.GetHandMB().Cards.Count, P2.GetHandMB().Cards.Count };
            }
            return RedrawCardsCarousel.IsOnScreen && gm.CurrentRound == 2;
        }, 200f, "the second round's redraw");
        Assert.Equal(new[] { hands[0] + 2, Math.Min(10, hands[1] + 2) }, new[] { P1.GetHandMB().Cards.Count, P2.GetHandMB().Cards.Count });

        int[] decks = { P1.GetBoardMB().Deck.Cards.Count, P2.GetBoardMB().Deck.Cards.Count };
        TestHost.Command("click DoneRedrawingButton");
        TestHost.RunUntil(() => gm.CurrentTurn == 1 && !gm.BTurnChangingInProgress, 30f, "round 2's first turn");
        Assert.Equal(decks, new[] { P1.GetBoardMB().Deck.Cards.Count, P2.GetBoardMB().Deck.Cards.Count });
    }

    /// <summary>Once the heroes have announced themselves the emote button shows; it opens the emote
    /// choice, and a chosen emote plays over my hero and closes the choice.</summary>
    [Fact]
    public void ChosenEmotePlaysOverMyHero()
    {
        StartFreeGameAgainstAI("emoter", false);
        TestHost.RunUntil(() => TestHost.Find("ShowHeroEmotesOptionsButton") != null, 30f, "the emote button");

        TestHost.Command("click ShowHeroEmotesOptionsButton");
        TestHost.Click("HeroEmoteOptionButton");

        GameObject bubble = TestHost.Find("UserBoardPlayer1/HeroPlayEmotesPanel/HeroEmote");
        Assert.NotNull(bubble);
        Assert.Equal("Greetings", bubble.GetComponentInChildren<TMPro.TextMeshPro>().text);
        Assert.Null(TestHost.Find("EmotesButtonsPanel/Panel"));
    }

    /// <summary>A piece of the match history shows the played card enlarged, also when clicked again after the
    /// enlarged card was hidden; an open graveyard lays its cards out in pages of 8 that its buttons turn, and
    /// closes again.</summary>
    [Fact]
    public void HistoryPieceAndGraveyardPagesShow()
    {
        StartFreeGameAgainstAI("historian", false);
        GameManager gm = GameManager.MeMB;
        TestHost.RunUntil(() => MatchHistoryPiece.Visibles.Count > 0 || (gm.CurrentPlayerTurn == P1 && PassButton.GetBPassButtonCanBeClickedByHuman()), 60f, "a turn");
        if (MatchHistoryPiece.Visibles.Count == 0)
        {
            TestHost.Command("hold PassButton 1.5");
        }
        TestHost.RunUntil(() => MatchHistoryPiece.Visibles.Count > 0, 60f, "the AI's first card");
        MatchHistoryPiece piece = MatchHistoryPiece.Visibles[0];
        TestHost.Command("click \"" + piece.name + "\"");
        Assert.Equal(piece, EnlargedCard.CurrentHistoryPiece);
        Assert.Equal(piece.CardParamsWhenInfluencing.name, TestHost.Find("EnlargedCard/Content/TextMesh Name").GetComponent<TMPro.TextMeshPro>().text);
        EnlargedCard.Hide();
        TestHost.Command("click \"" + piece.name + "\"");
        Assert.Equal(1f, EnlargedCard.Instance.GetComponent<UIPanel>().alpha);

        foreach (IGameCard card in P1.GetHandMB().Cards.GetRange(0, 9))
        {
            GameActions.SendToGraveyard(card, card, false, DeathReason.Redraw);
        }
        TestHost.Run(3f);
        TestHost.Command("click UserBoardPlayer1/OpenGraveyardButton");
        TMPro.TextMeshPro counter = TestHost.Find("UserBoardPlayer1/UserGraveyard/Content/Counter").GetComponent<TMPro.TextMeshPro>();
        Assert.Equal("1/2", counter.text);
        TestHost.Command("click GraveyardNextButton");
        Assert.Equal("2/2", counter.text);
        TestHost.Command("click CloseGraveyardButton");
        Assert.False(P1.GetGraveyardMB().IsVisible);
    }

    /// <summary>The hero Demon Mark (the Monsters deck's) moves power between the players' totals, influences
    /// on no card; its history piece clicked shows enlarged, with no influence card and no exception.</summary>
    [Fact]
    public void APlayersTotalInfluencePieceShowsWithNoCard()
    {
        StartFreeGameAgainstAI("demonmark", false, deck: "GameDeck#2");
        UntilMyTurn(GameManager.MeMB);
        GameCard hero = (GameCard)OwnerTools.GetActiveHero(P1).HeroCard;
        Assert.Empty(TestHost.Command("drag \"UserBoardPlayer1/UserActiveHero/" + hero.name + "\" UserBoardPlayer1/UserBattleField/StrengthSection"));
        TestHost.RunUntil(() => TestHost.Find("MatchHistoryPiece Demon Mark") != null, 10f, "the hero's piece");
        MatchHistoryPiece piece = TestHost.Find("MatchHistoryPiece Demon Mark").GetComponent<MatchHistoryPiece>();
        Assert.Contains(piece.Influences, x => x.MyChange.action == GameActions.Actions.AddPowerPointsToPlayer);

        List<Exception> thrown = new List<Exception>();
        Action<Exception> record = thrown.Add;
        Engine.ExceptionThrown += record;
        try
        {
            TestHost.Command("click \"MatchHistoryPiece Demon Mark\"");
        }
        finally
        {
            Engine.ExceptionThrown -= record;
        }
        Assert.Empty(thrown);
        Assert.Equal(piece, EnlargedCard.CurrentHistoryPiece);
        Assert.Equal("Demon Mark", TestHost.Find("EnlargedCard/Content/TextMesh Name").GetComponent<TMPro.TextMeshPro>().text);
        Assert.Null(UnityEngine.Object.FindObjectOfType<MatchHistoryInfluenceCard>());
    }

    /// <summary>A forfeited free game is lost and reported: the results show the loss and the XP bar, and
    /// the server holds the result in the match history with its XP and gold, and no current match.</summary>
    [Fact]
    public void ForfeitedGameIsReportedAndItsResultsShown()
    {
        string id = StartFreeGameAgainstAI("quitter", false);
        GSServerStandIn.PlayerRecord player = GSServerStandIn.Instance.Player(id);
        long gold = player.Data.GetLong("gold") ?? 0;

        TestHost.Command("click ForfeitGameButton");
        TestHost.RunUntil(EndGameResultsDisplay.GetIsVisible, 30f, "the results");

        Assert.NotNull(TestHost.Find("EndGameResultsDisplay(Clone)/Content/Lose"));
        GSData result = player.Data.GetGSDataList("matchHistory")[0];
        Assert.Equal("loss", result.GetString("result"));
        Assert.Null(player.Data.GetGSData("currentMatch"));
        long xp = player.Data.GetGSData("playerRaces").GetGSData(result.GetString("race")).GetLong("xp") ?? 0;
        Assert.True(xp > 0);
        Assert.True((player.Data.GetLong("gold") ?? 0) > gold);
        TestHost.Run(2f);
        Assert.Equal(xp + "/", TestHost.Find("EndGameResultsDisplay(Clone)/Content/PlayerStatus/XpBar/Xp").GetComponent<TMPro.TextMeshPro>().text.Substring(0, (xp + "/").Length));
        LeaveTheResults();
    }

    /// <summary>A quest finished by the reported match (Commander, 19 of 20 units, and a unit played)
    /// is followed by the next quest of the list, not by itself again.</summary>
    [Fact]
    public void QuestFinishedByTheMatchIsFollowedByAnother()
    {
        StartFreeGameAgainstAI("commander", false, setUp: x => ((Dictionary<string, object>)x.List("regularQuests")[1])["counter"] = 19L);
        UntilMyTurn(GameManager.MeMB);
        GameCard unit = (GameCard)P1.GetBoardMB().MyHand.Cards.Find(x => x.MyRace == Card.Race.Humans);
        Assert.Empty(TestHost.Command("drag " + Typed(unit) + " UserBoardPlayer1/UserBattleField/" + unit.MyAffiliation + "Section"));
        TestHost.Command("click ForfeitGameButton");
        TestHost.RunUntil(EndGameResultsDisplay.GetIsVisible, 30f, "the results");
        Assert.Equal(new[] { "win3", "spells5", "humans10" }, RWPlayer.Me.RegularQuests.ConvertAll(x => x.ShortCode));
    }

    /// <summary>The balance simulation as the editor starts it, the Game scene played in debugging mode with
    /// its settings for a campaign stage (both decks by the path Campaign:1, AI vs AI): the debugging start logs in,
    /// Player1 gets the stage's simulation deck (the CardNames cards) and Player2 the campaign AI's, both sides play
    /// cards, the results reload the Game scene for the next game, and MatchesResults holds Player1's win ratio.</summary>
    [Fact]
    public void CampaignStageSimulationPlaysAIvsAIAndSavesTheWinRatio()
    {
        string folder = Environment.CurrentDirectory;
        try
        {
            TestHost.Boot(true);
            // The editor plays the Game scene itself (in the project's folder, with its locally built bundles, each a
            // bundle file as the server's are, and their manifest), in debugging mode, with the settings of the
            // scene's inspector each time the scene loads; the managers are those the boot made.
            UnityEngine.Object.DestroyImmediate(TestHost.Find("ServerSwitcher"));
            Environment.CurrentDirectory = Environment.GetEnvironmentVariable("CARDGAME_HOME");
            string bundles = Application.dataPath + "/AssetBundles/";
            RWAssetBundlesManager.InitiateDebugLocalPaths();
            foreach (string path in RWAssetBundlesManager.DebugLocalPaths.Values)
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(bundles + path));
                System.IO.File.WriteAllText(bundles + path, "UnityFS\0" + path);
            }
            System.IO.File.WriteAllLines(bundles + "AssetBundles", RWAssetBundlesManager.DebugLocalPaths.Values);
            string id = GSServerStandIn.Instance.CreateAccount("simulator", "secret", "simulator@example.org");
            GSServerStandIn.Instance.Player(id).SetLong("onboardingStatus", (long)Constants.UserOnBoardingStatus.DeckBuilder_DoneCreatingDeck);
            // As a fresh start of the editor has them: debugging mode, no single player game, no bundles loaded.
            GameManager.BDebuggingMode = true;
            GameManager.BSinglePlayerMode = false;
            typeof(RWAssetBundlesManager).GetProperty("IsInitiated").GetSetMethod(true).Invoke(null, new object[] { false });
            Action<string> build = UnityEngine.SceneManagement.SceneManager.SceneBuilder;
            UnityEngine.SceneManagement.SceneManager.SceneBuilder = name =>
            {
                build(name);
                if (name != "Game")
                {
                    return;
                }
                foreach (KeyValuePair<string, object> field in new Dictionary<string, object> { { "_overrideUserName", "simulator" },
                    { "_overridePassowrd", "secret" }, { "_b_AI_vs_AI", true }, { "_deckType", "UsePath" }, { "_deckPath", "Campaign:1" },
                    { "_AIDeckType", "UsePath" }, { "_AIDeckPath", "Campaign:1" }, { "_bDontShowNotifications", true }, { "_bDontShowSimulationStory", true } })
                {
                    SceneParts.Link(TestHost.Find("GamePlaySettingsManager").GetComponent<GamePlaySettingsManager>(), field.Key, field.Value);
                }
            };
            UnityEngine.SceneManagement.SceneManager.LoadScene("Game");

            TestHost.RunUntil(() => GameManager.MeMB != null && GameManager.MeMB.BGameHasBegan, 60f, "the game to begin");
            GameManager gm = GameManager.MeMB;
            bool[] played = new bool[2];
            TestHost.RunUntil(() =>
            {
                played[0] |= gm.Player1Board.MyBattleField.GetCards().Any(x => x.ID > 900);
                played[1] |= gm.Player2Board.MyBattleField.GetCards().Count > 0;
                return gm.BGameHasEnded;
            }, 600f, "the game's end");
            UserObject.Owner winner = GameManagerFunctions.GetGameWinner(gm).player;
            TestHost.RunUntil(() => GameManager.MeMB != gm && GameManager.MeMB.BGameHasBegan, 60f, "the next game to begin");

            Assert.Equal(new[] { true, true }, played);
            Assert.Contains(P1.GetHandMB().Cards, x => x.ID > 900);
            string results = System.IO.File.ReadAllText(System.IO.Directory.GetFiles("MatchesResults").Single()).Replace("\r", "");
            float ratio = 100f * (winner == P1 ? 1 : 0) / (winner == UserObject.Owner.None ? 0 : 1);
            Assert.EndsWith("Winner: " + winner + "\nPlayer1 TotalWins: " + (winner == P1 ? 1 : 0) + "\nPlayer2 TotalWins: " + (winner == P2 ? 1 : 0)
                + "\n\nPlayer1 win ratio: " + ratio + "%\n-----------------------\n", results);
        }
        finally
        {
            // What the debugging start left for the next start of the program.
            Environment.CurrentDirectory = folder;
            GameManager.BDebuggingMode = false;
            RWAssetBundlesManager.BDebugFromLocal = false;
            RWAssetBundlesManager.BDontUseAssetBundles = false;
        }
    }

    /// <summary>Mirror Image cast with a full hand while the opponent has more power sends the copy to
    /// the graveyard and ends the turn once, not twice.</summary>
    [Fact]
    public void MirrorImageWithAFullHandEndsTheTurnOnce()
    {
        StartFreeGameAgainstAI("mirror", false);
        GameManager gm = GameManager.MeMB;
        UntilMyTurn(gm);
        Assert.True(DropZoneFunctions.GetIsFull(OwnerTools.GetHand(P1)));
        IGameCard p2Hero = OwnerTools.GetActiveHero(P2).HeroCard;
        IGameCard p2Unit = OwnerTools.GetHand(P2).Cards.First(x => !GameCardFunctions.IsSpell(x));
        IGameCard clicked = AbilityDelegates.CreateCard(p2Hero, p2Unit.ID, UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(P2), p2Unit.MyAffiliation).ID);
        TestHost.RunUntil(() => !Ability.BSettingCardsDropZonesAfterCreationInProgress, 10f, "the copy on its lane");
        P2.GetBoardMB().AddPowerPointsByAbility(50, false);

        int ends = 0;
        gm.BPreventTurnFromEnding = true;
        gm.OnPreventedTurnFromEnding = () => ends++;
        try
        {
            gm.StartCoroutine(AbilityOnClickDelegates.MirrorImage(OwnerTools.GetActiveHero(P1).HeroCard, clicked));
            TestHost.Run(10f);
        }
        finally
        {
            gm.BPreventTurnFromEnding = false;
            gm.OnPreventedTurnFromEnding = null;
        }
        Assert.Equal(1, ends);
    }

    /// <summary>Creating no cards (Natural Order on a full lane) leaves no creation in progress for later
    /// abilities to wait on.</summary>
    [Fact]
    public void CreatingNoCardsLeavesNoCreationInProgress()
    {
        StartFreeGameAgainstAI("creator", false);
        UntilMyTurn(GameManager.MeMB);
        IGameCard hero = OwnerTools.GetActiveHero(P1).HeroCard;

        AbilityDelegates.CreateCards(hero, 180, 0, UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(P1), Card.Affiliation.Strength).ID);

        Assert.False(Ability.BSettingCardsDropZonesAfterCreationInProgress);
    }

    /// <summary>The campaign AI's deck of the balance simulation (the path Campaign:N) has the stage's hero,
    /// the first id of the stage's list, as its hero, and the rest of the list as its cards.</summary>
    [Fact]
    public void CampaignStageSimulationGivesTheAITheStagesHero()
    {
        StartFreeGameAgainstAI("simulator", false);
        for (int stage = 1; stage <= 15; stage++)
        {
            List<int> ids = Singleplayer.CampaignCards.GetCardsForAIDeckForStage(stage);
            Deck deck = GamePlaySettingsManager.instance.GetDeckForCampaignAIVsNewUserSimulation(false, stage);
            Assert.Equal(ids[0], deck.HeroID);
            Assert.Equal(ids.Skip(1).OrderBy(x => x), deck.CardsIDs.OrderBy(x => x));
        }
    }
    #endregion

    #region Rules
    /// <summary>The round goes to the higher power at its end (kept as that round's points); a tie gives both
    /// sides a round win.</summary>
    [Theory]
    [InlineData(30, 20, 1, 0)]
    [InlineData(12, 19, 0, 1)]
    [InlineData(15, 15, 1, 1)]
    public void RoundWinnerIsTheHigherPower(int p1Points, int p2Points, int p1Wins, int p2Wins)
    {
        StartFreeGameAgainstAI("rounds", false);
        GameManager gm = GameManager.MeMB;
        gm.CurrentRound = 2;
        foreach (UserObject.Owner player in new[] { P1, P2 })
        {
            player.GetBoardMB().PowerPointsByCards = player == P1 ? p1Points : p2Points;
            player.GetBoardMB().PowerPointsByAbilities = 0;
        }

        gm.SetRoundWinner();

        Assert.Equal(p1Points, gm.Player1RoundsPoints[1]);
        Assert.Equal(p2Points, gm.Player2RoundsPoints[1]);
        Assert.Equal(p1Wins, P1.GetWins());
        Assert.Equal(p2Wins, P2.GetWins());
    }

    /// <summary>Two round wins end the match; more round wins win it, equal wins go to the higher total power,
    /// and equal power too is a draw.</summary>
    [Theory]
    [InlineData(2, 1, 10, 40, true, UserObject.Owner.Player1)]
    [InlineData(0, 2, 40, 10, true, UserObject.Owner.Player2)]
    [InlineData(1, 1, 30, 20, false, UserObject.Owner.Player1)]
    [InlineData(2, 2, 48, 55, true, UserObject.Owner.Player2)]
    [InlineData(2, 2, 33, 33, true, UserObject.Owner.None)]
    public void MatchWinnerByRoundWinsThenTotalPower(int p1Wins, int p2Wins, int p1Power, int p2Power, bool bEnds, UserObject.Owner expected)
    {
        StartFreeGameAgainstAI("winner", false);
        GameManager gm = GameManager.MeMB;
        foreach (UserObject.Owner player in new[] { P1, P2 })
        {
            IUserBoard board = player.GetBoardMB();
            board.Wins = player == P1 ? p1Wins : p2Wins;
            board.PowerPointsByCards = player == P1 ? p1Power : p2Power;
            board.PowerPointsByAbilities = 0;
        }

        Assert.Equal(bEnds, gm.GetShouldGameEnd());
        GameWinner winner = GameManagerFunctions.GetGameWinner(gm);
        Assert.Equal(expected, winner.player);
        Assert.Equal(WinnerType.Regular, winner.type);
    }

    /// <summary>A side's power is its cards' power on its three lanes plus what abilities gave it, and an
    /// ability's negative points never take it below zero.</summary>
    [Fact]
    public void PowerIsTheLanesSumPlusAbilityPoints()
    {
        StartFreeGameAgainstAI("power", true);
        try
        {
            TestHost.RunUntil(() => P1.GetBoardMB().MyBattleField.GetCards().Count > 0 && !GameManager.MeMB.BGameHasEnded, 120f, "a card on a lane");
            // The real game's board: while the AI thinks on its thread, the owner's board is the simulation's.
            IUserBoard board = GameManager.MeMB.Player1Board;
            int lanes = 0;
            foreach (IBattleFieldSection section in board.MyBattleField.Sections.Values)
            {
                foreach (IGameCard card in section.Cards)
                {
                    lanes += card.GetPowerPoints();
                }
            }
            board.RecalculateCardsPowerPoints();
            Assert.Equal(lanes + board.PowerPointsByAbilities, board.GetTotalPowerPoints());

            int before = board.GetTotalPowerPoints();
            board.AddPowerPointsByAbility(5, false);
            Assert.Equal(before + 5, board.GetTotalPowerPoints());
            board.AddPowerPointsByAbility(-10000, false);
            Assert.Equal(0, board.GetTotalPowerPoints());
        }
        finally
        {
            StopAIvsAI();
        }
    }
    #endregion

    /// <summary>The hero Archmage Leshar (the Humans deck's, its spells put last in the match's deck
    /// before the deal) dragged onto the board casts a spell from the deck, which is first held up face up in
    /// ShowBeforeGoArea, above the board for both players.</summary>
    [Fact]
    public void ASpellCastFromTheDeckIsHeldUpBeforeItActs()
    {
        StartFreeGameAgainstAI("leshar", false, beforeTheDeal: () =>
        {
            List<int> cards = GameManager.serverMatchData.Player1.Deck.CardsIDs;
            cards.RemoveAll(x => x == 92 || x == 124 || x == 122);
            cards.AddRange(new[] { 92, 124, 122 });
        });
        UntilMyTurn(GameManager.MeMB);
        GameCard hero = (GameCard)OwnerTools.GetActiveHero(P1).HeroCard;
        Assert.Equal(1, hero.ID);

        Assert.Empty(TestHost.Command("drag \"UserBoardPlayer1/UserActiveHero/" + hero.name + "\" UserBoardPlayer1/UserBattleField/IntelligenceSection"));
        TestHost.RunUntil(ShowBeforeGoArea.GetBHasACard, 10f, "a card held up");
        GameCard held = ShowBeforeGoArea.GetTransform().GetComponentInChildren<GameCard>();
        Assert.Contains(held.ID, new[] { 92, 124, 122 });
        Assert.NotNull(TestHost.Find("ShowBeforeGoArea/" + held.name + "/Content"));
    }
}
