using System;
using System.IO;
using GameSparks.Core;
using UnityEngine;
using Xunit;

// The engine, the server stand-in and the game's managers are process-wide, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the program as the start does (Program.Boot, frames with the server stand-in pumped), with the player's
/// data and the server's accounts in a fresh folder, and delivers input the way NGUI's UICamera does.
/// </summary>
public static class TestHost
{
    public const float FRAME = 1f / 60f;

    /// <summary>Destroys every object, gives the program a new empty data folder and a new server, and boots (as a
    /// development build when bDevelopment, as the start's --development argument makes it).</summary>
    public static void Boot(bool bDevelopment = false)
    {
        Engine.Reset();
        Debug.isDebugBuild = bDevelopment;
        RWDebug.IsDebug = bDevelopment;
        // A new start of the program: the game's statics as a fresh process has them.
        MainMenu.MainMenuManager.ResetStaticVariablesForGames();
        MainMenu.MainMenuManager.ResetStaticVariablesForOfflineScenes();
        TutorialManager.ResetStaticVariables();
        DeckBuilder.DeckBuilderDeck.SetCurrentDeck(null);
        DeckBuilder.DeckBuilderOnBoardingManager.ResetStaticVariables();
        ZalteNiaSparksManager.BPayPalInProgress = false;
        ZalteNia.GamePlaySettingsManager.BForceAIvsAIForMultipleDebuggingGame = false;
        ZalteNia.GamePlaySettingsManager.BNetworkAutomaticDebuggingMode = false;
        ZalteNia.GamePlaySettingsManager.BTwitchBotOn = false;
        ZalteNia.GamePlaySettingsManager.BFastGame = false;
        Input.ResetInputState();
        UICamera.constraintEventsTo = null;
        Time.timeScale = 1f;
        string home = Path.Combine(Path.GetTempPath(), "cardgame-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(home);
        Environment.SetEnvironmentVariable("CARDGAME_HOME", home);
        GSServerStandIn.SaveFolder = "";
        GSServerStandIn.Restart();
        Program.Boot();
        Frame();
    }

    public static void Frame()
    {
        Program.Frame();
    }

    public static void Run(float seconds)
    {
        for (float t = 0f; t < seconds; t += FRAME)
        {
            Frame();
        }
    }

    /// <summary>Runs frames until the condition holds; fails the test after maxSeconds of game time.</summary>
    public static void RunUntil(Func<bool> condition, float maxSeconds = 60f, string what = "condition")
    {
        for (float t = 0f; t < maxSeconds; t += FRAME)
        {
            if (condition())
            {
                return;
            }
            Frame();
        }
        Assert.Fail("not reached within " + maxSeconds + " s: " + what);
    }

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    /// <summary>Runs one typed line as the start does, then the frames the start runs after it; returns what the
    /// start printed for it (nothing when the input was delivered, but look's listing).</summary>
    public static string Command(string line)
    {
        StringWriter said = new StringWriter();
        Program.Command(line, said);
        Program.RunCommandFrames();
        return said.ToString();
    }

    public static void Click(string name)
    {
        GameObject go = GameObject.Find(name);
        Assert.True(go != null, "no active object " + name);
        Assert.True(UICamera.Click(go), name + " takes no click now");
        Frame();
    }

    public static void Type(string name, string text)
    {
        GameObject go = GameObject.Find(name);
        Assert.True(go != null, "no active object " + name);
        Assert.True(UICamera.Type(go, text), name + " takes no text now");
        Frame();
    }

    public static string ActiveScene()
    {
        return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    }

    /// <summary>
    /// Boots, registers the account on the server stand-in (with the given onboarding status: 0 = a new player,
    /// who is routed to the tutorial; Constants.UserOnBoardingStatus.DeckBuilder_DoneCreatingDeck = onboarding
    /// done), logs in through the Login scene as a player does, and runs until the first scene after it.
    /// Returns the account's player id.
    /// </summary>
    public static string LogIn(string userName = "tester", int onboardingStatus = 0)
    {
        Boot();
        RunUntil(() => ActiveScene() == "Login", 60f, "the Login scene");
        string id = GSServerStandIn.Instance.CreateAccount(userName, "secret", userName + "@example.org");
        GSServerStandIn.Instance.Player(id).SetLong("onboardingStatus", onboardingStatus);
        Type("EmailInputField", userName);
        Type("PasswordInputField", "secret");
        Click("LogInButton");
        RunUntil(() => ActiveScene() != "Login", 60f, "the scene after login");
        Run(2f);
        return id;
    }

    /// <summary>As LogIn, with the account's server record changed by setUp before the log-in (so the
    /// client gets it in its login data).</summary>
    public static string LogIn(string userName, int onboardingStatus, Action<GSServerStandIn.PlayerRecord> setUp)
    {
        Boot();
        RunUntil(() => ActiveScene() == "Login", 60f, "the Login scene");
        string id = GSServerStandIn.Instance.CreateAccount(userName, "secret", userName + "@example.org");
        GSServerStandIn.Instance.Player(id).SetLong("onboardingStatus", onboardingStatus);
        setUp(GSServerStandIn.Instance.Player(id));
        Type("EmailInputField", userName);
        Type("PasswordInputField", "secret");
        Click("LogInButton");
        RunUntil(() => ActiveScene() != "Login", 60f, "the scene after login");
        Run(2f);
        return id;
    }
}
