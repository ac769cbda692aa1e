using System.Linq;
using GameSparks.Core;
using UnityEngine;
using Xunit;

/// <summary>
/// The shop (chests, goods and runes for gold, gold for real money), timed offers,
/// watching an ad, opening chests, quests and journey, the profile and the auto tester; with the rules they rest on.
/// </summary>
public class ShopTests
{
    #region Helpers
    private const int DONE_ONBOARDING = (int)Constants.UserOnBoardingStatus.FinishedUserOnBoarding;

    /// <summary>Logs in a player who is past onboarding (with the given gold on the server, and setUp applied to
    /// the server's record) and opens the shop.</summary>
    private static GSServerStandIn.PlayerRecord ToShop(long gold = 500, System.Action<GSServerStandIn.PlayerRecord> setUp = null)
    {
        string id = TestHost.LogIn("shopper", DONE_ONBOARDING, x => { x.SetLong("gold", gold); setUp?.Invoke(x); });
        GSServerStandIn.PlayerRecord record = GSServerStandIn.Instance.Player(id);
        TestHost.Click("ShopButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "ShopMenu", 20f, "the shop");
        TestHost.Run(1f);
        return record;
    }

    private static long ServerGoods(GSServerStandIn.PlayerRecord record, string shortCode)
    {
        return new GSData(record.Object("virtualGoods")).GetLong(shortCode) ?? 0;
    }
    #endregion

    #region Buy chests, goods and runes with gold
    [Fact]
    public void Shop_BuyChestWithGold_TakesItsPriceAndGivesTheChest()
    {
        GSServerStandIn.PlayerRecord record = ToShop(500);
        TMPro.TextMeshPro gold = TestHost.Find("UserGoldAmountViewer").GetComponent<TMPro.TextMeshPro>();
        Assert.Equal("500", gold.text);
        TestHost.Click("OptionChest_chest2");
        TestHost.Click("ChosenChestPanel");
        TestHost.RunUntil(() => TestHost.Find("BuyWithGoldButton_chest2") != null, 5f, "the chest's purchase panel");
        TestHost.Click("BuyWithGoldButton_chest2");
        TestHost.RunUntil(() => gold.text == "250", 10f, "the gold shown to follow the purchase");
        Assert.Equal(250, record.GetLong("gold"));
        Assert.Equal(1, ServerGoods(record, "chest2"));
        Assert.Equal(1, RWPlayer.Me.VirtualGoodsAmounts[VirtualGood.Type.chest2]);
    }

    [Fact]
    public void Shop_BuyRunesWithGold_AddsTheRunesOfThePack()
    {
        GSServerStandIn.PlayerRecord record = ToShop(500);
        long runes = RWPlayer.Me.Runes;
        TestHost.Click("BuyRunesButton");
        TestHost.RunUntil(() => RWPlayer.Me.Gold == 400, 10f, "the gold to be taken");
        Assert.Equal(runes + 100, record.GetLong("runes"));
        TestHost.Run(0.5f);
        Assert.Equal(runes + 100, RWPlayer.Me.Runes);
    }

    /// <summary>A discount the player holds shows its price and lowers the first purchase only.</summary>
    [Fact]
    public void Shop_Discount_LowersThePriceOfTheFirstPurchaseOnly()
    {
        string id = TestHost.LogIn("shopper", DONE_ONBOARDING);
        GSServerStandIn.PlayerRecord record = GSServerStandIn.Instance.Player(id);
        record.List("userAvailableDiscounts").Add("chest2");
        UserProfile.CurrentData.AvailableDiscounts.Add(VirtualGood.Type.chest2);
        TestHost.Click("ShopButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "ShopMenu", 20f, "the shop");
        TestHost.Run(1f);
        TestHost.Click("OptionChest_chest2");
        TestHost.Click("ChosenChestPanel");
        TestHost.RunUntil(() => TestHost.Find("BuyWithGoldButton_chest2") != null, 5f, "the chest's purchase panel");
        GameObject discount = TestHost.Find("BuyWithGoldButton_chest2").transform.Find("Discount").gameObject;
        Assert.True(discount.activeSelf);
        Assert.Equal("200", discount.transform.Find("DiscountPrice").GetComponent<TMPro.TextMeshPro>().text);
        Assert.StartsWith("20%", discount.transform.Find("DiscountPercentage").GetComponent<TMPro.TextMeshPro>().text);

        TestHost.Click("BuyWithGoldButton_chest2");
        TestHost.RunUntil(() => RWPlayer.Me.Gold == 300, 10f, "the discount price to be taken");
        Assert.Equal(300, record.GetLong("gold"));
        Assert.False(discount.activeSelf);
        TestHost.Run(0.5f);
        TestHost.Click("BuyWithGoldButton_chest2");
        TestHost.RunUntil(() => RWPlayer.Me.Gold == 50, 10f, "the full price to be taken");
        Assert.Equal(50, record.GetLong("gold"));
        Assert.Equal(2, ServerGoods(record, "chest2"));
    }

    /// <summary>Without enough gold nothing is bought: the gold purchase menu opens instead.</summary>
    [Fact]
    public void Shop_NotEnoughGold_OpensTheGoldMenuAndBuysNothing()
    {
        GSServerStandIn.PlayerRecord record = ToShop(99);
        TestHost.Click("OptionChest_chest1");
        TestHost.Click("ChosenChestPanel");
        TestHost.RunUntil(() => TestHost.Find("BuyWithGoldButton_chest1") != null, 5f, "the chest's purchase panel");
        long chests = ServerGoods(record, "chest1");
        TestHost.Click("BuyWithGoldButton_chest1");
        TestHost.RunUntil(() => TestHost.Find("PurchaseGoldMenu") != null, 5f, "the gold purchase menu");
        Assert.Equal(99, RWPlayer.Me.Gold);
        Assert.Equal(99, record.GetLong("gold"));
        Assert.Equal(chests, ServerGoods(record, "chest1"));
    }
    #endregion

    #region Buy gold for real money
    /// <summary>Opens the gold purchase menu the way the shop does: a chest the player cannot afford.</summary>
    private static GSServerStandIn.PlayerRecord ToGoldMenu()
    {
        GSServerStandIn.PlayerRecord record = ToShop(10);
        TestHost.Click("OptionChest_chest1");
        TestHost.Click("ChosenChestPanel");
        TestHost.RunUntil(() => TestHost.Find("BuyWithGoldButton_chest1") != null, 5f, "the chest's purchase panel");
        TestHost.Click("BuyWithGoldButton_chest1");
        TestHost.RunUntil(() => TestHost.Find("PurchaseGoldMenu") != null, 5f, "the gold purchase menu");
        TestHost.Run(0.5f);
        return record;
    }

    [Theory]
    [InlineData("credit_card")]
    [InlineData("google")]
    [InlineData("apple")]
    [InlineData("amazon")]
    [InlineData("steam")]
    [InlineData("bazaar")]
    [InlineData("ario")]
    public void GoldForRealMoney_EveryPayOption_IsAnsweredUnpaid(string option)
    {
        GSServerStandIn.PlayerRecord record = ToGoldMenu();
        TestHost.Click("PayOptionButton_" + option);
        TestHost.Click("BuyGoldPackButton_gold1");
        TestHost.RunUntil(() => WaitingForPurchaseToFinishMessage.IsFailed, 10f, "the purchase to be answered unpaid");
        TestHost.Run(1f);
        Assert.Equal(10, RWPlayer.Me.Gold);
        Assert.Equal(10, record.GetLong("gold"));
    }

    /// <summary>A PayPal order the buyer never pays stays open: the waiting message stays until its OK closes it with
    /// the purchase-in-process notice, and another PayPal purchase is refused as in progress.</summary>
    [Fact]
    public void GoldForRealMoney_UnpaidPayPalOrder_StaysOpenAndIsInProgress()
    {
        GSServerStandIn.PlayerRecord record = ToGoldMenu();
        TestHost.Click("PayOptionButton_paypal");
        TestHost.Click("BuyGoldPackButton_gold1");
        TestHost.Run(3f);
        Assert.True(WaitingForPurchaseToFinishMessage.IsLoading);
        TestHost.Click("WaitingForPurchaseOkButton");
        TestHost.RunUntil(() => TestHost.Find("WaitingForPurchaseOkButton") == null, 5f, "the waiting message to close");
        Assert.True(NotificationManager.instance.IsVisible);
        TestHost.Click("BuyGoldPackButton_gold1");
        Assert.Equal("In Progress", TestHost.Find("NotificationManager/Message/Description").GetComponent<TMPro.TextMeshPro>().text);
        Assert.Null(TestHost.Find("WaitingForPurchaseOkButton"));
        Assert.Equal(10, record.GetLong("gold"));
    }

    /// <summary>The card typed in the card menu is sent; a card with an empty field is not.</summary>
    [Fact]
    public void GoldForRealMoney_PaidCreditCard_SendsTheTypedCardAndGrantsTheGold()
    {
        GSServerStandIn.PlayerRecord record = ToGoldMenu();
        GSServerStandIn.Instance.PayNextRealMoneyPurchase("gold1");
        TestHost.Click("PayOptionButton_credit_card");
        TestHost.Click("BuyGoldPackButton_gold1");
        TestHost.RunUntil(() => WaitingForPurchaseToFinishMessage.IsFailed, 10f, "the empty card to be refused");
        Assert.Equal("Not all fields are filled!", TestHost.Find("CreditCardErrorLabel").GetComponent<TMPro.TextMeshPro>().text);
        TestHost.Click("WaitingForPurchaseOkButton");
        foreach (string field in new[] { "CardNumber 4580123412341234", "ExpMonth 09", "ExpYear 29", "CVV 123", "FirstName Alice", "LastName Smith" })
        {
            Assert.Equal("", TestHost.Command("type " + field));
        }
        Assert.Equal("4580123412341234", Shop.PurchaseMenu.GetCreditCardData().Number);
        Assert.Equal("visa", Shop.PurchaseMenu.GetCreditCardData().MyType);
        TestHost.Click("BuyGoldPackButton_gold1");
        TestHost.RunUntil(() => record.GetLong("gold") == 110, 10f, "the server to grant the gold");
        TestHost.RunUntil(() => RWPlayer.Me.Gold == 110, 10f, "the client to show the gold");
        Assert.True(WaitingForPurchaseToFinishMessage.IsSuccess);
    }
    #endregion

    #region Open chests
    /// <summary>The biggest chest (chest3, 8 cards) shows and adds every card.</summary>
    [Fact]
    public void OpenChest_ServerRollsTheCards_TheyAreRevealedAndAddedToTheCollection()
    {
        GSServerStandIn.PlayerRecord record = ToShop(500, x => { x.Object("virtualGoods").Clear(); x.Object("virtualGoods")["chest3"] = 1L; });
        int cardsBefore = record.Ints("cards").Count;
        int clientCardsBefore = UserProfile.CurrentData.CardsIDs.Count;
        TestHost.Click("OpenOpenChestSceneButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "OpenChestMenu", 20f, "the open-chest scene");
        TestHost.Run(3f);
        TestHost.Click("PurchasedChest");
        TestHost.RunUntil(() => OpenChest.EarnedCardsPanel.IsVisible, 20f, "the earned cards");

        Assert.Equal(0, ServerGoods(record, "chest3"));
        System.Collections.Generic.List<int> cards = record.Ints("cards");
        Assert.Equal(cardsBefore + 8, cards.Count);
        System.Collections.Generic.List<int> rolled = cards.Skip(cardsBefore).ToList();
        EarnedCard[] shown = OpenChest.EarnedCardsPanel.Cards.Take(8).ToArray();
        Assert.Equal(rolled.OrderBy(x => x), shown.Select(x => x.DefaultParams.id).OrderBy(x => x));
        Assert.Equal(clientCardsBefore + 8, UserProfile.CurrentData.CardsIDs.Count);
        Assert.All(rolled, x => Assert.Contains(x, UserProfile.CurrentData.CardsIDs));
        Assert.Equal(0, RWPlayer.Me.VirtualGoodsAmounts[VirtualGood.Type.chest3]);
        Assert.NotNull(TestHost.Find("EarnedCardsPanelShopButton"));
    }
    #endregion

    #region Quests, journey and achievements
    /// <summary>A race level that the server reports makes the journey reward of that level collectable; it is
    /// collected once.</summary>
    [Fact]
    public void Journey_ReachedLevelReward_IsCollectedOnce()
    {
        string id = TestHost.LogIn("traveller", DONE_ONBOARDING, record => SetRace(record, "Humans", 250, 3));
        GSServerStandIn.PlayerRecord player = GSServerStandIn.Instance.Player(id);
        long gold = player.GetLong("gold");
        TestHost.Click("JourneyButton");
        // (The reached quest is also a line of the CompletedJourneyQuestsPanel that the menu showed.)
        TestHost.RunUntil(() => TestHost.Find("JourneyQuest_level_Humans_level2/CollectButton") != null, 10f, "the journey menu");
        GameObject collect = TestHost.Find("JourneyQuest_level_Humans_level2/CollectButton");
        Assert.True(UICamera.Click(collect));
        TestHost.RunUntil(() => player.GetLong("gold") == gold + 100, 10f, "the reward to be given on the server");
        TestHost.Run(1f);
        Assert.Equal(gold + 100, RWPlayer.Me.Gold);

        UICamera.Click(collect);
        TestHost.Run(2f);
        Assert.Equal(gold + 100, player.GetLong("gold"));
        Assert.Equal(gold + 100, RWPlayer.Me.Gold);
        Assert.False(TestHost.Find("JourneyQuest_level_Humans_level5/CollectButton").GetComponent<JourneyQuestItemCollectButton>().CurrentMode == JourneyQuestItemCollectButton.Mode.Collect);
    }

    /// <summary>The quests button lists the regular quests with their progress and prize; a click beside the
    /// panel closes it.</summary>
    [Fact]
    public void Quests_Open_ListsTheRegularQuestsAndClosesOnTheBackClick()
    {
        TestHost.LogIn("quester", DONE_ONBOARDING);
        TestHost.Command("click QuestsButton");
        Assert.True(MainMenu.RegularQuestsMenu.IsVisible);
        Assert.Equal("Victorious 0/3 - 60 Gold", TestHost.Find("RegularQuestsMenu(Clone)/Grid/Quest_win3").GetComponent<UILabel>().text);
        TestHost.Command("click RegularQuestsMenu(Clone)/BackClickCollider");
        Assert.False(MainMenu.RegularQuestsMenu.IsVisible);
    }
    #endregion

    #region Profile and player stats
    private static void SetRace(GSServerStandIn.PlayerRecord record, string race, long xp, long level)
    {
        record.Object("playerRaces")[race] = new System.Collections.Generic.Dictionary<string, object>
        {
            { "xp", xp }, { "level", level }, { "xpToLastLevel", (level - 1) * 100 }, { "xpToNextLevel", level * 100 },
        };
    }

    [Fact]
    public void Profile_ShowsEachRaceLevelFromTheServerData()
    {
        TestHost.LogIn("veteran", DONE_ONBOARDING, record => SetRace(record, "Monsters", 420, 5));
        Assert.Equal(420, RWPlayer.Me.PlayerRaces[Card.Race.Monsters].Xp);
        TestHost.Click("ProfileButton");
        TestHost.RunUntil(() => ProfileMenu.IsVisible, 10f, "the profile menu");
        Transform menu = ProfileMenu.Instance.transform;
        Assert.Equal("5", menu.Find("LevelMonsters").GetComponent<UILabel>().text);
        Assert.Equal("1", menu.Find("LevelHumans").GetComponent<UILabel>().text);
        Assert.Equal("veteran", menu.Find("DisplayName").GetComponent<UILabel>().text);
    }
    #endregion

    #region Watch an ad
    /// <summary>No ad service runs: the rewarded video is never ready, nothing is shown and no reward is given;
    /// the result is only logged.</summary>
    [Fact]
    public void WatchAd_NoAdIsReady_OnlyLogsAndGivesNothing()
    {
        GSServerStandIn.PlayerRecord record = ToShop(500);
        long runes = RWPlayer.Me.Runes;
        // The error waits in RWDebug.Errors until the logs handler's next frame reports it.
        Assert.True(UICamera.Click(TestHost.Find("WatchAdForRewardButton")));
        Assert.Contains(RWDebug.Errors, x => x.Contains("Advertisement not ready!"));
        TestHost.Run(2f);
        Assert.Equal(500, RWPlayer.Me.Gold);
        Assert.Equal(runes, RWPlayer.Me.Runes);
        Assert.Equal(500, record.GetLong("gold"));
        // A release build reports the error to the server, which keeps it.
        Assert.Contains(GSServerStandIn.Instance.ReceivedLogs, x => x.Contains("Advertisement not ready!"));
    }
    #endregion

    #region Timed offers
    /// <summary>An offer from the server data is shown on entering the main menu with its time counting down,
    /// and only once.</summary>
    [Fact]
    public void TimedOffer_ShownOnceWithItsCountdown()
    {
        long ends = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 3600 * 1000;
        TestHost.LogIn("bargain", DONE_ONBOARDING, record => record.Object("timedOffers")["starterpackbundle1"] = ends);
        TestHost.RunUntil(() => SpecialOfferMenuPanel.IsVisible, 10f, "the special offer");
        Assert.Equal(VirtualGood.Type.starterpackbundle1, SpecialOfferMenuPanel.CurrentOffer);
        UILabel timeLeft = SpecialOfferMenuPanel.Instance.transform.Find("TimeLeft").GetComponent<UILabel>();
        System.TimeSpan first = System.TimeSpan.Parse(timeLeft.text);
        Assert.InRange(first.TotalMinutes, 58, 60);
        TestHost.Run(3f);
        Assert.InRange((first - System.TimeSpan.Parse(timeLeft.text)).TotalSeconds, 2, 4);

        TestHost.Click("BackClickCollider");
        TestHost.RunUntil(() => !SpecialOfferMenuPanel.IsVisible, 5f, "the offer to close");
        TestHost.Click("ShopButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "ShopMenu", 20f, "the shop");
        TestHost.Run(1f);
        TestHost.Click("BackToMainMenuButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "MainMenu", 20f, "the main menu");
        TestHost.Run(3f);
        Assert.False(SpecialOfferMenuPanel.IsVisible);
    }

    /// <summary>The shop's packs show the offer's pack, bought for real money (here marked paid): its chests
    /// and gold are given, and the offer is over.</summary>
    [Fact]
    public void TimedOffer_PackBoughtInTheShopsPacks_GivesItsBundleAndEndsTheOffer()
    {
        long ends = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 3600 * 1000;
        string id = TestHost.LogIn("packer", DONE_ONBOARDING, record => record.Object("timedOffers")["starterpackbundle1"] = ends);
        GSServerStandIn.PlayerRecord player = GSServerStandIn.Instance.Player(id);
        TestHost.RunUntil(() => SpecialOfferMenuPanel.IsVisible, 10f, "the special offer");
        TestHost.Click("ShopButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "ShopMenu", 20f, "the shop");
        TestHost.Run(1f);
        Assert.Equal(Shop.ShopBuyButtonsTweener.Mode.Packs, Shop.ShopBuyButtonsTweener.CurrentMode);
        GSServerStandIn.Instance.PayNextRealMoneyPurchase("starterpackbundle1");
        // The pay option of a desktop start (a test before may have chosen another).
        RWPurchaseManager.CurrentBuyType = Constants.VirtualGoodBuyType.paypal;
        TestHost.Click("BuyPackButton_starterpackbundle1");
        TestHost.RunUntil(() => WaitingForPurchaseToFinishMessage.IsSuccess, 10f, "the paid pack");

        Assert.Equal(3, ServerGoods(player, "chest2"));
        Assert.Equal(600, player.GetLong("gold"));
        Assert.Null(TestHost.Find("OpenSpecialOfferMenuButton_starterpackbundle1"));
        Assert.Equal(Shop.ShopBuyButtonsTweener.Mode.Chests, Shop.ShopBuyButtonsTweener.CurrentMode);
    }
    #endregion

    #region Auto tester
    /// <summary>The auto tester plays by clicks: from the main menu it goes to the deck builder by itself, crafts a
    /// card there and makes a deck of its own, and matches are AI against AI while it runs.</summary>
    [Fact]
    public void AutoTester_DrivesTheMainMenu_AndMakesMatchesAIvsAI()
    {
        TestHost.LogIn("robot", DONE_ONBOARDING);
        Assert.Equal("MainMenu", TestHost.ActiveScene());
        long runes = RWPlayer.Me.Runes;
        try
        {
            RWAutoTester.Begin();
            Assert.True(ZalteNia.GamePlaySettingsManager.BAIvsAI);
            // A player without the tester's decks is taken to the deck builder first.
            TestHost.RunUntil(() => UserProfile.CurrentData.Decks.Exists(x => x.Name.StartsWith(RWAutoTester.DeckBuilderHandler.BASE_DECK_NAME)),
                60f, "the auto tester's first deck");
            Assert.Equal("DeckBuilder", TestHost.ActiveScene());
            Assert.True(RWPlayer.Me.Runes < runes, "no card crafted");
            Assert.True(ZalteNia.GamePlaySettingsManager.BAIvsAI);
        }
        finally
        {
            RWAutoTester.Stop();
        }
        Assert.False(RWAutoTester.IsOn);
        string scene = TestHost.ActiveScene();
        TestHost.Run(5f);
        Assert.Equal(scene, TestHost.ActiveScene());
    }
    #endregion
}
