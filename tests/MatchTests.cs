using System;
using GameSparks.Core;
using UnityEngine;
using Xunit;
using ZalteNia;

public class MatchTests
{
    private static void LogIn(string name)
    {
        TestHost.Boot();
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Login", 60f, "login scene");
        GSServerStandIn.Instance.CreateAccount(name, "secret", name + "@example.org");
        TestHost.Type("EmailInputField", name);
        TestHost.Type("PasswordInputField", "secret");
        TestHost.Click("LogInButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() != "Login", 60f, "first scene after login");
    }

    private static string State()
    {
        GameManager gm = GameManager.MeMB;
        if (gm == null) return TestHost.ActiveScene() + " no GM";
        return TestHost.ActiveScene() + " began=" + gm.BGameHasBegan + " ended=" + gm.BGameHasEnded + " round=" + gm.CurrentRound + " turn=" + gm.CurrentTurn
            + " player=" + gm.CurrentPlayerTurn + " p1=" + OwnerTools.GetPowerPoints(UserObject.Owner.Player1) + " p2=" + OwnerTools.GetPowerPoints(UserObject.Owner.Player2)
            + " pass1=" + OwnerTools.GetBPassed(UserObject.Owner.Player1) + " pass2=" + OwnerTools.GetBPassed(UserObject.Owner.Player2);
    }

    [Fact]
    public void Scratch()
    {
        LogIn("tutee");
        for (int i = 0; i < 60; i++) { TestHost.Run(1f); Console.WriteLine("STATE " + i + " " + State()); }
    }
}
