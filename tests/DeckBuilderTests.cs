/*
 * Drives the deck builder scene and the main menu end to end. Each test boots the game through
 * TestHost, creates an account on GSServerStandIn, logs in by typing into the Login scene's
 * fields, then clicks, types and hovers objects found by name while the simulated clock is
 * stepped. An optional setup callback edits the player record between account creation and log-in,
 * so the client loads the changed data. Results are checked on two sides: the player record kept
 * by GSServerStandIn (cards, runes, decks, card backs) and the client's copies in
 * UserProfile.CurrentData and RWPlayer.Me. Most waits are RunUntil with a condition and a timeout
 * in game seconds, then a short Run so replies and animations settle before the next click or
 * assertion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeckBuilder;
using GameSparks.Core;
using UnityEngine;
using Xunit;

/// <summary>
/// The deck builder scene (decks, search, crafting, salvage all, fusion, card backs, the crafting lesson) and the
/// daily reward of the main menu, reached by logging in and clicking as the player does.
/// </summary>
public class DeckBuilderTests
{
    #region Steps
    /// <summary>Registers a player who finished the onboarding (setup may change the record first), logs in
    /// through the Login scene and waits for the main menu.</summary>
    private static GSServerStandIn.PlayerRecord LogIn(string userName, Action<GSServerStandIn.PlayerRecord> setup = null)
    {
        // Boot must come first: the account is created on GSServerStandIn only once the Login
        // scene is up, and every test shares this start.
        TestHost.Boot();
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Login", 60f, "the Login scene");
        // The password "secret" is typed again below and in
        // CardBacks_Equipped_IsStillEquippedAfterLoggingInAgain, so all three places must match.
        string id = GSServerStandIn.Instance.CreateAccount(userName, "secret", userName + "@example.org");
        GSServerStandIn.PlayerRecord player = GSServerStandIn.Instance.Player(id);
        // The status is written before setup runs, so a setup callback can still override it.
        player.SetLong("onboardingStatus", (int)Constants.UserOnBoardingStatus.FinishedUserOnBoarding);
        // Anything setup changes on the record is in place before the log-in, so the client
        // receives it as its starting data.
        setup?.Invoke(player);
        // The user name is typed into the email field; it is the same string the account was
        // created with.
        TestHost.Type("EmailInputField", userName);
        TestHost.Type("PasswordInputField", "secret");
        TestHost.Click("LogInButton");
        // Timeouts count simulated seconds advanced by the frame loop, not wall-clock time.
        TestHost.RunUntil(() => TestHost.ActiveScene() == "MainMenu", 60f, "the main menu");
        // One more second lets the menu finish its start-up work before callers click or read
        // RWPlayer.Me.
        TestHost.Run(1f);
        return player;
    }

    /// <summary>Logs in and opens the deck builder from the main menu.</summary>
    private static GSServerStandIn.PlayerRecord OpenDeckBuilder(string userName, Action<GSServerStandIn.PlayerRecord> setup = null)
    {
        // The same setup callback is passed through, so every test that opens the deck builder can
        // also shape the record first.
        GSServerStandIn.PlayerRecord player = LogIn(userName, setup);
        TestHost.Click("DeckBuilderButton");
        // BInitializationFinished is polled rather than the scene name, because clicks on cards
        // only work once the builder has built them.
        TestHost.RunUntil(() => DeckBuilderManager.BInitializationFinished, 30f, "the deck builder");
        TestHost.Run(1f);
        return player;
    }

    /// <summary>
    /// Clicks a mode button and waits until the mode is active, so the next ClickCard lands on the
    /// cards of that mode.
    /// </summary>
    private static void EnterMode(string button, DeckBuilderManager.Mode mode)
    {
        TestHost.Click(button);
        // The mode change alone is not enough: the wait also needs the panel rotation to have
        // stopped, and half a second more passes before the caller clicks.
        TestHost.RunUntil(() => DeckBuilderManager.CurrentMode == mode && !RotatingPanelsRotator.GetIsRotating(), 10f, mode + " mode");
        TestHost.Run(0.5f);
    }

    /// <summary>Searches for the card's name and clicks the card that shows for it.</summary>
    private static DeckBuilderCard ClickCard(int id)
    {
        // Typing the card's name filters the available cards so the wanted one is among those
        // shown.
        TestHost.Type("SearchBar", Card.CardsParamsCollection[id].name);
        TestHost.Run(0.5f);
        // MBCards also holds inactive cards, so only an active one with the exact ID counts; other
        // cards whose names match the search are skipped.
        DeckBuilderCard card = DeckBuilderManager.MBCards.FirstOrDefault(x => x.gameObject.activeInHierarchy && x.ID == id);
        Assert.True(card != null, "card " + id + " is not shown");
        // UICamera.Click returns false when nothing takes the click; the assertion turns that into
        // a readable failure.
        Assert.True(UICamera.Click(card.gameObject), "card " + id + " takes no click");
        TestHost.Run(1f);
        // The second of running gives a click time to change the mode's lists before the caller
        // checks them.
        return card;
    }

    /// <summary>
    /// The record's "cards" list holds one ID per owned copy, so counting matches gives the copies
    /// owned on the server.
    /// </summary>
    private static int Count(GSServerStandIn.PlayerRecord player, int cardId)
    {
        // Example: a list 3, 8, 8, 25 gives 2 for card 8 and 0 for card 9.
        return player.Ints("cards").Count(x => x == cardId);
    }

    /// <summary>A card of the rarity that the player may craft: craftable, shown, and fewer copies owned than a
    /// deck may hold.</summary>
    private static int CraftableCard(Card.Rarity rarity)
    {
        // LINQ First throws when no card fits, so a card database without such a card fails here
        // before any click. Owned copies are read from the client's profile, which must already be
        // loaded by the log-in.
        return Card.CardsParamsCollection.Values.First(x => x.rarity == rarity && !x.IsHero && x.craftable == Card.Params.CAN_BE_FULLY_SALVAGED
            && DeckBuilderManager.GetBShouldCardBeVisibleInAvailableCardsSection(x.id)
            && UserProfile.CurrentData.CardsIDs.Count(id => id == x.id) < x.amount).id;
    }
    #endregion

    #region Daily reward
    /// <summary>
    /// Uses LogIn only: the daily reward is offered from the main menu, not the deck builder.
    /// </summary>
    [Fact]
    public void DailyReward_Collect_GivesTheFirstDaysRewardAndClosesTheOffer()
    {
        GSServerStandIn.PlayerRecord player = LogIn("daily");
        // Gold is read before collecting so the reward is checked as a difference.
        long gold = RWPlayer.Me.Gold;
        TestHost.Click("DailyRewardButton");
        TestHost.RunUntil(() => TestHost.Find("DailyRewardCollectButton") != null, 10f, "the daily reward menu");
        TestHost.Click("DailyRewardCollectButton");
        // The offer's flag turning false marks that the reward was taken; the wait ends there.
        TestHost.RunUntil(() => !RWPlayer.Me.bCanCollectDailyRewardRewardNow, 10f, "the reward");
        TestHost.Run(1f);

        // The first day's reward is 50 gold, and the client and the server record must both show
        // it.
        Assert.Equal(gold + 50, RWPlayer.Me.Gold);
        Assert.Equal(gold + 50, player.GetLong("gold"));
        // Index 0 is the first day: the claimed index counts from zero.
        Assert.Equal(0, RWPlayer.Me.lastClaimedDailyRewardIndex);
        // Only Day1 gets a Claimed child; Day2 must still have none.
        Assert.NotNull(TestHost.Find("DailyRewardMenu(Clone)/Day1/Claimed"));
        Assert.Null(TestHost.Find("DailyRewardMenu(Clone)/Day2/Claimed"));
    }
    #endregion

    #region Decks
    [Fact]
    public void CreateDeck_ChooseRaceAndHeroFillAndDone_SavesAPlayableDeckOnTheServer()
    {
        // A 4th Footman (as a chest gives): Fill Deck picks it no more often than a deck may hold it.
        GSServerStandIn.PlayerRecord player = OpenDeckBuilder("maker", p => p.SetInts("cards", p.Ints("cards").Append(25).ToList()));
        // The deck count is taken before creating, so the wait below can spot the one new deck.
        int decks = player.List("decks").Count;
        TestHost.Click("CreateDeckButton");
        TestHost.Run(1f);
        // Clicking the object named Humans picks the race and opens the hero menu.
        TestHost.Click("Humans");
        TestHost.RunUntil(() => ChooseHeroMenuOptionCard.BCanBeClicked, 10f, "the hero menu");
        ChooseHeroMenuOptionCard hero = ChooseHeroMenuOptionCard.All.First(x => x.ID == 1);
        Assert.True(UICamera.Click(hero.gameObject), "the hero takes no click");
        TestHost.RunUntil(() => DeckBuilderManager.InCreateDeckMode && !RotatingPanelsRotator.GetIsRotating(), 10f, "create deck mode");
        TestHost.Run(0.5f);
        TestHost.Type("DeckNameInputField", "Knights of Dawn");
        TestHost.Click("FillDeckButton");
        // Two seconds let Fill Deck place its cards before Done is clicked.
        TestHost.Run(2f);
        TestHost.Click("DoneCreatingDeckButton");
        // Waits on the server record, not the client, so the deck is known to be saved.
        TestHost.RunUntil(() => player.List("decks").Count == decks + 1, 10f, "the saved deck");

        // The record keeps each deck as a dictionary; wrapping it in GSData gives typed reads such
        // as GetInt and GetIntList.
        GSData saved = new GSData((Dictionary<string, object>)player.List("decks").Last());
        Assert.Equal((int)Card.Race.Humans, saved.GetInt("raceCode"));
        Assert.Equal("Knights of Dawn", saved.GetString("deckName"));
        Assert.Equal(1, saved.GetInt("heroId"));
        List<int> cards = saved.GetIntList("cards");
        // The joined IDs are put in the message so a failing fill shows which cards it chose.
        Assert.True(Deck.GetIsCardsListValidForPlayableDeck(cards), "the filled deck is not playable: " + string.Join(",", cards));
        // A Humans deck may hold only Humans and Mercenaries cards.
        Assert.All(cards, x => Assert.Contains(Card.CardsParamsCollection[x].race, new[] { Card.Race.Humans, Card.Race.Mercenaries }));
        // The client's profile must hold the new deck too, not only the server record.
        Assert.Equal(decks + 1, UserProfile.CurrentData.Decks.Count);
    }

    [Fact]
    public void DeleteDeck_LongPressDeleteAndYes_RemovesTheDeckOnTheServer()
    {
        GSServerStandIn.PlayerRecord player = OpenDeckBuilder("cleaner");
        DeckBuilderDeck deck = DeckBuilderDeck.Decks.First(x => x.DeckId == "starter_monsters");
        // The press is held for two game seconds before release; a plain click would not bring up
        // the delete button.
        UICamera.Press(deck.gameObject, true);
        TestHost.Run(2f);
        UICamera.Press(deck.gameObject, false);
        Assert.True(UICamera.Click(deck.GetComponentInChildren<DeleteDeckButton>().gameObject), "the delete button takes no click");
        TestHost.RunUntil(() => TestHost.Find("AreYouSureYouWantToDeleteDeckQuestionYesButton") != null, 5f, "the question");
        TestHost.Click("AreYouSureYouWantToDeleteDeckQuestionYesButton");
        TestHost.RunUntil(() => player.List("decks").Count == 1, 10f, "the deck removed on the server");

        Assert.Equal("starter_humans", new GSData((Dictionary<string, object>)player.List("decks")[0]).GetString("deckId"));
        Assert.DoesNotContain(UserProfile.CurrentData.Decks, x => x.ID == "starter_monsters");
    }

    /// <summary>Editing a deck: another owned hero of its race becomes its hero; emptied and done, the deck is
    /// removed on the server.</summary>
    [Fact]
    public void EditDeck_ChangeTheHeroThenEmptyIt_SavesTheHeroThenRemovesTheDeck()
    {
        // The hero ID is added as a long, 2L, to the record's "heroes" list before log-in, so the
        // player owns hero 2.
        GSServerStandIn.PlayerRecord player = OpenDeckBuilder("editor", p => p.List("heroes").Add(2L));
        // Returns null once the deck is gone from the record, which is what the second wait looks
        // for.
        Func<GSData> starter = () => player.List("decks").Select(x => new GSData((Dictionary<string, object>)x)).FirstOrDefault(x => x.GetString("deckId") == "starter_humans");
        // Opening the deck is needed twice, since Done returns the builder to the Main mode.
        Action enter = () =>
        {
            TestHost.RunUntil(() => DeckBuilderManager.CurrentMode == DeckBuilderManager.Mode.Main && !RotatingPanelsRotator.GetIsRotating(), 10f, "the decks");
            TestHost.Run(0.5f);
            Assert.True(UICamera.Click(DeckBuilderDeck.Decks.First(x => x.DeckId == "starter_humans").gameObject));
            TestHost.RunUntil(() => DeckBuilderManager.InCreateDeckMode && !RotatingPanelsRotator.GetIsRotating(), 10f, "the deck");
            TestHost.Run(1f);
        };
        enter();
        // Clicking the hero in the deck shows the heroes that can replace it; ClickCard then picks
        // hero 2 by searching its name.
        TestHost.Click("HeroInDeck");
        TestHost.Run(0.5f);
        ClickCard(2);
        Assert.Equal(2, HeroInDeck.CurrentHero.ID);
        TestHost.Click("DoneCreatingDeckButton");
        // The server record must show hero 2 before the deck is opened again.
        TestHost.RunUntil(() => starter().GetInt("heroId") == 2, 10f, "the hero saved");

        enter();
        // Each click on CardInDeck takes one card out of the deck, so the loop ends when the list
        // is empty.
        while (CardsInDeckSection.Instance.Cards.Count > 0)
        {
            TestHost.Click("CardInDeck");
        }
        TestHost.Click("DoneCreatingDeckButton");
        // A deck emptied and done is deleted, not saved empty: the wait is for the deck to vanish
        // from the record.
        TestHost.RunUntil(() => starter() == null, 10f, "the deck removed on the server");
        Assert.DoesNotContain(UserProfile.CurrentData.Decks, x => x.ID == "starter_humans");
    }

    /// <summary>A card in the deck's list, hovered after another one, shows its big card (hidden with panel alpha 0
    /// when the mouse left the first).</summary>
    [Fact]
    public void CardInDeck_HoveredAfterAnother_ShowsItsEnlargedCard()
    {
        OpenDeckBuilder("viewer");
        Assert.True(UICamera.Click(DeckBuilderDeck.Decks.First(x => x.DeckId == "starter_humans").gameObject));
        TestHost.RunUntil(() => DeckBuilderManager.InCreateDeckMode && !RotatingPanelsRotator.GetIsRotating(), 10f, "the deck");
        TestHost.Run(1f);
        // Card 0 is hovered first and card 1 second, so the enlarged card has to switch from the
        // first to the second.
        foreach (int i in new[] { 0, 1 })
        {
            Assert.True(UICamera.Hover(((MonoBehaviour)CardsInDeckSection.Instance.Cards[i]).gameObject), "card " + i + " in the deck takes no hover");
            TestHost.Run(0.5f);
        }

        // The enlarged card must be the second hovered one.
        Assert.Same(CardsInDeckSection.Instance.Cards[1], ChosenCardEnlargedCard.CurrentCard);
        // Alpha 1 shows the panel is visible again after leaving the first card hid it.
        Assert.Equal(1f, TestHost.Find("ChosenCardEnlargedCard").GetComponent<UIPanel>().alpha);
    }

    [Fact]
    public void CreateDeck_WithNineDecks_DoesNotOpenTheRaceMenu()
    {
        // Copies the first deck until the record holds nine; with the two starter decks, i runs 2
        // to 8 and adds seven copies.
        OpenDeckBuilder("collector", player =>
        {
            List<object> decks = player.List("decks");
            for (int i = decks.Count; i < 9; i++)
            {
                Dictionary<string, object> copy = new Dictionary<string, object>((Dictionary<string, object>)decks[0]);
                // Each copy needs its own deckId, or the decks could not be told apart.
                copy["deckId"] = "copy" + i;
                decks.Add(copy);
            }
        });
        // Checks that all nine decks reached the client before the limit is tested.
        Assert.Equal(9, UserProfile.CurrentData.Decks.Count);
        TestHost.Click("CreateDeckButton");
        TestHost.Run(1f);

        // At nine decks neither the race button nor the race menu may open.
        Assert.False(ChooseRaceButton.BCanBeClicked);
        Assert.False(ChooseRaceMenu.Instance.BIsShown);
    }

    /// <summary>Constants.DECKBUILDER.DECK_CONTENT from the server (15-30 units, up to 6 spells, 2 mythicals, 4
    /// uniques): a card list is playable only inside every limit.</summary>
    [Theory]
    [InlineData("starter", true)]
    [InlineData("too few units", false)]
    [InlineData("too many spells", false)]
    [InlineData("too many mythicals", false)]
    [InlineData("too many uniques", false)]
    public void DeckContent_Limits_DecideWhetherTheCardsArePlayable(string change, bool bPlayable)
    {
        // Spaces are removed from the case name so each case logs in with its own user, such as
        // "limitstoofewunits".
        LogIn("limits" + change.Replace(" ", ""));
        // A copy of the first deck's cards, so the changes below do not touch the profile.
        List<int> cards = new List<int>(UserProfile.CurrentData.Decks[0].CardsIDs);
        // Gives the first card that is not a hero and meets the condition.
        Func<Func<Card.Params, bool>, int> first = condition => Card.CardsParamsCollection.Values.First(x => !x.IsHero && condition(x)).id;
        switch (change)
        {
            case "too few units":
                // Units are removed one at a time until the unit check fails, so the list ends one
                // unit below the minimum; with a minimum of 15 it stops at 14.
                while (Deck.GetIsCardsListHaveEnoughUnitsForPlayableDeck(cards))
                {
                    cards.Remove(cards.First(x => Card.CardsParamsCollection[x].IsUnit));
                }
                break;
            case "too many spells":
                // MAX_SPELLS + 1 copies of one spell exceed the limit even if the deck held no
                // spell.
                cards.AddRange(Enumerable.Repeat(first(x => x.IsSpell), Constants.DECKBUILDER.DECK_CONTENT.MAX_SPELLS + 1));
                break;
            case "too many mythicals":
                // The same pattern for mythical units: one more copy than MAX_MYTHICALS.
                cards.AddRange(Enumerable.Repeat(first(x => x.IsUnit && x.rarity == Card.Rarity.Mythical), Constants.DECKBUILDER.DECK_CONTENT.MAX_MYTHICALS + 1));
                break;
            case "too many uniques":
                // And for unique units: one more copy than MAX_UNIQUES.
                cards.AddRange(Enumerable.Repeat(first(x => x.IsUnit && x.rarity == Card.Rarity.Unique), Constants.DECKBUILDER.DECK_CONTENT.MAX_UNIQUES + 1));
                break;
        }

        // The "starter" case changes nothing, so the starter deck itself must be playable.
        Assert.Equal(bPlayable, Deck.GetIsCardsListValidForPlayableDeck(cards));
    }
    #endregion

    #region Search and filter
    [Fact]
    public void Search_TypedName_ShowsOnlyTheCardsWithThatName()
    {
        OpenDeckBuilder("seeker");
        // The wanted card is the first card of the first deck, so the player surely owns it.
        Card.Params wanted = Card.CardsParamsCollection[UserProfile.CurrentData.Decks[0].CardsIDs[0]];
        TestHost.Type("SearchBar", wanted.name);
        TestHost.Run(0.5f);

        List<IDeckBuilderCard> shown = AvailableCardsSection.Instance.Cards;
        Assert.Contains(shown, x => x.ID == wanted.id);
        // Names are compared without case, and any card whose name contains the searched text may
        // show.
        Assert.All(shown, x => Assert.Contains(wanted.name, x.Name, StringComparison.OrdinalIgnoreCase));

        // The Monsters filter is applied on top of the search; every card still shown must be of
        // that race.
        TestHost.Click("FilterMonstersButton");
        TestHost.Run(0.5f);
        Assert.All(AvailableCardsSection.Instance.Cards, x => Assert.Equal(Card.Race.Monsters, x.MyRace));
    }
    #endregion

    #region Craft and salvage
    [Fact]
    public void Craft_ClickedCard_TakesTheRaritysRunesAndAddsACopy()
    {
        // 1000 runes cover the Rare craft price with room to spare.
        GSServerStandIn.PlayerRecord player = OpenDeckBuilder("crafter", p => p.SetLong("runes", 1000));
        EnterMode("EnterCraftingModeButton", DeckBuilderManager.Mode.Crafting);
        int id = CraftableCard(Card.Rarity.Rare);
        int copies = Count(player, id);
        // ClickCard searches for the card and selects it in Crafting mode, so CraftButton acts on
        // it.
        ClickCard(id);
        TestHost.Click("CraftButton");
        // Waits until the server record holds one copy more than before.
        TestHost.RunUntil(() => Count(player, id) == copies + 1, 10f, "the crafted card");
        TestHost.Run(1f);

        // A Rare costs 100 runes to craft: 1000 - 100 = 900 on the server and in RWPlayer.Me.
        Assert.Equal(1000 - 100, player.GetLong("runes"));
        Assert.Equal(1000 - 100, RWPlayer.Me.Runes);
        Assert.Equal(copies + 1, UserProfile.CurrentData.CardsIDs.Count(x => x == id));
    }

    [Fact]
    public void Salvage_OwnedCard_GivesTheRaritysRunesAndRemovesACopy()
    {
        // Starting at 40 runes, salvaging a Basic worth 10 leaves 40 + 10 = 50.
        GSServerStandIn.PlayerRecord player = OpenDeckBuilder("salvager", p => p.SetLong("runes", 40));
        EnterMode("EnterCraftingModeButton", DeckBuilderManager.Mode.Crafting);
        // The card is the first Basic in the profile, so at least one copy is owned.
        int id = UserProfile.CurrentData.CardsIDs.First(x => Card.CardsParamsCollection[x].rarity == Card.Rarity.Basic);
        int copies = Count(player, id);
        ClickCard(id);
        TestHost.Click("SalvageButton");
        TestHost.RunUntil(() => Count(player, id) == copies - 1, 10f, "the salvaged card");
        TestHost.Run(1f);

        Assert.Equal(50, player.GetLong("runes"));
        Assert.Equal(50, RWPlayer.Me.Runes);
    }

    [Fact]
    public void Craft_NotEnoughRunes_IsRefusedBeforeTheServer()
    {
        // 399 runes is one less than the Unique craft price of 400, so the craft must be refused.
        GSServerStandIn.PlayerRecord player = OpenDeckBuilder("poor", p => p.SetLong("runes", 399));
        EnterMode("EnterCraftingModeButton", DeckBuilderManager.Mode.Crafting);
        int id = CraftableCard(Card.Rarity.Unique);
        int copies = Count(player, id);
        DeckBuilderCard card = ClickCard(id);
        // The card itself reports that it cannot be crafted before the button is pressed.
        Assert.False(card.GetCanBeCrafted());
        TestHost.Click("CraftButton");
        // Two seconds give any request time to arrive; none may change the record.
        TestHost.Run(2f);

        Assert.Equal(copies, Count(player, id));
        Assert.Equal(399, player.GetLong("runes"));
        Assert.Equal(399, RWPlayer.Me.Runes);
    }

    /// <summary>The craft and salvage prices of each rarity come from the login configuration's "crafting".</summary>
    [Theory]
    [InlineData(Card.Rarity.Basic, 40, 10)]
    [InlineData(Card.Rarity.Rare, 100, 25)]
    [InlineData(Card.Rarity.Unique, 400, 100)]
    [InlineData(Card.Rarity.Mythical, 1600, 400)]
    [InlineData(Card.Rarity.Hero, -1, -1)]
    public void CraftingPrices_PerRarity_ComeFromTheLoginConfig(Card.Rarity rarity, int craft, int salvage)
    {
        // Each rarity logs in with its own user, as the prices come with the log-in.
        LogIn("prices" + rarity);

        // GetPrice with true gives the craft price and with false the salvage price; Hero gives -1
        // for both.
        Assert.Equal(craft, Constants.DECKBUILDER.CRAFTING.GetPrice(rarity, true));
        Assert.Equal(salvage, Constants.DECKBUILDER.CRAFTING.GetPrice(rarity, false));
    }
    #endregion

    #region Salvage all
    [Fact]
    public void SalvageAll_EstimatesTheSurplusThenTheServerGivesThoseRunes()
    {
        // Both are set inside the setup callback and read after it returns.
        int basic = 0, rare = 0;
        GSServerStandIn.PlayerRecord player = OpenDeckBuilder("hoarder", p =>
        {
            p.SetLong("runes", 40);
            List<int> cards = p.Ints("cards");
            // The first card of the record is taken as the basic one.
            basic = cards.First();
            rare = 92;
            // Five extra copies of that card and four of card 92 create a surplus above what a
            // deck may hold.
            cards.AddRange(Enumerable.Repeat(basic, 5));
            cards.AddRange(Enumerable.Repeat(rare, 4));
            p.SetInts("cards", cards);
        });
        EnterMode("EnterCraftingModeButton", DeckBuilderManager.Mode.Crafting);
        int expected = 0;
        // The expected runes are worked out the same way from the client's cards: surplus copies
        // times the salvage price. A Basic held 7 times with amount 2 adds 5 × 10 = 50.
        foreach (IGrouping<int, int> copies in UserProfile.CurrentData.CardsIDs.GroupBy(x => x))
        {
            Card.Params card = Card.CardsParamsCollection[copies.Key];
            // Heroes are left out, as are cards held no more often than amount.
            if (!card.IsHero && copies.Count() > card.amount)
            {
                expected += (copies.Count() - card.amount) * Constants.DECKBUILDER.CRAFTING.GetPrice(card.rarity, false);
            }
        }
        // A zero total would make the test prove nothing, so a surplus must exist.
        Assert.True(expected > 0);
        Assert.Equal(expected, DeckBuilderManager.SalvageAllRunes);

        // SalvageAllOpenButton opens the panel; SalvageAllButton confirms it.
        TestHost.Click("SalvageAllOpenButton");
        TestHost.Click("SalvageAllButton");
        TestHost.RunUntil(() => RWPlayer.Me.Runes == 40 + expected, 10f, "the salvaged runes");

        Assert.Equal(40 + expected, player.GetLong("runes"));
        // After salvage all, no surplus is left to estimate.
        Assert.Equal(0, DeckBuilderManager.SalvageAllRunes);
    }
    #endregion

    #region Fusion
    /// <summary>
    /// In Fusion mode each clicked card joins the fusion list.
    /// </summary>
    private static void PutInFusion(params int[] ids)
    {
        foreach (int id in ids)
        {
            ClickCard(id);
        }
    }

    [Fact]
    public void Fusion_ThreeBasics_GivesARareCard()
    {
        GSServerStandIn.PlayerRecord player = OpenDeckBuilder("fuser");
        EnterMode("EnterFusionModeButton", DeckBuilderManager.Mode.Fusion);
        // Distinct keeps one copy of each Basic, as a card is not taken past its owned copies.
        int[] basics = UserProfile.CurrentData.CardsIDs.Where(x => Card.CardsParamsCollection[x].rarity == Card.Rarity.Basic).Distinct().Take(3).ToArray();
        PutInFusion(basics);
        Assert.Equal(3, CardsToTransmuteSection.Instance.Cards.Count);
        // The owned count before the fusion.
        int owned = player.List("cards").Count;
        TestHost.Click("TransmuteButton");
        // Three cards go in and one comes out, so the record shrinks by two.
        TestHost.RunUntil(() => player.List("cards").Count == owned - 2, 10f, "the fused card");
        TestHost.Run(2f);

        // The earned card is the last entry of the record's list.
        int earned = player.Ints("cards").Last();
        Assert.Equal(Card.Rarity.Rare, Card.CardsParamsCollection[earned].rarity);
        Assert.Contains(earned, UserProfile.CurrentData.CardsIDs);
        Assert.True(TransmuteEarnedCardPanel.IsVisible);
        // The panel must show the same card the server gave.
        Assert.Equal(earned, TransmuteEarnedCardPanel.Instance.GetComponentInChildren<EarnedCard>().DefaultParams.id);
    }

    [Fact]
    public void Fusion_NoSuchCombination_IsRefusedBeforeTheServer()
    {
        GSServerStandIn.PlayerRecord player = OpenDeckBuilder("mixer");
        EnterMode("EnterFusionModeButton", DeckBuilderManager.Mode.Fusion);
        // One Basic and one Rare have no fusion recipe.
        int basic = UserProfile.CurrentData.CardsIDs.First(x => Card.CardsParamsCollection[x].rarity == Card.Rarity.Basic);
        int rare = UserProfile.CurrentData.CardsIDs.First(x => Card.CardsParamsCollection[x].rarity == Card.Rarity.Rare);
        PutInFusion(basic, rare);
        List<int> before = player.Ints("cards");
        // Clicked directly through UICamera; the return value is not checked here.
        UICamera.Click(TestHost.Find("TransmuteButton"));
        TestHost.Run(2f);

        // No valid recipe exists for the two cards in the list.
        Assert.Null(CardsToTransmuteSection.GetValidTransmuteRecipe());
        // The no-such-combination message is shown.
        Assert.NotNull(TestHost.Find("Innkeeper_FusionNoSuchCombinationExistsMessage(Clone)/Message"));
        // The record's cards are unchanged: nothing reached the server.
        Assert.Equal(before, player.Ints("cards"));
        // Both cards stay in the fusion list after the refusal.
        Assert.Equal(2, CardsToTransmuteSection.Instance.Cards.Count);
    }

    [Fact]
    public void Fusion_CardClickedOffTheList_CanBeChosenAgainButNotPastItsCopies()
    {
        // One Alchemist (8) owned: clicked off the list it goes back in, and a second copy is refused.
        OpenDeckBuilder("unfuser", p => p.SetInts("cards", p.Ints("cards").Append(8).ToList()));
        EnterMode("EnterFusionModeButton", DeckBuilderManager.Mode.Fusion);
        ClickCard(8);
        // Clicking the card in the fusion list takes it out.
        TestHost.Click("CardsToTransmuteSection/CardToTransmute");
        TestHost.Run(1f);
        Assert.Empty(CardsToTransmuteSection.Instance.Cards);
        // The card is chosen again, then a second time; the second is refused.
        ClickCard(8);
        ClickCard(8);
        // Only one copy of card 8 ends up in the list.
        Assert.Equal(new List<int> { 8 }, CardsToTransmuteSection.Instance.Cards.GetIDs());
    }

    [Fact]
    public void Fusion_CardsLeftInTheList_AreNotSavedWithADeckOpenedAfterwards()
    {
        // An Alchemist (8) and a Footman (25) left in the fusion list; the starter deck opened and done unchanged.
        GSServerStandIn.PlayerRecord player = OpenDeckBuilder("keeper", p => p.SetInts("cards", p.Ints("cards").Append(8).ToList()));
        // Reads the cards of starter_humans from the record each time it is called.
        Func<List<int>> starter = () => player.List("decks").Select(x => new GSData((Dictionary<string, object>)x)).First(x => x.GetString("deckId") == "starter_humans").GetIntList("cards");
        List<int> before = starter();
        EnterMode("EnterFusionModeButton", DeckBuilderManager.Mode.Fusion);
        ClickCard(8);
        ClickCard(25);
        // Leaves Fusion mode with two cards still in its list.
        EnterMode("DoneFusionModeButton", DeckBuilderManager.Mode.Main);
        Assert.True(UICamera.Click(DeckBuilderDeck.Decks.First(x => x.DeckId == "starter_humans").gameObject));
        TestHost.RunUntil(() => DeckBuilderManager.InCreateDeckMode && !RotatingPanelsRotator.GetIsRotating(), 10f, "the deck");
        TestHost.Run(1f);
        // The deck is opened and done unchanged; the fusion cards must not be saved with it.
        EnterMode("DoneCreatingDeckButton", DeckBuilderManager.Mode.Main);
        TestHost.Run(1f);
        // The lists are compared sorted, so only the cards count, not their order.
        Assert.Equal(before.OrderBy(x => x), starter().OrderBy(x => x));
    }
    #endregion

    #region Card backs
    [Fact]
    public void CardBacks_CraftEquipAndSalvage_OwnsTheBackThenSellsIt()
    {
        GSServerStandIn.PlayerRecord player = OpenDeckBuilder("dresser", p => p.SetLong("runes", 500));
        EnterMode("EnterCardBacksModeButton", DeckBuilderManager.Mode.CardBacks);
        // Card backs mode shows one card for each entry of CardBack.All.
        Assert.Equal(CardBack.All.Count, DeckBuilderManager.MBCards.Count(x => x.gameObject.activeInHierarchy));
        DeckBuilderCard back = DeckBuilderManager.MBCards.First(x => x.gameObject.activeInHierarchy && x.MyCardBackType == CardBack.Type.Humans);
        Assert.True(UICamera.Click(back.gameObject));
        TestHost.Run(1f);
        TestHost.Click("CraftBackButton");
        // The record keeps owned backs by name, so "Humans" appears once crafted.
        TestHost.RunUntil(() => player.List("userCardBacks").Contains("Humans"), 10f, "the crafted back");
        TestHost.Run(1f);
        // Crafting the Humans back costs 200: 500 - 200 = 300.
        Assert.Equal(300, player.GetLong("runes"));
        Assert.Equal(300, RWPlayer.Me.Runes);

        TestHost.Click("ChooseCardBackAsCurrentButton");
        TestHost.Run(1f);
        // The equipped back is set on the client.
        Assert.Equal(CardBack.Type.Humans, RWPlayer.Me.currentCardBack);

        TestHost.Click("SalvageButton");
        TestHost.RunUntil(() => !player.List("userCardBacks").Contains("Humans"), 10f, "the salvaged back");
        TestHost.Run(1f);
        // Salvaging it gives 50 back: 300 + 50 = 350.
        Assert.Equal(350, player.GetLong("runes"));
        Assert.Equal(350, RWPlayer.Me.Runes);
    }

    /// <summary>The equipped back is still the player's at the next log-in.</summary>
    [Fact]
    public void CardBacks_Equipped_IsStillEquippedAfterLoggingInAgain()
    {
        // "Simple" is added to the owned backs before log-in so it can be equipped.
        OpenDeckBuilder("wearer", p => p.List("userCardBacks").Add("Simple"));
        EnterMode("EnterCardBacksModeButton", DeckBuilderManager.Mode.CardBacks);
        Assert.True(UICamera.Click(DeckBuilderManager.MBCards.First(x => x.gameObject.activeInHierarchy && x.MyCardBackType == CardBack.Type.Simple).gameObject));
        TestHost.Run(1f);
        TestHost.Click("ChooseCardBackAsCurrentButton");
        TestHost.Run(1f);
        // Logging out returns to the Login scene with the same account kept on the server.
        ZalteNiaSparksManager.GSLogOut();
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Login", 30f, "the Login scene");
        // Two seconds let the Login scene settle before typing.
        TestHost.Run(2f);
        TestHost.Type("EmailInputField", "wearer");
        TestHost.Type("PasswordInputField", "secret");
        TestHost.Click("LogInButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "MainMenu", 60f, "the main menu");
        // The back equipped before the log-out is still current after the new log-in.
        Assert.Equal(CardBack.Type.Simple, RWPlayer.Me.currentCardBack);
    }
    #endregion

    #region Crafting lesson
    [Fact]
    public void CraftingButton_FewerRunesThanTheLessonNeeds_SaysSoAndStaysOut()
    {
        // 10 runes is too few for the lesson, so Crafting mode must stay closed.
        OpenDeckBuilder("novice", p => p.SetLong("runes", 10));
        TestHost.Click("EnterCraftingModeButton");
        TestHost.Run(1f);

        // The message telling the player more runes are needed is shown.
        Assert.True(CraftingRequiresMoreRunesMessage.IsVisible);
        Assert.False(DeckBuilderManager.InCraftingMode);
    }

    [Fact]
    public void CraftingOnBoarding_Collect_GrantsTheFreeRunesOnce()
    {
        GSServerStandIn.PlayerRecord player = LogIn("pupil");
        long runes = player.GetLong("runes");
        try
        {
            // The crafting lesson is started directly before the deck builder opens.
            MainMenu.MainMenuOnBoardingManager.StartCraftingOnBoarding();
            TestHost.Click("DeckBuilderButton");
            TestHost.RunUntil(() => DeckBuilderManager.BInitializationFinished, 30f, "the deck builder");
            TestHost.Run(1f);
            TestHost.Click("EnterCraftingModeButton");
            TestHost.RunUntil(() => TestHost.Find("CollectRunesForCraftingOnBoardingButton") != null, 10f, "the free runes offer");
            TestHost.Click("CollectRunesForCraftingOnBoardingButton");
            // Collecting the offer grants 200 runes on the client and the server.
            TestHost.RunUntil(() => RWPlayer.Me.Runes == runes + 200, 10f, "the free runes");
            Assert.Equal(runes + 200, player.GetLong("runes"));

            // A second request, with an empty callback, must not grant the runes again.
            ZalteNiaSparksManager.GetRunesForCraftingOnBoarding((bSuccess, response) => { });
            TestHost.Run(1f);
            Assert.Equal(runes + 200, player.GetLong("runes"));
        }
        finally
        {
            // The lesson is left unfinished (it goes on to a card to craft); its flags are process-wide.
            DeckBuilderOnBoardingManager.ResetStaticVariables();
            // UICamera.constraintEventsTo is static and is cleared as well, so a following test
            // starts without it.
            UICamera.constraintEventsTo = null;
        }
    }
    #endregion

    #region A deck's details
    /// <summary>Over an open deck's rarities counter, the deck's details show what its cards add up to.</summary>
    [Fact]
    public void DeckDetails_HoverTheOpenDecksCounter_ShowsItsUnitsSpellsPowerAndRunesCost()
    {
        GSServerStandIn.PlayerRecord player = OpenDeckBuilder("reader");
        // The deck's cards are read from the server record to compute the expected totals.
        List<Card.Params> cards = player.List("decks").Select(x => new GSData((Dictionary<string, object>)x)).First(x => x.GetString("deckId") == "starter_humans")
            .GetIntList("cards").Select(x => Card.CardsParamsCollection[x]).ToList();
        Assert.True(UICamera.Click(DeckBuilderDeck.Decks.First(x => x.DeckId == "starter_humans").gameObject));
        TestHost.RunUntil(() => DeckBuilderManager.InCreateDeckMode && !RotatingPanelsRotator.GetIsRotating(), 10f, "the deck");
        // Hovering the rarities counter shows the deck's details.
        Assert.True(UICamera.Hover(TestHost.Find("ChosenCardsRaritiesCounter")));

        // Each detail is a TextMeshPro under DeckDetailsViewer, found by name.
        Func<string, string> text = name => TestHost.Find("DeckDetailsViewer/" + name).GetComponent<TMPro.TextMeshPro>().text;
        Assert.Equal(cards.Count(x => x.IsUnit).ToString(), text("units"));
        Assert.Equal(cards.Count(x => x.IsSpell).ToString(), text("spells"));
        Assert.Equal(cards.Sum(x => x.powerPoints).ToString(), text("totalPower"));
        // The runes cost is the sum of each card's craft price.
        Assert.Equal(cards.Sum(x => x.crafting_buy_price).ToString(), text("runesCost"));
    }
    #endregion

    #region Back to the main menu
    /// <summary>A card dragged by the pointer (the deck builder has none of its own).</summary>
    private class DraggedCard : CardDragDropBase
    {
    }

    /// <summary>The back button clicked while a card is dragged ignores the click; once the drag ends, a click
    /// goes back to the main menu.</summary>
    [Fact]
    public void BackButton_ClickedWhileACardIsDragged_IgnoresThatClickOnly()
    {
        OpenDeckBuilder("leaver");
        // A new object with DraggedCard serves as the card being dragged.
        GameObject card = new GameObject("DraggedCard", typeof(DraggedCard));
        // DragStart returns whether the drag began.
        Assert.True(UICamera.DragStart(card));
        TestHost.Click("BackToMainMenuButton");
        TestHost.Run(1f);
        // The click during the drag is ignored: the scene stays DeckBuilder.
        Assert.Equal("DeckBuilder", TestHost.ActiveScene());
        // The ignored click shows no loading circle.
        Assert.False(LoadingCircle.IsVisible);

        // Once the drag ends, the next click is accepted.
        UICamera.DragEnd();
        TestHost.Click("BackToMainMenuButton");
        // The second click goes back to the main menu.
        TestHost.RunUntil(() => TestHost.ActiveScene() == "MainMenu", 20f, "the main menu");
        // No loading circle is left on screen after arriving.
        Assert.False(LoadingCircle.IsVisible);
    }
    #endregion
}
