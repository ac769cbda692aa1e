using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using GameSparks.Core;
using Xunit;
using ZalteNia;

/// <summary>
/// Two programs on one player folder (jobs 21 and 26): alice in this process, bob in a second start process on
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

        public SecondProgram(string home)
        {
            ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Start.dll") + "\"")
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

        /// <summary>Sends look each second (while this program runs its frames in real time) until text shows.</summary>
        public string WaitFor(string text, float maxSeconds = 60f)
        {
            for (float t = 0f; t < maxSeconds; t += 1f)
            {
                int mark;
                lock (_output) { mark = _output.Length; }
                Send("look");
                RunRealTime(1f);
                string said;
                lock (_output) { said = _output.ToString(mark, _output.Length - mark); }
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
    /// (onboarded, friends), starts bob's program logging in, and logs alice in. Returns bob's program.</summary>
    private static SecondProgram StartBoth()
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
                GSServerStandIn.Instance.Player(id).List("friends").Add(id == alice ? bob : alice);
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
    #endregion

    /// <summary>Job 21: alice and bob search a ranked match; they meet in one match (the same id, each the
    /// other's opponent), each sees the other's card on the board; bob forfeits: both see the results and both
    /// reports reach the records.</summary>
    [Fact]
    public void TwoSearchingPlayersMeetPlayAndBothReportsAreRecorded()
    {
        using (SecondProgram bob = StartBoth())
        {
            foreach (string line in new[] { "click MultiplayerButton", "click GameDeck#2", "click FindMatchButton" }) bob.Send(line);
            bob.WaitFor("Searching for an opponent");
            TestHost.Click("MultiplayerButton");
            TestHost.RunUntil(() => TestHost.ActiveScene() == "MultiplayerMenu", 10f, "the multiplayer menu");
            TestHost.Run(1f);
            TestHost.Command("click GameDeck");
            TestHost.Command("click FindMatchButton");
            TestHost.RunUntil(() => TestHost.ActiveScene() == "Game", 30f, "the Game scene");
            Assert.Equal("bob", GameManager.Opponent.DisplayName);
            bob.WaitFor("DoneRedrawingButton");
            bob.Send("click DoneRedrawingButton");
            RunRealTime(3f);
            TestHost.Command("click DoneRedrawingButton");

            // Whoever starts plays a card; the other sees it, then plays one too.
            GameManager gm = GameManager.MeMB;
            string me = RWUtils.Me.ToString(), other = RWUtils.Opponent.ToString();
            for (int move = 0; move < 2; move++)
            {
                for (float t = 0f; t < 60f && !PassButton.GetBPassButtonCanBeClickedByHuman() && gm.CurrentPlayerTurn != RWUtils.Opponent; t += 0.5f) RunRealTime(0.5f);
                if (gm.CurrentPlayerTurn == RWUtils.Me)
                {
                    TestHost.Command("drag UserBoard" + me + "/UserHand/UserHandGrid/GameCard#1 UserBoard" + me + "/UserBattleField/" + ((GameCard)RWUtils.Me.GetBoard().MyHand.Cards[0]).MyAffiliation + "Section");
                }
                else
                {
                    bob.WaitFor("          Glow");
                    foreach (string lane in new[] { "Strength", "Agility", "Intelligence" }) bob.Send("drag UserBoard" + other + "/UserHand/UserHandGrid/GameCard#1 UserBoard" + other + "/UserBattleField/" + lane + "Section");
                }
                RunRealTime(6f);
            }
            Assert.NotEmpty(RWUtils.Opponent.GetBoard().MyBattleField.GetCards());
            Assert.NotEmpty(RWUtils.Me.GetBoard().MyBattleField.GetCards());

            bob.Send("click ForfeitGameButton");
            for (float t = 0f; t < 30f && !EndGameResultsDisplay.GetIsVisible(); t += 1f) RunRealTime(1f);
            Assert.NotNull(TestHost.Find("EndGameResultsDisplay(Clone)/Content/Win"));
            bob.WaitFor("Lose");
            RunRealTime(2f);
            GSServerStandIn.Instance.Shared(() =>
            {
                foreach (GSServerStandIn.PlayerRecord p in GSServerStandIn.Instance.AllPlayers())
                {
                    Assert.Equal(p.UserName == "alice" ? "win" : "loss", p.Data.GetGSDataList("matchHistory")[0].GetString("result"));
                    Assert.Equal(p.UserName == "alice" ? 1025 : 980, p.Data.GetLong("rating"));
                }
                return 0;
            });
        }
    }

    /// <summary>Job 25: alice challenges bob; he declines once (she reads it), then accepts; both reach the
    /// FriendlyChallenge scene, choose a deck and get ready, and the Battle match starts on both.</summary>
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
        }
    }

    /// <summary>Job 26: with both programs running, each friend list shows the other online; chat lines arrive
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
}
