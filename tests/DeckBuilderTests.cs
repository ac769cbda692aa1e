using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class DeckBuilderTests
{
    [Fact]
    public void Scratch()
    {
        TestHost.LogIn("builder", (int)Constants.UserOnBoardingStatus.FinishedUserOnBoarding);
        Console.WriteLine("SCENE " + TestHost.ActiveScene());
        TestHost.Click("DeckBuilderButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "DeckBuilder", 30f, "deck builder");
        TestHost.Run(3f);
        Console.WriteLine("DB init " + DeckBuilder.DeckBuilderManager.BInitializationFinished + " mode " + DeckBuilder.DeckBuilderManager.CurrentMode);
        Console.WriteLine("decks " + DeckBuilder.DeckBuilderDeck.Decks.Count);
    }
}
