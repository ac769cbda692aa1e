using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using GameSparks.Core;
using Xunit;
using ZalteNia;

/// <summary>
/// Two programs on one player folder: alice in this process, bob in a second start process on
/// the same CARDGAME_HOME, fed typed lines; the server stand-in's shared players.json carries what passes
/// between them.
/// </summary>
public class TwoProgramsTests
{
    #region Helpers
    /// <summary>The second program: the start (Start.dll beside the tests) with typed lines and its printed output.</summary>
    private sealed class SecondProgram : IDisposable
    {
        private readonly Process _process;
        private readonly StringBuilder _output = new StringBuilder();

        public SecondProgram(string home, string arguments = "")
        {
            ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Start.dll") + "\" " + arguments)
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
            };
            info.Environment["CARDGAME_HOME"] = home;
            _process = Process.Start(info);
            _process.OutputDataReceived += (s, e) => { lock (_output) { _output.AppendLine(e.Data); } };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
        }

        public void Send(string line)
        {
            _process.StandardInput.WriteLine(line);
            _process.StandardInput.Flush();
        }

        /// <summary>One look, while this program runs a second of its frames in real time; returns what it printed.</summary>
        public string Look()
        {
            int mark;
            lock (_output) { mark = _output.Length; }
            Send("look");
            RunRealTime(1f);
            lock (_output) { return _output.ToString(mark, _output.Length - mark); }
        }

        /// <summary>Looks each second until text shows.</summary>
        public string WaitFor(string text, float maxSeconds = 120f)
        {
            for (float t = 0f; t < maxSeconds; t += 1f)
            {
                string said = Look();
                if (said.Contains(text)) return said;
            }
            Assert.Fail("the second program never showed " + text);
            return null;
        }

        public void Dispose()
        {
            if (!_process.HasExited) Send("quit");
            if (!_process.WaitForExit(20000)) _process.Kill();
        }
    }

    /// <summary>Runs this program's frames at the pace of the clock (the other program runs in real time).</summary>
    private static void RunRealTime(float seconds)
    {
        for (float t = 0f; t < seconds; t += TestHost.FRAME)
        {
            TestHost.Frame();
            Thread.Sleep(16);
        }
    }

    /// <summary>Runs this program's frames at the pace of the clock until condition holds.</summary>
    private static void RunRealTimeUntil(Func<bool> condition, float maxSeconds, string what)
    {
        for (float t = 0f; t < maxSeconds && !condition(); t += 0.5f) RunRealTime(0.5f);
        Assert.True(condition(), "never: " + what);
    }

    /// <summary>Boots alice's program on a player folder shared through players.json, registers alice and bob
    /// (onboarded, friends unless bFriends is false), starts bob's program logging in, and logs alice in. Returns
    /// bob's program.</summary>
    private static SecondProgram StartBoth(bool bFriends = true)
    {
        TestHost.Boot();
        GSServerStandIn.SaveFolder = UnityEngine.Application.persistentDataPath;
        GSServerStandIn.Restart();
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Login", 60f, "the Login scene");
        GSServerStandIn.Instance.Shared(() =>
        {
            string alice = GSServerStandIn.Instance.CreateAccount("alice", "secret", "alice@example.org");
            string bob = GSServerStandIn.Instance.CreateAccount("bob", "secret", "bob@example.org");
            foreach (string id in new[] { alice, bob })
            {
                GSServerStandIn.Instance.Player(id).SetLong("onboardingStatus", (long)Constants.UserOnBoardingStatus.FinishedUserOnBoarding);
                if (bFriends) GSServerStandIn.Instance.Player(id).List("friends").Add(id == alice ? bob : alice);
            }
            return 0;
        });
        SecondProgram second = new SecondProgram(UnityEngine.Application.persistentDataPath);
        second.WaitFor("EmailInputField");
        foreach (string line in new[] { "type EmailInputField bob", "type PasswordInputField secret", "click LogInButton" }) second.Send(line);
        TestHost.Type("EmailInputField", "alice");
        TestHost.Type("PasswordInputField", "secret");
        TestHost.Click("LogInButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "MainMenu", 60f, "the main menu");
        second.WaitFor("scene MainMenu");
        return second;
    }

    /// <summary>alice starts a free game against the computer and reaches her first turn; bob watches it from
    /// his friend row once she has played her first turn's units (none, or one).</summary>
    private static void WatchAGameAgainstTheComputer(SecondProgram bob, int units = 0)
    {
        foreach (string button in new[] { "SinglePlayerButton", "PlayAgainstAIModeButton", "PlayAgainstAISingleplayerButton", "GameDeck#1", "PlayAgainstAISingleplayerButton" })
        {
            TestHost.Command("click " + button);
            RunRealTime(1.5f);
        }
        for (float t = 0f; t < 30f && TestHost.Find("DoneRedrawingButton") == null; t += 1f) RunRealTime(1f);
        TestHost.Command("click DoneRedrawingButton");
        for (float t = 0f; t < 60f && !PassButton.GetBPassButtonCanBeClickedByHuman(); t += 0.5f) RunRealTime(0.5f);
        for (int turn = RWUtils.GManager.CurrentTurn; units-- > 0; )
        {
            GameCard unit = (GameCard)RWUtils.Me.GetBoard().MyHand.Cards.Find(x => x.MyRace == Card.Race.Humans);
            TestHost.Command("drag " + MatchTests.Typed(unit) + " UserBoardPlayer1/UserBattleField/" + unit.MyAffiliation + "Section");
            RunRealTimeUntil(() => RWUtils.GManager.CurrentTurn > turn + 1 && PassButton.GetBPassButtonCanBeClickedByHuman(), 60f, "her next turn");
        }

        bob.Send("click FriendListMenuButton");
        bob.WaitFor("SpectateFriendButton");
        bob.Send("click Friend_" + GSServerStandIn.Instance.FindPlayerByNameOrEmail("alice").Id + "/SpectateFriendButton");
        bob.WaitFor("scene Game");
        RunRealTime(3f);
    }

    /// <summary>Bob, then alice, search a ranked match: they meet, each in the Game scene.</summary>
    private static void MeetInARankedMatch(SecondProgram bob)
    {
        foreach (string line in new[] { "click MultiplayerButton", "click GameDeck#2", "click FindMatchButton" }) bob.Send(line);
        bob.WaitFor("Searching for an opponent");
        TestHost.Click("MultiplayerButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "MultiplayerMenu", 10f, "the multiplayer menu");
        TestHost.Run(1f);
        TestHost.Command("click GameDeck");
        TestHost.Command("click FindMatchButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Game", 90f, "the Game scene");
        bob.WaitFor("scene Game");
    }
    #endregion

    /// <summary>alice and bob search a ranked match; they meet in one match, each the other's opponent.</summary>
    [Fact]
    public void TwoSearchingPlayersMeetInOneMatch()
    {
        using (SecondProgram bob = StartBoth())
        {
            MeetInARankedMatch(bob);
            Assert.Equal("bob", GameManager.Opponent.DisplayName);
        }
    }

    /// <summary>bob's program quits in the middle of his ranked match against alice: she reads that her
    /// opponent left, and once she closes it her results show her win.</summary>
    [Fact]
    public void TheOpponentsProgramQuitsAndSheReadsWhyThenWins()
    {
        using (SecondProgram bob = StartBoth())
        {
            MeetInARankedMatch(bob);
            for (float t = 0f; t < 150f && !RWUtils.GManagerMB.BGameHasBegan; t += 1f)
            {
                TestHost.Command("click DoneRedrawingButton");
                bob.Send("click DoneRedrawingButton");
                RunRealTime(1f);
            }
        }
        RunRealTimeUntil(() => OpponentDisconnectedMessage.IsVisible && !OpponentDisconnectedMessage.Instance.IsTweeningInProgress, 60f, "the opponent-left message");
        Assert.False(EndGameResultsDisplay.GetIsVisible());
        TestHost.Click("OpponentDisconnectedMessage(Clone)/BackClickCollider");
        RunRealTimeUntil(() => EndGameResultsDisplay.GetIsVisible(), 20f, "the results");
        Assert.NotNull(TestHost.Find("EndGameResultsDisplay(Clone)/Content/Win"));
    }

    /// <summary>In a ranked match alice opens her opponent's profile from his name and sends him a friend
    /// request: bob's record holds it, and in his program alice's profile offers to accept it.</summary>
    [Fact]
    public void FromAMatchTheOpponentsProfileSendsHimAFriendRequest()
    {
        using (SecondProgram bob = StartBoth(false))
        {
            MeetInARankedMatch(bob);
            TestHost.Click("OpenOpponentProfileMenuButton");
            RunRealTime(1f);
            Assert.Equal("bob", ProfileMenu.Shown.DisplayName);
            TestHost.Click("SendOpponentFriendRequestButton");
            RunRealTimeUntil(() => TestHost.Command("look").Contains("Pending friend request"), 20f, "the request sent");
            string bobId = GSServerStandIn.Instance.FindPlayerByNameOrEmail("bob").Id;
            List<object> requests = GSServerStandIn.Instance.Shared(() => GSServerStandIn.Instance.Player(bobId).List("friendRequests"));
            Assert.Equal("alice", ((Dictionary<string, object>)Assert.Single(requests))["senderDisplayName"]);
            bob.Send("click OpenOpponentProfileMenuButton");
            bob.WaitFor("Accept friend request");
        }
    }

    /// <summary>While bob searches a ranked match, alice's main menu shows that players are searching (a click
    /// tells it); it goes when he cancels.</summary>
    [Fact]
    public void AnotherPlayersSearchShowsInTheMainMenuUntilItEnds()
    {
        using (SecondProgram bob = StartBoth())
        {
            foreach (string line in new[] { "click MultiplayerButton", "click GameDeck#2", "click FindMatchButton" }) bob.Send(line);
            RunRealTimeUntil(() => TestHost.Find("PlayersAreSearchingForMatchIndicator_Ranked") != null, 60f, "the indicator of bob's search");
            TestHost.Click("PlayersAreSearchingForMatchIndicator_Ranked");
            Assert.Contains("Players are searching for a ranked game right now!", TestHost.Command("look"));
            bob.Send("click CancelGameSearchingButton");
            RunRealTimeUntil(() => TestHost.Find("PlayersAreSearchingForMatchIndicator_Ranked") == null, 30f, "the end of bob's search");
        }
    }

    /// <summary>alice challenges bob; he declines once (she reads it), then accepts; both reach the
    /// FriendlyChallenge scene, choose a deck and get ready, and the Battle match starts on both; she forfeits it,
    /// and the challenge's score counts bob's win on both.</summary>
    [Fact]
    public void AChallengeDeclinedOnceThenAcceptedStartsTheBattleOnBoth()
    {
        using (SecondProgram bob = StartBoth())
        {
            string bobRow = "Friend_" + GSServerStandIn.Instance.FindPlayerByNameOrEmail("bob").Id;
            TestHost.Click("FriendListMenuButton");
            RunRealTime(2f);
            TestHost.Click(bobRow);
            TestHost.Click("ChallengeButton");
            bob.WaitFor("alice challenges you");
            bob.Send("click DeclineButton");
            RunRealTimeUntil(() => TestHost.Command("look").Contains("bob declined the challenge."), 20f, "the decline");
            TestHost.Click("CloseButton");
            RunRealTime(2f);
            TestHost.Click(bobRow);
            TestHost.Click("ChallengeButton");
            bob.WaitFor("alice challenges you");
            bob.Send("click AcceptButton");
            RunRealTimeUntil(() => SceneInfo.InFriendlyChallenge && UnityEngine.GameObject.Find("FCReadyButton") != null, 30f, "the FriendlyChallenge scene");
            bob.WaitFor("FCReadyButton");
            foreach (string line in new[] { "click GameDeck#1", "click FCReadyButton" }) bob.Send(line);
            RunRealTime(1f);
            TestHost.Command("click GameDeck#1");
            TestHost.Click("FCReadyButton");
            RunRealTimeUntil(() => TestHost.ActiveScene() == "Game" && GameManager.serverMatchData != null, 30f, "the Battle match");
            Assert.Equal(Constants.MatchType.Battle, RWPlayer.Me.LastMatchType);
            Assert.Equal("bob", GameManager.Opponent.DisplayName);
            bob.WaitFor("scene Game");
            for (float t = 0f; t < 150f && !RWUtils.GManagerMB.BGameHasBegan; t += 1f)
            {
                TestHost.Command("click DoneRedrawingButton");
                RunRealTime(1f);
            }
            TestHost.Click("ForfeitGameButton");
            RunRealTimeUntil(() => FriendlyChallenge.FCManager.OpponnetWins == 1, 30f, "bob's win in her score");
            for (float t = 0f; t < 120f && !bob.Look().Contains("scene FriendlyChallengeMenu"); t += 1f) bob.Send("click EndGameResultsDisplay(Clone)");
            bob.WaitFor("PlayerWins  \"1\"");
        }
    }

    /// <summary>With both programs running, each friend list shows the other online; chat lines arrive
    /// both ways; once bob's program quits, alice's list shows him offline.</summary>
    [Fact]
    public void FriendsChatAndSeeEachOtherOnlineUntilOneQuits()
    {
        using (SecondProgram bob = StartBoth())
        {
            string aliceRow = "Friend_" + GSServerStandIn.Instance.FindPlayerByNameOrEmail("alice").Id;
            string bobRow = "Friend_" + GSServerStandIn.Instance.FindPlayerByNameOrEmail("bob").Id;
            bob.Send("click FriendListMenuButton");
            bob.WaitFor("alice - In The MainMenu");
            bob.Send("click " + aliceRow);
            TestHost.Click("FriendListMenuButton");
            RunRealTime(2f);
            Assert.Contains("bob - In The MainMenu", TestHost.Command("look"));
            TestHost.Click(bobRow);
            TestHost.Type("ChatInput", "hi bob");
            TestHost.Command("submit ChatInput");
            bob.WaitFor("alice: hi bob");
            bob.Send("type ChatInput hi alice");
            bob.Send("submit ChatInput");
            for (float t = 0f; t < 20f && !TestHost.Command("look").Contains("bob: hi alice"); t += 1f) RunRealTime(1f);
            Assert.Contains("bob: hi alice", TestHost.Command("look"));
        }
        RunRealTime(2f);
        Assert.Contains("bob - Offline", TestHost.Command("look"));
    }

    /// <summary>bob's removal, then his friend request, reach alice's open list without a search; her accept
    /// reaches his ("You and alice are now friends."); when she logs out, her friends panel closes.</summary>
    [Fact]
    public void FriendsChangesReachTheOtherProgramAndTheListClosesAtLogOut()
    {
        using (SecondProgram bob = StartBoth())
        {
            bob.Send("click FriendListMenuButton");
            TestHost.Click("FriendListMenuButton");
            bob.WaitFor("alice - In The MainMenu");
            string bobRow = "Friend_" + GSServerStandIn.Instance.FindPlayerByNameOrEmail("bob").Id;
            Assert.NotNull(TestHost.Find(bobRow));
            bob.Send("click Friend_" + GSServerStandIn.Instance.FindPlayerByNameOrEmail("alice").Id + "/RemoveFriendButton");
            RunRealTimeUntil(() => TestHost.Find(bobRow) == null, 20f, "bob's removal");
            bob.Send("type FindInput alice");
            bob.Send("submit FindInput");
            RunRealTimeUntil(() => TestHost.Command("look").Contains("bob has sent you a friend request."), 20f, "bob's request");
            Assert.Contains("bob - friend request", TestHost.Command("look"));
            TestHost.Click(bobRow);
            bob.WaitFor("You and alice are now friends.");
        }
        TestHost.Command("key Escape");
        TestHost.Command("click LogOutButton");
        TestHost.Command("click YesButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Login", 30f, "the Login scene");
        Assert.False(FriendListMenu.IsVisible);
    }

    /// <summary>alice plays a free game against the computer; bob watches it from his friend row (the Game
    /// scene from her image) and sees the card she plays on her lane; he leaves (the forfeit button): he is back
    /// in the main menu and alice's game no longer counts him.</summary>
    [Fact]
    public void AFriendWatchesAMatchAndSeesItsMoves()
    {
        using (SecondProgram bob = StartBoth())
        {
            WatchAGameAgainstTheComputer(bob);
            GameCard unit = (GameCard)RWUtils.Me.GetBoard().MyHand.Cards.Find(x => x.MyRace == Card.Race.Humans);
            TestHost.Command("drag " + MatchTests.Typed(unit) + " UserBoardPlayer1/UserBattleField/" + unit.MyAffiliation + "Section");
            Func<string, string> aliceLanes = seen => seen.Substring(seen.IndexOf("UserBattleField#1"), seen.IndexOf("UserActiveHero#1") - seen.IndexOf("UserBattleField#1"));
            string bobSees = bob.WaitFor("UserActiveHero#1");
            for (float t = 0f; t < 20f && !aliceLanes(bobSees).Contains("GameCard"); t += 1f) bobSees = bob.WaitFor("UserActiveHero#1");
            Assert.Contains("GameCard", aliceLanes(bobSees));
            Assert.Single(GameManager.SpectatingFriendsIDs);
            bob.Send("click ForfeitGameButton");
            bob.WaitFor("scene MainMenu");
            RunRealTimeUntil(() => GameManager.SpectatingFriendsIDs.Count == 0, 30f, "bob's leaving reaches alice");
        }
    }

    /// <summary>bob, watching alice's game against the computer, holds exactly her hand's cards, also
    /// once she has passed and the next round has dealt its cards.</summary>
    [Fact]
    public void AWatchingFriendHoldsTheWatchedHandAcrossARoundChange()
    {
        using (SecondProgram bob = StartBoth())
        {
            WatchAGameAgainstTheComputer(bob, 1);
            Func<string, string> hand = seen => string.Join(",", Regex.Matches(seen.Substring(seen.IndexOf("UserHandGrid#1"), seen.IndexOf("UserDeck#1") - seen.IndexOf("UserHandGrid#1")), "TextMesh Name#\\d+  \"([^\"]*)\"").Select(x => x.Groups[1].Value).OrderBy(x => x));
            Action bobHoldsHerHand = () =>
            {
                string aliceHolds = string.Join(",", RWUtils.Me.GetBoard().MyHand.Cards.Select(x => x.Name).OrderBy(x => x));
                string bobSees = hand(bob.WaitFor("UserDeck#1"));
                for (float t = 0f; t < 10f && bobSees != aliceHolds; t += 1f) bobSees = hand(bob.WaitFor("UserDeck#1"));
                Assert.Equal(aliceHolds, bobSees);
            };
            // A redraw carousel of his own would have sent its cards to the hand by now (15 s).
            RunRealTime(20f);
            bobHoldsHerHand();
            TestHost.Command("hold PassButton 1.5");
            RunRealTimeUntil(() => RedrawCardsCarousel.IsOnScreen && RWUtils.GManager.CurrentRound == 2, 120f, "the second round's redraw");
            TestHost.Command("click DoneRedrawingButton");
            RunRealTimeUntil(() => !RedrawCardsCarousel.IsOnScreen, 10f, "the redraw's end");
            bobHoldsHerHand();
        }
    }

    /// <summary>The Twitch bot (a development build, its hotkey Z+A+1 on the login screen) logs in as
    /// streamplayer and queues for a ranked match by itself; alice searches one too, and they meet.</summary>
    [Fact]
    public void TheTwitchBotQueuesAndMeetsAPlayerWhoSearches()
    {
        TestHost.Boot();
        GSServerStandIn.SaveFolder = UnityEngine.Application.persistentDataPath;
        GSServerStandIn.Restart();
        GSServerStandIn.Instance.Shared(() =>
        {
            foreach (string name in new[] { "streamplayer", "alice" })
                GSServerStandIn.Instance.Player(GSServerStandIn.Instance.CreateAccount(name, name == "alice" ? "secret" : "PLACEHOLDER_PASSWORD_C", name + "@example.org"))
                    .SetLong("onboardingStatus", (long)Constants.UserOnBoardingStatus.FinishedUserOnBoarding);
            return 0;
        });
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Login", 60f, "the Login scene");
        using (SecondProgram bot = new SecondProgram(UnityEngine.Application.persistentDataPath, "--development"))
        {
            bot.WaitFor("DevChooseAssetBundlePathButtonDev");
            bot.Send("click DevChooseAssetBundlePathButtonDev");
            bot.WaitFor("EmailInputField");
            bot.Send("key Z+A+Alpha1");
            bot.WaitFor("Searching for an opponent");
            TestHost.Type("EmailInputField", "alice");
            TestHost.Type("PasswordInputField", "secret");
            TestHost.Click("LogInButton");
            TestHost.RunUntil(() => TestHost.ActiveScene() == "MainMenu", 60f, "the main menu");
            TestHost.Click("MultiplayerButton");
            RunRealTime(3f);
            TestHost.Command("click GameDeck");
            TestHost.Command("click FindMatchButton");
            for (float t = 0f; t < 90f && TestHost.ActiveScene() != "Game"; t += 1f) RunRealTime(1f);
            Assert.Equal("streamplayer", GameManager.Opponent.DisplayName);
            bot.WaitFor("scene Game");
        }
    }
}
