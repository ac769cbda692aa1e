/*
 * Drives the whole client through its game modes with scripted input, then checks what both sides
 * hold afterwards: the player's record in GSServerStandIn and the client's static state. LogIn is
 * the entry point of every test. It boots the program, creates an account, lets the test shape the
 * server record through setUp before the client reads it, and stops in the main menu. From there,
 * Open, ChooseFirstDeck and ClickObject move through the menus with clicks. TestHost.RunUntil
 * waits, with a time limit and a label, for each state the game reaches by itself. Server,
 * ServerMatch and the record's GetLong, GetString and List read back what the client's requests
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameSparks.Core;
using UnityEngine;
using Xunit;

/// <summary>
/// The game modes around a match: campaign, adventure, event campaign, multiplayer search and the ranked bot,
/// placement and leagues, leaderboards, friendly challenges, friends, spectating and the twitch bot. Each job is
/// followed as far as the server stand-in's plain answers take it (a match start and the Game scene loading, a
/// search that finds no human, a friend who is not online).
/// </summary>
public class ModesTests
{
    #region Helpers
    /// <summary>Registers a player who has finished onboarding (with setUp applied to the server's record of
    /// the player), logs in through the Login scene and waits in the main menu. Returns the player's id.</summary>
    private static string LogIn(Action<GSServerStandIn.PlayerRecord> setUp = null)
    {
        // The Login scene is waited for before the account exists, so the record, with setUp's
        // changes, is complete by the time the login click makes the client read it.
        TestHost.Boot();
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Login", 60f, "the Login scene");
        string id = GSServerStandIn.Instance.CreateAccount("tester", "secret", "tester@example.org");
        GSServerStandIn.PlayerRecord player = GSServerStandIn.Instance.Player(id);
        // Marking onboarding as finished is what lets the login below end in the MainMenu scene
        // that RunUntil waits for.
        player.SetLong("onboardingStatus", (long)Constants.UserOnBoardingStatus.FinishedUserOnBoarding);
        // setUp runs on the server record after the defaults above and before the login click, so
        // a test can override any field, such as campaignStatus or gold, and the client sees the
        // new value at its first read; null keeps the defaults.
        if (setUp != null)
        {
            setUp(player);
        }
        // The field takes the account's name, "tester", not its email address, and the login
        // succeeds with it.
        TestHost.Type("EmailInputField", "tester");
        TestHost.Type("PasswordInputField", "secret");
        TestHost.Click("LogInButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "MainMenu", 60f, "the main menu");
        // One extra second after the scene switch lets the main menu finish starting before the
        // test clicks in it.
        TestHost.Run(1f);
        return id;
    }

    /// <summary>Clicks a main-menu button and waits for its scene.</summary>
    private static void Open(string button, string scene)
    {
        TestHost.Click(button);
        // Ten seconds are allowed for the switch, then one more second of run time so that the new
        // scene's buttons exist before the next click.
        TestHost.RunUntil(() => TestHost.ActiveScene() == scene, 10f, "the " + scene + " scene");
        TestHost.Run(1f);
    }

    /// <summary>Clicks the first deck tile of the pre-match menu.</summary>
    private static void ChooseFirstDeck()
    {
        // The tiles are built after the menu opens, so the list is polled for up to five seconds
        // before index 0 is used; indexing an empty list would throw.
        TestHost.RunUntil(() => GameDeck.List != null && GameDeck.List.Count > 0, 5f, "the deck tiles");
        // UICamera.Click returns false when the object takes no click, which fails here with the
        // given message rather than later at a missing deck.
        Assert.True(UICamera.Click(GameDeck.List[0].gameObject), "the deck tile takes no click");
        TestHost.Frame();
        // A non-null Deck.Current after one frame proves the click chose a deck, which the play
        // and search buttons need.
        Assert.NotNull(Deck.Current);
    }

    private static GSServerStandIn.PlayerRecord Server(string id)
    {
        return GSServerStandIn.Instance.Player(id);
    }

    /// <summary>The match that the server started for the player (matchType, difficulty, the two decks).</summary>
    private static GSData ServerMatch(string id)
    {
        // Reads the currentMatch object from the player's record, which holds the matchType and
        // difficulty keys that the tests compare.
        return Server(id).Data.GetGSData("currentMatch");
    }

    /// <summary>The match has begun and is not held (its story or lines are over), on my turn, no turn change under way.</summary>
    private static bool MatchOnMyTurn()
    {
        // All four conditions must hold before a test ends the match by hand: the game has begun,
        // the hold for story lines is released, the turn is the player's, and no turn change is
        // running.
        return ZalteNia.GameManager.MeMB.BGameHasBegan && !ZalteNia.GameManager.BHoldGame && ZalteNia.GameManager.MeMB.IsMyTurn
            && !ZalteNia.GameManager.MeMB.BTurnChangingInProgress;
    }

    private static void ClickObject(GameObject go)
    {
        // The null check comes first, so a missing object fails with "no click on null" instead of
        // throwing inside UICamera.Click; one frame then lets the click take effect.
        Assert.True(go != null && UICamera.Click(go), "no click on " + (go == null ? "null" : go.name));
        TestHost.Frame();
    }
    #endregion

    #region Campaign
    /// <summary>A deck chosen on the open map enables Play; the stage's match (the stage's deck, its hero created
    /// at log-in) opens with its story lines, and its first win is reported: the stage is won, its reward given and
    /// the map is on the next stage.</summary>
    [Fact]
    public void Campaign_PlayFirstStage_TellsItsStoryAndAWinOpensTheNextStage()
    {
        string id = LogIn();
        Open("SinglePlayerButton", "SingleplayerMenu");
        TestHost.Click("CampaignModeButton");
        // With no stage won yet, the campaign opens on stage 1.
        Assert.Equal(1, Singleplayer.CampaignManager.CurrentStage);
        ChooseFirstDeck();

        TestHost.Click("PlayAgainstAISingleplayerButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Game", 20f, "the Game scene");
        // The server's record of the match shows that the start request went out as a Campaign
        // match.
        Assert.Equal("Campaign", ServerMatch(id).GetString("matchType"));
        // The first card of stage 1's AI deck is its hero: the server's match data must carry that
        // id as player 2's hero, and the card's reference must exist on the client.
        int stageHero = Singleplayer.CampaignCards.GetCardsForAIDeckForStage(1)[0];
        TestHost.RunUntil(() => ZalteNia.RedrawCardsCarousel.BInitiated, 30f, "the redraw");
        Assert.Equal(stageHero, ZalteNia.GameManager.serverMatchData.Player2.Deck.HeroID);
        Assert.NotNull(Card.Params.GetReferenceByID(stageHero));
        TestHost.Click("DoneRedrawingButton");
        // The story's first line is waited for only after the redraw is closed, and its text must
        // not be empty.
        TestHost.RunUntil(() => TestHost.Find("CampaignInGameDialogueManager/DialogueBubblePlayer/Message/Text") != null, 10f, "the story's first line");
        Assert.NotEmpty(TestHost.Find("CampaignInGameDialogueManager/DialogueBubblePlayer/Message/Text").GetComponent<TMPro.TextMeshPro>().text);
        TestHost.RunUntil(MatchOnMyTurn, 30f, "the match after the story, on my turn");

        // Gold is read before the match ends, so the stage reward shows up as an increase.
        long gold = Server(id).GetLong("gold");
        // Two round wins on player 1's board make EndGame end the match as the player's win, which
        // the stage status below bears out.
        ZalteNia.OwnerTools.GetBoard(ZalteNia.UserObject.Owner.Player1).Wins = 2;
        ZalteNia.GameManagerFunctions.EndGame(ZalteNia.GameManager.MeMB);
        TestHost.RunUntil(ZalteNia.EndGameResultsDisplay.GetIsVisible, 30f, "the results");
        TestHost.Run(3f);
        TestHost.Command("click EndGameResultsDisplay(Clone)");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "SingleplayerMenu", 30f, "the map after the results");

        // After the first win, campaignStatus goes from unset to 1, gold has risen and the map has
        // moved on to stage 2.
        Assert.Equal(1, Server(id).GetLong("campaignStatus"));
        Assert.True(Server(id).GetLong("gold") > gold, "no reward");
        Assert.Equal(2, Singleplayer.CampaignManager.CurrentStage);
    }

    /// <summary>The stage's match ended by its last round, won: the player's closing line shows, and the results
    /// only after the closing lines.</summary>
    [Fact]
    public void Campaign_StageMatchEnds_ShowsTheClosingLinesBeforeTheResults()
    {
        LogIn();
        Open("SinglePlayerButton", "SingleplayerMenu");
        TestHost.Click("CampaignModeButton");
        ChooseFirstDeck();
        TestHost.Click("PlayAgainstAISingleplayerButton");
        TestHost.RunUntil(() => ZalteNia.RedrawCardsCarousel.BInitiated, 50f, "the redraw");
        TestHost.Click("DoneRedrawingButton");
        TestHost.RunUntil(MatchOnMyTurn, 40f, "the match after the story, on my turn");

        // Setting the round to 3 with two wins makes the end of the current round end the match,
        // so the closing lines come through the round-end path rather than through EndGame.
        ZalteNia.GameManager.MeMB.CurrentRound = 3;
        ZalteNia.OwnerTools.GetBoard(ZalteNia.UserObject.Owner.Player1).Wins = 2;
        ZalteNia.GameManagerFunctions.EndCurrentRoundImplement(ZalteNia.GameManager.MeMB);
        // The line must start with "We Won!"; the ?. and == true keep the poll false while the
        // bubble does not exist yet.
        TestHost.RunUntil(() => TestHost.Find("CampaignInGameDialogueManager/DialogueBubblePlayer/Message/Text")?.GetComponent<TMPro.TextMeshPro>().text.StartsWith("We Won!") == true, 15f, "the player's closing line");
        // At the moment the closing line shows, the results must still be hidden; they are waited
        // for separately afterwards.
        Assert.False(ZalteNia.EndGameResultsDisplay.GetIsVisible());
        TestHost.RunUntil(ZalteNia.EndGameResultsDisplay.GetIsVisible, 30f, "the results");
    }

    /// <summary>
    /// Each row gives the stages won before, the stage played, the result, and the expected current
    /// and last won stage. Status 2 with stage 3 won moves the map to 4 and records 3 as
    /// LastWonStage. Status 5 means stage 3 was won before, so the stage stays 3 and LastWonStage
    /// stays -1. A loss changes nothing, and a win of the last stage, 15, leaves it current while
    /// recording it.
    /// </summary>
    [Theory]
    [InlineData(2, 3, true, 4, 3)]    // first win of stage 3: the map moves on to stage 4
    [InlineData(5, 3, true, 3, -1)]   // a stage won before: nothing moves
    [InlineData(2, 3, false, 3, -1)]  // a loss: nothing moves
    [InlineData(14, 15, true, 15, 15)] // the last stage stays the current one
    public void Campaign_EndOfGame_MovesOnOnlyAfterTheFirstWinOfTheStage(int campaignStatus, int stage, bool won, int stageAfter, int lastWon)
    {
        LogIn(p => p.SetLong("campaignStatus", campaignStatus));
        // Static campaign state is reset before CurrentStage is set, so no stage or LastWonStage
        // from an earlier test leaks into the case.
        Singleplayer.CampaignManager.ResetStaticVariables();
        Singleplayer.CampaignManager.CurrentStage = stage;
        bool reported = false;

        // The callback must be called in every case; otherwise reported stays false and the
        // assertion after it fails.
        Singleplayer.CampaignManager.OnEndGameHandler(won, () => reported = true);

        Assert.True(reported);
        Assert.Equal(stageAfter, Singleplayer.CampaignManager.CurrentStage);
        Assert.Equal(lastWon, Singleplayer.CampaignManager.LastWonStage);
    }

    /// <summary>
    /// With campaignStatus 5 the map is on stage 6, where act II must be bought. 500 gold buys it
    /// for 300 and leaves 200. 299 gold is one short, so nothing is taken and the gold purchase
    /// menu opens instead.
    /// </summary>
    [Theory]
    [InlineData(500, true)]
    [InlineData(299, false)]
    public void Campaign_BuyTheNextAct_TakesItsGoldPriceOrOpensTheGoldMenu(long gold, bool bought)
    {
        string id = LogIn(p => { p.SetLong("campaignStatus", 5); p.SetLong("gold", gold); });
        Open("SinglePlayerButton", "SingleplayerMenu");
        TestHost.Click("CampaignModeButton");
        Assert.Equal(6, Singleplayer.CampaignManager.CurrentStage);
        // The act is not owned before the purchase, so the check after it shows a real change.
        Assert.False(RWPlayer.Me.GetBHasVirtualGood(VirtualGood.Type.campaign_act2));

        TestHost.Click("UnlockActButton");
        TestHost.Run(1f);
        TestHost.Click("BuyCampaignActButton");
        TestHost.Run(1f);

        Assert.Equal(bought, RWPlayer.Me.GetBHasVirtualGood(VirtualGood.Type.campaign_act2));
        Assert.Equal(bought ? gold - 300 : gold, Server(id).GetLong("gold"));
        Assert.Equal(!bought, TestHost.Find("PurchaseGoldMenu(Clone)") != null);
    }

    /// <summary>Stage 5 ends act I: the map shows its play button; act II is asked for from stage 6 on.</summary>
    [Theory]
    [InlineData(4, 5, false)]
    [InlineData(5, 6, true)]
    public void Campaign_OpenTheMap_AsksForActIIFromStage6(int campaignStatus, int stage, bool bActAsked)
    {
        // The current stage is campaignStatus + 1. Status 4 gives stage 5, whose play button
        // shows. Status 5 gives stage 6, where the unlock button shows and the play button is
        // absent.
        LogIn(p => p.SetLong("campaignStatus", campaignStatus));
        Open("SinglePlayerButton", "SingleplayerMenu");
        TestHost.Click("CampaignModeButton");
        Assert.Equal(stage, Singleplayer.CampaignManager.CurrentStage);

        Assert.Equal(bActAsked, Singleplayer.UnlockActButton.IsVisible);
        Assert.Equal(!bActAsked, TestHost.Find("PlayAgainstAISingleplayerButton") != null);
    }
    #endregion

    #region Adventure
    /// <summary>
    /// Rows: 0 won stages gives stage 1 at Easy, 2 gives stage 3 at Normal, and 6 gives stage 7 at
    /// Expert; the difficulty is read from the server's record of the started match.
    /// </summary>
    [Theory]
    [InlineData(0, "Easy")]
    [InlineData(2, "Normal")]
    [InlineData(6, "Expert")]
    public void Adventure_PlayNextStage_StartsAnAdventureMatchAtTheStagesDifficulty(int wonStages, string difficulty)
    {
        string id = LogIn(p => p.SetLong("adventureStatus", wonStages));
        Open("AdventureButton", "AdventureMenu");
        // The current stage is one past adventureStatus.
        Assert.Equal(wonStages + 1, Adventure.AdventureManager.CurrentStage);
        ChooseFirstDeck();

        TestHost.Click("PlayAgainstAIAdventureButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Game", 20f, "the Game scene");

        Assert.Equal("Adventure", ServerMatch(id).GetString("matchType"));
        Assert.Equal(difficulty, ServerMatch(id).GetString("difficulty"));
    }

    [Fact]
    public void Adventure_OpenAWonStagesChest_GivesItsRewardOnce()
    {
        // One stage is won, and its reward "stage1" is still listed as available on the server.
        string id = LogIn(p => { p.SetLong("adventureStatus", 1); p.List("availableAdventureRewardsByStages").Add("stage1"); });
        Open("AdventureButton", "AdventureMenu");
        Adventure.AdventureMapReward chest = Adventure.AdventureMapReward.All[1];
        // The won stage's chest must be openable before the click, so the check afterwards shows
        // the change.
        Assert.True(chest.BCanBeOpened);
        long gold = RWPlayer.Me.Gold;

        ClickObject(chest.gameObject);
        TestHost.Run(1f);

        Assert.False(chest.BCanBeOpened);
        Assert.True(Adventure.AdventureRewardsPanel.IsVisible);
        // Opening removes the stage's entry from the server's list, so the chest cannot be opened
        // a second time, and the client's gold then matches the server's.
        Assert.Empty(Server(id).List("availableAdventureRewardsByStages"));
        Assert.True(RWPlayer.Me.Gold > gold);
        Assert.Equal(Server(id).GetLong("gold"), RWPlayer.Me.Gold);
    }

    [Fact]
    public void Adventure_Reset_StartsTheMapAgainAndUsesAReset()
    {
        // With four stages won and one reset left, the map is on stage 5.
        string id = LogIn(p => { p.SetLong("adventureStatus", 4); p.SetLong("adventureResetsAvailable", 1); });
        Open("AdventureButton", "AdventureMenu");
        Assert.Equal(5, Adventure.AdventureManager.CurrentStage);

        TestHost.Click("ResetAdventureButton");
        TestHost.Run(3f);

        // After the reset the scene is still AdventureMenu, adventureStatus and the reset count
        // are both 0 on the server, and the client's stage and reset count follow them.
        Assert.Equal("AdventureMenu", TestHost.ActiveScene());
        Assert.Equal(0, Server(id).GetLong("adventureStatus"));
        Assert.Equal(0, Server(id).GetLong("adventureResetsAvailable"));
        Assert.Equal(1, Adventure.AdventureManager.CurrentStage);
        Assert.Equal(0, RWPlayer.Me.adventureResetsAvailable);
    }

    /// <summary>
    /// 1000 gold buys the TypeB map for 400 and leaves 600; 399 is one short, so the map stays
    /// TypeA, the gold is kept and the gold purchase menu opens.
    /// </summary>
    [Theory]
    [InlineData(1000, true)]
    [InlineData(399, false)]
    public void Adventure_UpgradeToTheNextMap_TakesItsGoldPriceOrOpensTheGoldMenu(long gold, bool bought)
    {
        string id = LogIn(p => { p.SetLong("adventureStatus", 5); p.SetLong("gold", gold); });
        Open("AdventureButton", "AdventureMenu");
        // The pay button only exists once the upgrade type button has opened its panel.
        Assert.Null(TestHost.Find("UpgradeAdventurePayButton"));

        TestHost.Click("UpgradeAdventureTypeButton");
        TestHost.Run(0.5f);
        TestHost.Click("UpgradeAdventurePayButton");
        TestHost.Run(3f);

        Assert.Equal(bought ? Adventure.AdventureMap.Type.TypeB : Adventure.AdventureMap.Type.TypeA, RWPlayer.Me.GetAdventureType());
        Assert.Equal(bought ? gold - 400 : gold, Server(id).GetLong("gold"));
        Assert.Equal(!bought, TestHost.Find("PurchaseGoldMenu(Clone)") != null);
    }
    #endregion

    #region Multiplayer matchmaking
    [Fact]
    public void Multiplayer_FindMatch_SearchesAndGivesUpWhenTheServerFindsNoHuman()
    {
        // Unranked: a ranked search that finds no human turns into a ranked-bot match.
        string id = LogIn(p => p.Object("playerPrefs")["LastMultiplayerMatchType"] = "UnRanked");
        Open("MultiplayerButton", "MultiplayerMenu");
        // Before a deck is chosen the button is disabled: a click starts nothing (and does not block the next).
        TestHost.Command("click FindMatchButton");
        Assert.False(Multiplayer.SearchingForGamePanel.IsVisible);
        ChooseFirstDeck();

        // Once a deck is chosen, the same button starts the search: the panel shows, the player's
        // status is SearchingForAGame and the server record has searchingForMatch set.
        TestHost.Click("FindMatchButton");
        TestHost.Run(1f);
        Assert.True(Multiplayer.SearchingForGamePanel.IsVisible);
        Assert.Equal(Constants.PLAYERSTATUS.SearchingForAGame, RWPlayer.Me.playerStatus);
        Assert.NotNull(Server(id).GetString("searchingForMatch"));
        // No other player is searching, so the indicator of searching players stays off.
        Assert.False(PlayersAreSearchingForMatchIndicator.BPlayersAreSearchingForGame);

        // The search gives up by itself within 60 seconds; the server key is then cleared and the
        // player's status is back to the multiplayer menu.
        TestHost.RunUntil(() => !Multiplayer.SearchingForGamePanel.IsVisible, 60f, "the search to give up");
        Assert.Null(Server(id).GetString("searchingForMatch"));
        Assert.Equal(Constants.PLAYERSTATUS.InMultiplayerMenu, RWPlayer.Me.playerStatus);
        Assert.Equal("MultiplayerMenu", TestHost.ActiveScene());
    }
    #endregion

    #region Ranked bot
    [Fact]
    public void RankedBot_NoHumanFoundWhileSearching_PlaysARankedBotMatchWhoseEndShowsThePlacement()
    {
        // Unlike the unranked search above, no LastMultiplayerMatchType is set here, and the
        // search ends in a RankedBot match.
        string id = LogIn();
        Open("MultiplayerButton", "MultiplayerMenu");
        ChooseFirstDeck();
        Assert.True(RankedBotManager.IsOn);

        // Command's reply for the click must be empty.
        Assert.Equal(string.Empty, TestHost.Command("click FindMatchButton"));
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Game", 60f, "the ranked bot match");
        Assert.Equal("RankedBot", ServerMatch(id).GetString("matchType"));
        TestHost.RunUntil(() => ZalteNia.GameManager.MeMB != null && ZalteNia.GameManager.MeMB.BGameHasBegan, 60f, "the match to begin");
        // The league icon's rating text is "?" in this match, which ends in the placement view.
        Assert.Equal("?", TestHost.Find("UserBoardPlayer1/PlayerLeagueIcon/League/Rating").GetComponent<TMPro.TextMeshPro>().text);

        // Forfeiting loses the match, which is what the first placement slot shows below.
        Assert.Equal(string.Empty, TestHost.Command("click ForfeitGameButton"));
        // The results (once their display is built) wait for a click before the next scene.
        TestHost.RunUntil(() => TestHost.ActiveScene() == "EndGameMenu" || ClickResults(), 60f, "the end-game screen");
        TestHost.Run(2f);

        // After the forfeit, the server rating is 980, the first placement slot shows lost and the
        // second waits in the queue.
        Assert.Equal(980, Server(id).GetLong("rating"));
        Assert.NotNull(TestHost.Find("PlacementMatch1/lost"));
        Assert.NotNull(TestHost.Find("PlacementMatch2/inQueue"));
    }

    /// <summary>Clicks the match's results while they show; false (the next scene is what is waited for).</summary>
    private static bool ClickResults()
    {
        // The results display is looked up on every poll, because it is null until it is built.
        ZalteNia.EndGameResultsDisplay results = UnityEngine.Object.FindObjectOfType<ZalteNia.EndGameResultsDisplay>();
        if (results != null && ZalteNia.EndGameResultsDisplay.GetIsVisible())
        {
            UICamera.Click(results.gameObject);
        }
        // Always false, so the caller's RunUntil ends only through its other condition.
        return false;
    }

    /// <summary>The player lets the turn's time run out in a ranked bot match (the turn that the server
    /// keeps, announced with its time, is set as started long ago): the server's EndTurn ends it by time-up, the
    /// player's board plays a card by itself, and the bot's turn follows.</summary>
    [Fact]
    public void RankedBot_TurnTimeRunsOut_TheTurnEndsByTimeUpAndTheMatchGoesOn()
    {
        string id = LogIn();
        Open("MultiplayerButton", "MultiplayerMenu");
        ChooseFirstDeck();
        TestHost.Click("FindMatchButton");
        ZalteNia.GameManager gm = null;
        // The wait assigns gm and requires the server's currentTurn to carry the same turn number
        // as the client's, so the time-up below hits the turn the client is showing.
        TestHost.RunUntil(() => (gm = ZalteNia.GameManager.MeMB) != null && gm.BGameHasBegan && gm.CurrentPlayerTurn == RWUtils.Me
            && Server(id).Data.GetGSData("currentTurn") != null && Server(id).Data.GetGSData("currentTurn").GetLong("turn") == gm.CurrentTurn, 120f, "my timed turn");
        // The server announces 60 seconds for the turn.
        Assert.Equal(60, Server(id).Data.GetGSData("currentTurn").GetLong("turnTime"));
        // Hand size is taken before the time-up to count the card that is played automatically.
        int hand = ZalteNia.OwnerTools.GetHand(RWUtils.Me).Cards.Count;

        // Setting started to 0 puts the turn's start far in the past, so the server's EndTurn
        // treats its 60 seconds as spent.
        Server(id).Object("currentTurn")["started"] = 0L;
        TestHost.RunUntil(() => gm.CurrentPlayerTurn != RWUtils.Me, 10f, "the turn's end by time-up");
        // TurnsTimeEnded holds an entry for the player, and the hand is one card smaller: for
        // example, 5 cards before leaves 4 after.
        Assert.Contains(gm.TurnsTimeEnded, x => x.player == RWUtils.Me);
        Assert.Equal(hand - 1, ZalteNia.OwnerTools.GetHand(RWUtils.Me).Cards.Count);
        // The match goes on: the bot's turn ends and the player's turn comes back within 30
        // seconds.
        TestHost.RunUntil(() => gm.CurrentPlayerTurn == RWUtils.Me, 30f, "my next turn after the bot's");
    }
    #endregion

    #region Placement, league, end-game screen
    /// <summary>
    /// With 8 earlier results plus the won match there are 9, so placement goes on: slot 9 shows
    /// won and slot 10 waits. With 9 earlier results this match makes 10, which ends placement and
    /// shows the finished panel instead.
    /// </summary>
    [Theory]
    [InlineData(8, EndGame.EGManager.Mode.PlacementMatches)]
    [InlineData(9, EndGame.EGManager.Mode.FinishedPlacement)]
    public void EndGame_AfterARankedGame_ShowsThePlacementUntilTheTenthResult(int resultsBefore, EndGame.EGManager.Mode shown)
    {
        // The server list is filled before log-in, alternating long 0 and 1, and the client's
        // PlacementMatchesStatus must hold the same count after reading it.
        LogIn(p => { for (int i = 0; i < resultsBefore; i++) p.List("matchesPlacement").Add((long)(i % 2)); });
        Assert.True(RWPlayer.Me.PlacementMatchesStatus.Count == resultsBefore);
        UserProfile.SetMatchType(Constants.MatchType.Ranked);
        // Ranked is set first, so SetAsPlacementMatchIfNeeded sees a ranked match and, with fewer
        // than ten results, marks the player as in placement.
        RWPlayer.Me.SetAsPlacementMatchIfNeeded();
        Assert.True(RWPlayer.Me.BInPlacementMatche);
        // The won match is added on the client before the end scene loads, so the end screen
        // counts it.
        RWPlayer.Me.PlacementMatchesStatus.Add(EndGame.EGPlacementState.Won);

        UnityEngine.SceneManagement.SceneManager.LoadScene(Constants.GetEndGameSceneName());
        TestHost.RunUntil(() => TestHost.ActiveScene() == "EndGameMenu", 10f, "the end-game screen");
        TestHost.Run(4f);

        Assert.Equal(shown == EndGame.EGManager.Mode.PlacementMatches, TestHost.Find("EGPlacementMatchesPanel") != null);
        Assert.Equal(shown == EndGame.EGManager.Mode.FinishedPlacement, TestHost.Find("EGFinishedPlacementPanel") != null);
        if (shown == EndGame.EGManager.Mode.PlacementMatches)
        {
            Assert.NotNull(TestHost.Find("PlacementMatch" + (resultsBefore + 1) + "/won"));
            Assert.NotNull(TestHost.Find("PlacementMatch" + (resultsBefore + 2) + "/inQueue"));
        }
    }

    /// <summary>The server records a drawn placement match as 0.5.</summary>
    [Fact]
    public void EndGame_AfterADrawnPlacementMatch_ShowsItAsDraw()
    {
        // The value is a double, 0.5, beside the long 0 and 1 used elsewhere; slot 1 must show it
        // as draw.
        LogIn(p => p.List("matchesPlacement").Add(0.5));
        UserProfile.SetMatchType(Constants.MatchType.Ranked);
        RWPlayer.Me.SetAsPlacementMatchIfNeeded();

        UnityEngine.SceneManagement.SceneManager.LoadScene(Constants.GetEndGameSceneName());
        TestHost.RunUntil(() => TestHost.ActiveScene() == "EndGameMenu", 10f, "the end-game screen");
        TestHost.Run(4f);

        Assert.NotNull(TestHost.Find("PlacementMatch1/draw"));
    }

    [Fact]
    public void EndGame_AfterPlacement_ShowsThePlayerStatusWithTheRatingChange()
    {
        // Ten results mean placement is over, so SetAsPlacementMatchIfNeeded leaves
        // BInPlacementMatche false.
        LogIn(p => { for (int i = 0; i < 10; i++) p.List("matchesPlacement").Add(1L); });
        UserProfile.SetMatchType(Constants.MatchType.Ranked);
        RWPlayer.Me.SetAsPlacementMatchIfNeeded();
        Assert.False(RWPlayer.Me.BInPlacementMatche);
        // 1090 before and 1115 after give 1115 - 1090 = 25, shown as "+25" beside the new rating
        // "1115".
        EndGame.EGPlayerStatusPanel.MyParams = new EndGame.EGPlayerStatusPanel.Params { ratingBeforeMatch = 1090, ratingAfterMatch = 1115 };

        UnityEngine.SceneManagement.SceneManager.LoadScene(Constants.GetEndGameSceneName());
        TestHost.RunUntil(() => TestHost.ActiveScene() == "EndGameMenu", 10f, "the end-game screen");
        TestHost.Run(3f);

        Assert.NotNull(TestHost.Find("EGPlayerStatusPanel"));
        Assert.Null(TestHost.Find("EGPlacementMatchesPanel"));
        Assert.Equal("+25", TestHost.Find("EGPlayerStatusPanel/RatingChange").GetComponent<TMPro.TextMeshPro>().text);
        Assert.Equal("1115", TestHost.Find("EGPlayerStatusPanel/Rating").GetComponent<TMPro.TextMeshPro>().text);
    }

    /// <summary>
    /// The rows mark the league boundaries: 1099 is still Bronze and 1100 is Silver, 1650 reaches
    /// Master and 2400 reaches Archon.
    /// </summary>
    [Theory]
    [InlineData(0, League.Name.Bronze)]
    [InlineData(1099, League.Name.Bronze)]
    [InlineData(1100, League.Name.Silver)]
    [InlineData(1650, League.Name.Master)]
    [InlineData(2400, League.Name.Archon)]
    public void League_ByRating_IsTheHighestLeagueTheRatingReaches(long rating, League.Name league)
    {
        LogIn();
        Assert.Equal(league, League.GetLeagueByRating(rating).name);
    }

    /// <summary>A league's season-end reward that the server granted and noted in the player's record shows at
    /// log-in: its chests open one by one to the rewards, Collect closes the panel, and the chest is the player's.</summary>
    [Fact]
    public void SeasonEnd_GrantedLeagueReward_ShowsItsChestsAtLogIn()
    {
        LogIn(p =>
        {
            // The Leagues reward for Gold bundles 300 gold and a chest2, and the chest2 is also
            // put in the record's virtualGoods, so the player owns it from log-in on.
            p.List("rewardsDetails").Add(new Dictionary<string, object> { { "type", "Leagues" }, { "name", "Gold" },
                { "rewardBundle", new Dictionary<string, object> { { "gold", 300L }, { "virtualGoods", new List<object> { "chest2" } } } } });
            p.Object("virtualGoods")["chest2"] = 1L;
        });
        TestHost.RunUntil(() => TestHost.Find("EndSeasonRewardChest3") != null, 10f, "the season-end chests");
        // The panel is built once the third chest exists; the chests are then opened in order 1 to
        // 3, two seconds apart.
        for (int i = 1; i <= 3; i++)
        {
            TestHost.Run(2f);
            TestHost.Click("EndSeasonRewardChest" + i);
        }
        TestHost.Run(6f);

        // The panel names the league, chest 2 shows "1 chest2", and Collect must remove the panel.
        Assert.Equal("Gold", TestHost.Find("EndSeasonRewardsMenuPanel(Clone)/League").GetComponent<UILabel>().text);
        Assert.Equal("1 chest2", TestHost.Find("EndSeasonRewardChest2/Amount").GetComponent<TMPro.TextMeshPro>().text);
        TestHost.Click("EndSeasonRewardsCollectButton");
        TestHost.Run(2f);
        Assert.Null(TestHost.Find("EndSeasonRewardsMenuPanel(Clone)"));
        Assert.True(RWPlayer.Me.GetBHasVirtualGood(VirtualGood.Type.chest2));
    }
    #endregion

    #region Leaderboard and season match history
    [Fact]
    public void Leaderboard_Open_ListsThePlayersByRating()
    {
        string id = LogIn(p =>
        {
            // Two more accounts, rated 1500 and 900, are created in setUp so they exist before the
            // log-in; the tester's rating lies between them.
            GSServerStandIn.Instance.Player(GSServerStandIn.Instance.CreateAccount("best", "secret")).SetLong("rating", 1500);
            GSServerStandIn.Instance.Player(GSServerStandIn.Instance.CreateAccount("worst", "secret")).SetLong("rating", 900);
        });
        Open("MultiplayerButton", "MultiplayerMenu");

        TestHost.Click("OpenLeaderboardMenuButton");
        TestHost.RunUntil(() => LeaderboardMenu.Instance != null && !LeaderboardMenu.Instance.BLoading, 5f, "the leaderboard");

        // Entries come sorted by rating with ranks 1 to 3, and the tester's own entry, second, is
        // marked BIsMe.
        Assert.Equal(new[] { "best", "tester", "worst" }, LeaderboardMenu.Instance.Entries.Select(x => x.DisplayName).ToArray());
        Assert.Equal(new long[] { 1, 2, 3 }, LeaderboardMenu.Instance.Entries.Select(x => x.Rank).ToArray());
        Assert.True(LeaderboardMenu.Instance.Entries[1].BIsMe);
    }

    [Fact]
    public void Leaderboard_TopTab_AddsTheFirstPlayersToThoseAroundThePlayer()
    {
        LogIn(p =>
        {
            // Twenty players rated 2000 down to 1981 all rank above the tester, who is 21st.
            for (int i = 0; i < 20; i++)
            {
                GSServerStandIn.Instance.Player(GSServerStandIn.Instance.CreateAccount("player" + i, "secret")).SetLong("rating", 2000 - i);
            }
        });
        Open("MultiplayerButton", "MultiplayerMenu");
        TestHost.Command("click OpenLeaderboardMenuButton");
        // The default list is the one around the player: it starts at rank 14, seven places above
        // rank 21.
        Assert.Equal(14, LeaderboardMenu.Instance.Entries.First().Rank);

        TestHost.Command("click Top");
        // The Top tab lists ranks 1 to 21 without a gap, ending with the tester.
        Assert.Equal(Enumerable.Range(1, 21).Select(x => (long)x).ToArray(), LeaderboardMenu.Instance.Entries.Select(x => x.Rank).ToArray());
        Assert.Equal("tester", LeaderboardMenu.Instance.Entries.Last().DisplayName);
    }

    [Fact]
    public void SeasonMatchHistory_Open_ListsTheSeasonsMatchesNewestFirst()
    {
        LogIn(p =>
        {
            // Two ranked matches are dated 1000 and 2000; the later one, against "second" with
            // -15, must come first, then "first" with 20.
            p.List("matchHistory").Add(new Dictionary<string, object> { { "matchType", "Ranked" }, { "result", "won" }, { "race", "Humans" }, { "opponent", "first" }, { "ratingChange", 20L }, { "date", 1000L } });
            p.List("matchHistory").Add(new Dictionary<string, object> { { "matchType", "Ranked" }, { "result", "lost" }, { "race", "Nature" }, { "opponent", "second" }, { "ratingChange", -15L }, { "date", 2000L } });
        });
        Open("MultiplayerButton", "MultiplayerMenu");

        TestHost.Click("OpenSeasonMatchHistoryMenuButton");
        TestHost.RunUntil(() => SeasonMatchHistoryMenu.Instance != null && !SeasonMatchHistoryMenu.Instance.BLoading, 5f, "the match history");

        Assert.Equal(new[] { "second", "first" }, SeasonMatchHistoryMenu.Instance.Matches.Select(x => x.Opponent).ToArray());
        Assert.Equal(new long[] { -15, 20 }, SeasonMatchHistoryMenu.Instance.Matches.Select(x => x.RatingChange).ToArray());
    }
    #endregion

    #region Friendly challenge, friends, spectating
    /// <summary>Makes "buddy" and the tester friends, or buddy's friend request to the tester, on the server.</summary>
    private static string Buddy(GSServerStandIn.PlayerRecord me, bool bFriends)
    {
        // Buddy's account is created inside the tester's setUp, before the log-in, so the friend
        // data is on the server when the client reads it.
        string buddy = GSServerStandIn.Instance.CreateAccount("buddy", "secret", "buddy@example.org");
        GSServerStandIn.PlayerRecord other = GSServerStandIn.Instance.Player(buddy);
        if (bFriends)
        {
            // Friendship is stored on both records, each listing the other's id.
            me.List("friends").Add(buddy);
            other.List("friends").Add(me.Id);
            return buddy;
        }
        // Otherwise buddy's request is stored with the tester as receiver and with status
        // "request".
        Dictionary<string, object> request = new Dictionary<string, object> { { "friendRequestId", "request1" }, { "senderId", buddy },
            { "receiverId", me.Id }, { "senderDisplayName", "buddy" }, { "receiverDisplayName", "tester" }, { "friendStatus", "request" } };
        me.List("friendRequests").Add(request);
        // The sender gets a copy of the dictionary, so the two records never share one object, and
        // a change to one list's entry leaves the other as it was.
        other.List("friendRequests").Add(new Dictionary<string, object>(request));
        return buddy;
    }

    private static Friend OpenFriendsAndFind(string name)
    {
        // The friend list must show at once after the click; the named friend is then polled for
        // in UserProfile's data for up to five seconds.
        TestHost.Click("FriendListMenuButton");
        Assert.True(FriendListMenu.IsVisible);
        TestHost.RunUntil(() => UserProfile.CurrentData.Friends.Exists(x => x.DisplayName == name), 5f, name + " in the friend list");
        return UserProfile.CurrentData.Friends.Find(x => x.DisplayName == name);
    }

    [Fact]
    public void Friends_FindAPlayer_SendsAFriendRequestThatWaits()
    {
        // The setUp only creates buddy's account so that the search below can find it; the
        // tester's record is untouched.
        string id = LogIn(p => GSServerStandIn.Instance.CreateAccount("buddy", "secret", "buddy@example.org"));
        TestHost.Click("FriendListMenuButton");

        TestHost.Type("FindInput", "buddy");
        // Submitting the typed name sends the request: the server keeps one friendRequests entry,
        // and buddy shows as pending with a row named Friend_ plus the player id.
        Assert.True(UICamera.Submit(TestHost.Find("FindInput")));
        TestHost.Run(1f);

        Assert.Single(Server(id).List("friendRequests"));
        Friend buddy = UserProfile.CurrentData.Friends.Single(x => x.DisplayName == "buddy");
        Assert.Equal(FriendStatus.pending, buddy.friendStatus);
        Assert.NotNull(TestHost.Find("Friend_" + buddy.PlayerId));
    }

    [Fact]
    public void Friends_FindAnUnknownPlayer_SaysNotFound()
    {
        string id = LogIn();
        TestHost.Click("FriendListMenuButton");

        // A name with no account sends nothing, and the notice reads "Player not found."
        TestHost.Type("FindInput", "nobody");
        Assert.True(UICamera.Submit(TestHost.Find("FindInput")));
        TestHost.Run(1f);

        Assert.Empty(Server(id).List("friendRequests"));
        Assert.Equal("Player not found.", TestHost.Find("FriendListMenu/Notice").GetComponent<UILabel>().text);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Friends_AnswerARequest_MakesFriendsOnlyWhenAccepted(bool accept)
    {
        string buddyId = null;
        // buddyId is captured from the setUp lambda, which runs inside LogIn before the id is
        // needed for the clicks.
        string id = LogIn(p => buddyId = Buddy(p, false));
        Friend buddy = OpenFriendsAndFind("buddy");
        Assert.Equal(FriendStatus.request, buddy.friendStatus);

        // Accepting is a click on the friend's row itself; declining is a click on the
        // DeclineRequestButton inside it.
        TestHost.Command("click Friend_" + buddyId + (accept ? "" : "/DeclineRequestButton"));

        // Either answer clears the request; only acceptance adds each id to the other's friends on
        // the server and a normal friend on the client.
        Assert.Empty(Server(id).List("friendRequests"));
        Assert.Equal(accept, Server(id).List("friends").Contains(buddyId));
        Assert.Equal(accept, Server(buddyId).List("friends").Contains(id));
        Assert.Equal(accept, UserProfile.CurrentData.Friends.Exists(x => x.PlayerId == buddyId && x.friendStatus == FriendStatus.normal));
    }

    [Fact]
    public void Friends_RemoveAFriend_EndsTheFriendshipForBoth()
    {
        string buddyId = null;
        string id = LogIn(p => buddyId = Buddy(p, true));
        OpenFriendsAndFind("buddy");

        // Removing empties the friends list on both records and drops buddy from the client's
        // list.
        TestHost.Command("click Friend_" + buddyId + "/RemoveFriendButton");

        Assert.Empty(Server(id).List("friends"));
        Assert.Empty(Server(buddyId).List("friends"));
        Assert.DoesNotContain(UserProfile.CurrentData.Friends, x => x.PlayerId == buddyId);
    }

    [Fact]
    public void Friends_Chat_ShowsTheSentLineInTheFriendsChat()
    {
        string buddyId = null;
        LogIn(p => buddyId = Buddy(p, true));
        Friend buddy = OpenFriendsAndFind("buddy");
        // Clicking the row makes buddy the chosen friend, the same object that OpenFriendsAndFind
        // returned, so the chat goes to that friend.
        ClickObject(TestHost.Find("Friend_" + buddyId));
        Assert.Same(buddy, FriendListMenu.Instance.ChosenFriend);

        TestHost.Type("ChatInput", "hello there");
        Assert.True(UICamera.Submit(TestHost.Find("ChatInput")));
        TestHost.Run(1f);

        // The sent line is the last chat history entry and appears in the chat label, and the
        // input is emptied after the submit.
        Assert.Equal("hello there", buddy.chatHistory.Last().Text);
        Assert.Contains("hello there", TestHost.Find("FriendListMenu/Chat").GetComponent<UILabel>().text);
        Assert.Equal(string.Empty, TestHost.Find("ChatInput").GetComponent<UIInput>().value);
    }

    [Fact]
    public void FriendlyChallenge_InviteAFriendWhoIsNotOnline_EndsTheInvitation()
    {
        string buddyId = null;
        LogIn(p => buddyId = Buddy(p, true));
        OpenFriendsAndFind("buddy");
        TestHost.Command("click Friend_" + buddyId);

        // Buddy is not online, so the challenge ends at once in CanceledByOtherFriend mode with
        // the menu shown, and the scene stays MainMenu.
        TestHost.Command("click ChallengeButton");
        Assert.Equal(FriendlyChallenge.FriendlyChallengeMenu.Mode.CanceledByOtherFriend, FriendlyChallenge.FriendlyChallengeMenu.CurrentMode);
        Assert.True(FriendlyChallenge.FriendlyChallengeMenu.IsVisible);
        Assert.Equal("MainMenu", TestHost.ActiveScene());

        // Closed, the invitation is over: the friend can be challenged again.
        TestHost.Command("click CloseButton");
        Assert.False(FriendlyChallenge.FriendlyChallengeMenu.IsVisible);
        // Closing clears the friend being challenged, which is what lets the second challenge open
        // the menu again.
        Assert.Null(RWPlayer.Me.currentChallengingFriend);
        TestHost.Command("click ChallengeButton");
        Assert.True(FriendlyChallenge.FriendlyChallengeMenu.IsVisible);
    }

    [Fact]
    public void Spectate_AFriendWhoIsNotOnline_IsRefused()
    {
        string buddyId = null;
        LogIn(p => buddyId = Buddy(p, true));
        OpenFriendsAndFind("buddy");

        // Spectating an offline friend shows the notice with buddy's name and does not enter
        // spectate mode.
        TestHost.Command("click Friend_" + buddyId + "/SpectateFriendButton");

        Assert.Equal("buddy - cannot be watched now.", TestHost.Find("FriendListMenu/Notice").GetComponent<UILabel>().text);
        Assert.False(ZalteNia.GameManager.BSpectateMode);
        Assert.Equal("MainMenu", TestHost.ActiveScene());
    }
    #endregion

    #region Event campaign
    /// <summary>The stage's cutscene, then its match against the stage's boss (created at log-in) with its story
    /// lines; a win is reported and the stage's reward opens on the way back to the Event scene.</summary>
    [Fact]
    public void EventCampaign_PlayAStage_AfterTheCutsceneTheBossMatchIsWonAndItsRewardOpens()
    {
        string id = LogIn(p => p.SetLong("campaignStatus", 5));
        Open("EventButton", "EventMenu");
        // Opening the event menu sets the event campaign flag, and the stage's cutscene plays with
        // the boss's lines before a deck can be chosen.
        Assert.True(EventCampaign.ECManager.InEventCampaign);
        TestHost.RunUntil(() => TestHost.Find("DialogueBubbleOpponent/Message") != null, 10f, "the boss's first line");
        Assert.True(EventCampaign.ECCutsceneManager.bIsPlaying);
        TestHost.RunUntil(() => !EventCampaign.ECCutsceneManager.bIsPlaying, 60f, "the end of the cutscene");
        ChooseFirstDeck();

        TestHost.Click("ECPlayAgainstAIButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Game", 20f, "the Game scene");
        Assert.Equal("EventCampaign", ServerMatch(id).GetString("matchType"));
        // As in the campaign, the first card of stage 1's AI deck is the boss hero that the
        // server's match gives player 2.
        int boss = EventCampaign.ECCards.GetCardsForAIDeckForStage(1)[0];
        TestHost.RunUntil(() => ZalteNia.RedrawCardsCarousel.BInitiated, 30f, "the redraw");
        Assert.Equal(boss, ZalteNia.GameManager.serverMatchData.Player2.Deck.HeroID);
        Assert.NotNull(Card.Params.GetReferenceByID(boss));
        TestHost.Click("DoneRedrawingButton");
        TestHost.RunUntil(() => TestHost.Find("ECInGameDialogueManager/DialogueBubblePlayer/Message/Text") != null, 10f, "the stage's first line");
        TestHost.RunUntil(MatchOnMyTurn, 30f, "the match after the lines, on my turn");

        ZalteNia.OwnerTools.GetBoard(ZalteNia.UserObject.Owner.Player1).Wins = 2;
        ZalteNia.GameManagerFunctions.EndGame(ZalteNia.GameManager.MeMB);
        TestHost.RunUntil(ZalteNia.EndGameResultsDisplay.GetIsVisible, 30f, "the results");
        // Gold is read only once the results show, so the wait below ends when the reward given on
        // the way back to EventMenu has raised it.
        long gold = Server(id).GetLong("gold");
        TestHost.Run(3f);
        TestHost.Command("click EndGameResultsDisplay(Clone)");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "EventMenu" && Server(id).GetLong("gold") > gold, 30f, "the stage's reward");

        // The client's gold matches the server's, and the event campaign is on stage 2.
        Assert.Equal(Server(id).GetLong("gold"), RWPlayer.Me.Gold);
        Assert.Equal(2, EventCampaign.ECManager.CurrentStage);
    }
    #endregion

    #region Twitch bot
    [Fact]
    public void TwitchBot_AfterLogIn_QueuesForMultiplayerByItselfAndAgainWhenNoHumanIsFound()
    {
        // The finally block turns both static flags off even when a wait fails, so later tests do
        // not start with the bot queueing on its own.
        try
        {
            // Set after the boot, which starts from a fresh program's statics.
            string id = LogIn(x =>
            {
                ZalteNia.GamePlaySettingsManager.BNetworkAutomaticDebuggingMode = true;
                ZalteNia.GamePlaySettingsManager.BTwitchBotOn = true;
            });
            // Without any click, the bot chooses a deck and starts a search from MultiplayerMenu.
            TestHost.RunUntil(() => Server(id).GetString("searchingForMatch") != null, 20f, "the first search");
            Assert.Equal("MultiplayerMenu", TestHost.ActiveScene());
            Assert.NotNull(Deck.Current);

            // The search key clears when no human is found, then the bot's next search sets it
            // again, still in MultiplayerMenu.
            TestHost.RunUntil(() => Server(id).GetString("searchingForMatch") == null, 60f, "no human found");
            TestHost.RunUntil(() => Server(id).GetString("searchingForMatch") != null, 30f, "the search again");
            Assert.Equal("MultiplayerMenu", TestHost.ActiveScene());
        }
        finally
        {
            ZalteNia.GamePlaySettingsManager.BNetworkAutomaticDebuggingMode = false;
            ZalteNia.GamePlaySettingsManager.BTwitchBotOn = false;
        }
    }
    #endregion

    #region Campaign card upgrades
    /// <summary>Stage 1 upgrades Town Guard (21) to Exiled Guard (167): its first win is recorded with the upgrade,
    /// the map shows the upgrade panel, and the player's copies are the upgraded card.</summary>
    [Fact]
    public void Campaign_FirstWinOfAStageWithAnUpgrade_RecordsItAndShowsTheUpgradePanel()
    {
        string id = LogIn();
        Open("SinglePlayerButton", "SingleplayerMenu");
        TestHost.Click("CampaignModeButton");
        // Before the win, card 167 is not shown among the deck builder's available cards.
        Assert.False(DeckBuilder.DeckBuilderManager.GetBShouldCardBeVisibleInAvailableCardsSection(167));
        ChooseFirstDeck();
        TestHost.Click("PlayAgainstAISingleplayerButton");
        TestHost.RunUntil(() => ZalteNia.RedrawCardsCarousel.BInitiated, 50f, "the redraw");
        TestHost.Click("DoneRedrawingButton");
        TestHost.RunUntil(MatchOnMyTurn, 40f, "the match after the story, on my turn");

        // The match is won through the same two-win EndGame path as in the first campaign test.
        ZalteNia.OwnerTools.GetBoard(ZalteNia.UserObject.Owner.Player1).Wins = 2;
        ZalteNia.GameManagerFunctions.EndGame(ZalteNia.GameManager.MeMB);
        TestHost.RunUntil(ZalteNia.EndGameResultsDisplay.GetIsVisible, 30f, "the results");
        TestHost.Run(3f);
        TestHost.Command("click EndGameResultsDisplay(Clone)");
        TestHost.RunUntil(() => TestHost.Find("UpgradeCardPanel(Clone)") != null, 30f, "the upgrade panel");

        Assert.Equal(167, TestHost.Find("UpgradeCardPanel(Clone)/ToCard").GetComponent<Card>().ID);
        // The upgradedCards list holds exactly one entry, a dictionary read through GSData, going
        // from 21 to 167.
        GSData upgrade = new GSData((Dictionary<string, object>)Server(id).List("upgradedCards").Single());
        Assert.Equal(21, upgrade.GetInt("from"));
        Assert.Equal(167, upgrade.GetInt("to"));
        // On the client, the upgrade map sends 21 to 167, the collection holds three copies of 167
        // and none of 21, and the deck builder now shows 167 and hides 21.
        Assert.Equal(167, UserProfile.CurrentData.UpgradedCards[21]);
        Assert.Equal(3, UserProfile.CurrentData.CardsIDs.Count(x => x == 167));
        Assert.DoesNotContain(21, UserProfile.CurrentData.CardsIDs);
        Assert.True(DeckBuilder.DeckBuilderManager.GetBShouldCardBeVisibleInAvailableCardsSection(167));
        Assert.False(DeckBuilder.DeckBuilderManager.GetBShouldCardBeVisibleInAvailableCardsSection(21));
    }
    #endregion
}
