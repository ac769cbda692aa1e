using System;
using System.Linq;
using GameSparks.Core;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ModesTests
{
    private readonly ITestOutputHelper _out;
    public ModesTests(ITestOutputHelper out_) { _out = out_; }

    /// <summary>Registers a player who has finished onboarding and logs in through the Login scene.</summary>
    private static string LogIn(Action<GSServerStandIn.PlayerRecord> setUp = null)
    {
        TestHost.Boot();
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Login", 60f, "login scene");
        string id = GSServerStandIn.Instance.CreateAccount("tester", "secret", "t@example.org");
        GSServerStandIn.PlayerRecord player = GSServerStandIn.Instance.Player(id);
        player.SetLong("onboardingStatus", 1000);
        if (setUp != null) { setUp(player); }
        TestHost.Type("EmailInputField", "tester");
        TestHost.Type("PasswordInputField", "secret");
        TestHost.Click("LogInButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "MainMenu", 60f, "main menu");
        TestHost.Run(2f);
        return id;
    }

    private void Look()
    {
        var m = typeof(Program).GetMethod("Look", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        _out.WriteLine((string)m.Invoke(null, null));
    }

    [Fact]
    public void Scratch()
    {
        LogIn();
        Look();
        TestHost.Click("SinglePlayerButton");
        TestHost.Run(3f);
        Look();
    }
}
