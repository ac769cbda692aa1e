// The program's start: the prefabs that the code instantiates from asset bundles (the login screens that
// StorageManager creates, and the storages that hold the card and deck prefabs of the menus and of a match),
// made as prefab assets (Engine.NewPrefab) with their components and children, no art, and put into the bundle
// that the code loads them from (AssetBundle.Register). A bundle is named after its RWAssetBundle.Type (the file name
// of its address in the server's bundle lists); each prefab is given under its PC and Mobile names.
using System;
using UnityEngine;
using static SceneParts;

public static class Prefabs
{
    /// <summary>The explanation of a keyword beside an enlarged card (GameEnlargedCardExtraInfo: its headline and
    /// description), which the Game scene's GameStorageManager holds.</summary>
    internal static GameObject GameEnlargedCardExtraInfo { get; private set; }

    /// <summary>Makes and registers the prefabs.</summary>
    public static void Register()
    {
        Put("LoginObjects", "CreateAccountMenu", CreateAccountMenu);
        Put("LoginObjects", "ChooseLanguageMenu", ChooseLanguageMenu);
        Put("LoginObjects", "ResetPasswordScreen", ResetPasswordScreen);
        Put("Global_Gameplay_Objects", "EscMenu", EscMenu);
        Put("Global_Gameplay_Objects", "GlossaryPanel", GlossaryPanel);
        CardEffects();
        GameObject gameCard = Asset("GameCard", x => { Card(x, "ZalteNia.GameCard", "ZalteNia.GameCardDragDrop"); BattleFieldMode(x); });
        GameObject matchHistoryPiece = Asset("MatchHistoryPiece", x => { Add(x, "BoxCollider"); Add(x, "ZalteNia.MatchHistoryPiece"); });
        GameObject influenceCard = Asset("MatchHistoryInfluencePresentorCard", MatchHistoryInfluenceCard);
        Put("Global_Gameplay_Objects", "StorageGame", x =>
        {
            Component storage = Add(x, "StorageGame");
            Link(storage, "prefab_gameCard", gameCard);
            Link(storage, "prefab_matchHistoryPiece", matchHistoryPiece);
            Link(storage, "prefab_matchHistoryInfluencePresentorCard", influenceCard);
        });
        GameEnlargedCardExtraInfo = Asset("GameEnlargedCardExtraInfo", x =>
        {
            Component info = Add(x, "ZalteNia.GameEnlargedCardExtraInfo");
            Link(info, "_tmPro_headline", Text("Headline", x));
            Link(info, "_tmPro_description", Text("Description", x));
        });
        // A line of an enlarged board card's list of the abilities applied to it.
        Put("Global_Gameplay_Objects", "AbilityEffectHistoryTicket", x =>
        {
            Component ticket = Add(x, "ZalteNia.AbilityEffectHistoryTicket");
            Link(ticket, "_textMesh_cardName", Text("CardName", x));
            Link(ticket, "_textMesh_description", Text("Description", x));
        });
        AssetBundle.Register("Gameplay_Objects", "EndGameResultsDisplay", Asset("EndGameResultsDisplay", EndGameResultsDisplay));
        AssetBundle.Register("Gameplay_Objects", "PurchaseGoldMenu", Asset("PurchaseGoldMenu", PurchaseGoldMenu));
        Put("Global_Gameplay_Objects", "RedrawWarningNotificationMessage", x =>
        {
            Text("Text", x);
            New("BackClickCollider", x, "BoxCollider");
            Add(x, "ZalteNia.RedrawWarningNotificationMessage");
        });
        AssetBundle.Register("Gameplay_Objects", "OpponentDisconnectedMessage", Asset("OpponentDisconnectedMessage", x =>
        {
            Text("Text", x);
            New("BackClickCollider", x, "BoxCollider");
            Add(x, "ZalteNia.OpponentDisconnectedMessage");
        }));
        Put("Global_Gameplay_Objects", "MeshesAndEffectsStorageGlobal", x =>
        {
            Component storage = Add(x, "MeshesAndEffectsStorageGlobal");
            Link(storage, "Card_Back", new Mesh { name = "Card_Back" });
            foreach (string rarity in new[] { "Basic", "Mythical", "Rare", "Unique", "Hero" })
            {
                Link(storage, "Card_RibbonShadow_" + rarity, new Sprite { name = "Card_RibbonShadow_" + rarity });
            }
            Link(storage, "SpellRibbonShadow", new Sprite { name = "SpellRibbonShadow" });
            Link(storage, "CardsAtlas", new Material { name = "CardsAtlas" });
        });
        foreach (string race in new[] { "Humans", "Nature", "Monsters", "Mercenaries" })
        {
            Put("Global_Gameplay_Objects", "MeshesAndEffectsStorage" + race, x =>
            {
                Component storage = Add(x, "MeshesAndEffectsStorage" + race);
                Link(storage, "ChosenCard_Frame_" + race, new Mesh { name = "ChosenCard_Frame_" + race });
                Link(storage, "ChosenCard_Frame_" + race + "_Hover", new Mesh { name = "ChosenCard_Frame_" + race + "_Hover" });
            });
        }
        Put("Global_Gameplay_Objects", "DailyRewardMenu", DailyRewardMenu);
        Put("Global_Gameplay_Objects", "EndSeasonRewardsMenuPanel", EndSeasonRewardsMenuPanel);
        Put("Global_Gameplay_Objects", "AreYouSureYouWantToDeleteDeckQuestion", x =>
        {
            Link(Add(x, "DeckBuilder.AreYouSureYouWantToDeleteDeckQuestion"), "_textMesh_question", Text("Question", x));
            Button("AreYouSureYouWantToDeleteDeckQuestionYesButton", x, "DeckBuilder.AreYouSureYouWantToDeleteDeckQuestionYesButton");
        });
        Put("Global_Gameplay_Objects", "CollectRunesForCraftingOnBoardingMessage", x =>
        {
            Add(x, "DeckBuilder.CollectRunesForCraftingOnBoardingMessage");
            Button("CollectRunesForCraftingOnBoardingButton", x, "DeckBuilder.CollectRunesForCraftingOnBoardingButton");
        });
        Put("Global_Gameplay_Objects", "ProfileMenu", x =>
        {
            Add(x, "ProfileMenu");
            New("BackClickCollider", x, "BoxCollider");
            foreach (string label in new[] { "DisplayName", "Status", "Rating", "League", "AllGames", "AllWins", "MultiplayerGames", "MultiplayerWins",
                "SingleplayerGames", "SingleplayerWins", "AdventureGames", "AdventureWins", "BattleGames", "MinutesPlayed",
                "LevelHumans", "LevelNature", "LevelMonsters", "LevelDwarves" })
            {
                New(label, x, "UILabel");
            }
            GameObject request = Button("SendOpponentFriendRequestButton", x);
            Link(Add(request, "ZalteNia.SendOpponentFriendRequestButton"), "_text", Text("Text", request));
        });
        Put("Global_Gameplay_Objects", "JourneyMenu", x =>
        {
            GameObject grid = New("Grid", x, "UIGrid");
            Link(Add(x, "MainMenu.JourneyMenu"), "_grid", grid);
            New("BackClickCollider", x, "BoxCollider");
        });
        Put("Global_Gameplay_Objects", "SpecialOfferMenuPanel", x =>
        {
            Add(x, "SpecialOfferMenuPanel");
            New("Title", x, "UILabel");
            New("TimeLeft", x, "UILabel");
            Button("ShopButton", x);
            Button("BackClickCollider", x);
        });
        Put("Global_Gameplay_Objects", "PlayersAreSearchingForMatchMessage", x => { Closable(x, "PlayersAreSearchingForMatchMessage"); New("Message", x, "UILabel"); });
        Put("Global_Gameplay_Objects", "WaitingForPurchaseToFinishMessage", x =>
        {
            Add(x, "AudioSource");
            Add(x, "WaitingForPurchaseToFinishMessage");
            Text("Text", x);
            Button("WaitingForPurchaseOkButton", x, "WaitingForPurchaseOkButton");
        });
        GameObject gameDeck = Asset("GameDeck", x => Deck(x, "GameDeck"));
        Put("Global_Gameplay_Objects", "StorageGameMenu", x => Link(Add(x, "StorageGameMenu"), "prefab_multiPlayer_deck", gameDeck));
        GameObject deckBuilderCard = Asset("DeckBuilderCard", x => Card(x, "DeckBuilder.DeckBuilderCard"));
        GameObject cardInDeck = Asset("CardInDeck", x => ChosenCard(x, "DeckBuilder.CardInDeck"));
        GameObject cardToTransmute = Asset("CardToTransmute", x => ChosenCard(x, "DeckBuilder.CardToTransmute"));
        GameObject deckBuilderDeck = Asset("DeckBuilderDeck", x => Deck(x, "DeckBuilder.DeckBuilderDeck"));
        GameObject earnedCard = Asset("EarnedCard", x => Card(x, "EarnedCard"));
        Put("Global_Gameplay_Objects", "StorageDeckBuilder", x =>
        {
            Component storage = Add(x, "StorageDeckBuilder");
            Link(storage, "prefab_deckBuilderCard", deckBuilderCard);
            Link(storage, "prefab_deckBuilder_cardInDeck", cardInDeck);
            Link(storage, "prefab_deckBuilder_cardToTransmute", cardToTransmute);
            Link(storage, "prefab_deckBuilder_deck", deckBuilderDeck);
            Link(storage, "prefab_earnedCard", earnedCard);
        });
        Put("Global_Gameplay_Objects", "FriendlyChallengeMenu", x =>
        {
            New("Message", x, "UILabel");
            foreach (string button in new[] { "AcceptButton", "DeclineButton", "CancelButton", "CloseButton" })
            {
                Button(button, x, "FriendlyChallenge.FC" + button.Replace("Button", "InvitationButton"));
            }
            Add(x, "FriendlyChallenge.FriendlyChallengeMenu");
        });
        Put("Global_Gameplay_Objects", "FriendlyChallengeReadyPanel", x => Add(x, "FriendlyChallenge.FriendlyChallengeReadyPanel"));
        Put("Global_Gameplay_Objects", "RewardsMenuPanel", x =>
        {
            New("Grid", x, "UIGrid");
            New("RewardsBackClickCollider", x, "BoxCollider");
            Add(x, "RewardsMenuPanel");
        });
        foreach (string menu in new[] { "LeaderboardMenu", "SeasonMatchHistoryMenu" })
        {
            Put("Global_Gameplay_Objects", menu, x =>
            {
                Add(x, menu);
                New("Grid", x, "UIGrid");
                Button("BackClickCollider", x);
                // The leaderboard's tabs, named after LeaderboardMenu.LeaderboardType.
                Type tabs = menu == "LeaderboardMenu" ? FindType("LeaderboardMenu+LeaderboardType") : null;
                foreach (string tab in tabs == null ? new string[0] : Enum.GetNames(tabs))
                {
                    New("Label", Button(tab, x), "UILabel").GetComponent<UILabel>().text = tab;
                }
            });
        }
        Put("Global_Gameplay_Objects", "OnBoardingSPGame", x =>
        {
            Scenes.Message("OnBoardingSPGameMessage", x, "OnBoardingSPGameMessage", true);
            Scenes.Message("OnBoardingSPGameSmallMessage", x, "OnBoardingSPGameSmallMessage", false);
        });
        Put("Global_Gameplay_Objects", "OnBoardingDeckBuilder", OnBoardingDeckBuilder);
        Put("Global_Gameplay_Objects", "TutorialHand", x => Link(Add(x, "TutorialHand"), "_animation", Add(x, "Animation")));
        RegisterSettingsAndMessages();
        foreach (string type in new[] { "TypeA", "TypeB", "TypeC", "TypeD", "TypeE" })
        {
            AssetBundle.Register("Gameplay_Objects", "AdventureMap" + type, Asset("AdventureMap" + type, AdventureMap));
        }
        Put("Global_Gameplay_Objects", "AdventureRewardsPanel", x =>
        {
            GameObject content = New("Content", x);
            New("Grid", content, "UIGrid");
            Button("BackClickCollider", x);
            Link(Add(x, "Adventure.AdventureRewardsPanel"), "_content", content);
        });
        // The campaign act's payment panel, opened by the map's UnlockActButton: its buy button.
        Put("Global_Gameplay_Objects", "CampaignActPurchasePaymentPanel", x =>
        {
            Closable(x, "Singleplayer.CampaignActPurchasePaymentPanel");
            Button("BuyCampaignActButton", x, "Singleplayer.BuyCampaignActButton");
        });
        // The card that a campaign stage's first win upgrades: the card before and after.
        Put("Global_Gameplay_Objects", "UpgradeCardPanel", x =>
        {
            Closable(x, "Singleplayer.UpgradeCardPanel");
            Card(New("FromCard", x), "Card");
            Card(New("ToCard", x), "UpgradedCard");
        });
        Menus();
    }

    /// <summary>Builds a prefab and registers it in the bundle.</summary>
    private static void Put(string bundle, string name, Action<GameObject> build)
    {
        GameObject prefab = Asset(name, build);
        AssetBundle.Register(bundle, name + "_PC", prefab);
        AssetBundle.Register(bundle, name + "_Mobile", prefab);
    }

    /// <summary>Builds a prefab: every object made by build is part of the asset.</summary>
    private static GameObject Asset(string name, Action<GameObject> build)
    {
        bool bWas = Engine.BuildingPrefabs;
        Engine.BuildingPrefabs = true;
        try
        {
            GameObject prefab = Engine.NewPrefab(name);
            build(prefab);
            Scenes.Place(name, new[] { prefab }, true);
            return prefab;
        }
        finally
        {
            Engine.BuildingPrefabs = bWas;
        }
    }

    #region Cards and decks
    /// <summary>A card (game, deck builder or reward card): the named card scripts, and the parts that Card
    /// links: its content with the name (curved along the card's arc), description and power texts, the
    /// avatar, the card mesh and shadows, the holders of its power, affiliation and rarity effects, the back,
    /// the glow and the effects container.</summary>
    internal static void Card(GameObject root, params string[] typeNames)
    {
        foreach (string name in new[] { "UIPanel", "AudioSource", "SoundElement", "BoxCollider" })
        {
            Add(root, name);
        }
        // The tweens that move, scale and turn the card (Piece keeps them); they play when the code starts them.
        foreach (string name in new[] { "TweenPosition", "TweenScale", "TweenRotation" })
        {
            ((Behaviour)Add(root, name)).enabled = false;
        }
        Component card = Add(root, typeNames[0]);
        for (int i = 1; i < typeNames.Length; i++)
        {
            Add(root, typeNames[i]);
        }
        GameObject content = New("Content", root);
        Link(card, "_content", content);
        // The face shown in the hand is a part of the content: the content itself is switched with the card.
        Link(card, "_normalMode", New("NormalMode", content));
        GameObject cardName = Text("TextMesh Name", content);
        Add(cardName, "CurvedText");
        Link(card, "textMesh_name", cardName);
        Link(card, "textMesh_description", Text("TextMesh Description", content));
        Link(card, "textMesh_power_points", Text("TextMesh PowerPoints", content));
        Link(card, "_spriteRenderer_avatar", New("Avatar", content, "SpriteRenderer"));
        Link(card, "_cardMesh", New("CardMesh", content, "MeshFilter", "MeshRenderer"));
        Link(card, "_ribbonShadow", New("RibbonShadow", content, "SpriteRenderer"));
        Link(card, "_power_points_shadow", New("PowerPointsShadow", content, "SpriteRenderer"));
        Link(card, "_affiliation_slot_shadow", New("AffiliationSlotShadow", content, "SpriteRenderer"));
        foreach (string effect in new[] { "power", "affiliation", "rarity" })
        {
            Link(card, "mesh_" + effect + "_effect", New("Mesh " + char.ToUpperInvariant(effect[0]) + effect.Substring(1) + " Effect", content));
        }
        Link(card, "_gameObject_back", Hidden(New("Back", root, "MeshFilter", "MeshRenderer")));
        GameObject glow = Hidden(New("Glow", root, "MeshRenderer"));
        glow.GetComponent<MeshRenderer>().sharedMaterial = new Material();
        Link(card, "_glow", glow);
        Link(card, "_effectsContainer", New("EffectsContainer", root).transform);
    }

    /// <summary>The effects that a card shows in its effect holders (rarity, affiliation and power frames, the spell
    /// frame), one blank prefab per GlobalVFXStorageManager.EffectType in the global effects bundle.</summary>
    private static void CardEffects()
    {
        Type effectType = FindType("GlobalVFXStorageManager+EffectType");
        foreach (string effect in effectType == null ? new string[0] : Enum.GetNames(effectType))
        {
            AssetBundle.Register("GlobalVfx", "vfx_" + effect, Asset("vfx_" + effect, x => { }));
        }
    }

    /// <summary>The look of a game card on a lane (GameCard shows it there instead of its content): its frame, its
    /// glows (hover, possible target, hovered by the opponent), its power and the holder of its power effect.</summary>
    private static void BattleFieldMode(GameObject card)
    {
        GameObject mode = Hidden(New("BattleFieldMode", card));
        Component battleFieldMode = Add(mode, "ZalteNia.GameCardBattleFieldMode");
        foreach (string glow in new[] { "_borderGlow", "_targetBorderGlow", "_hoverViaNetworkGlow" })
        {
            Link(battleFieldMode, glow, Hidden(New(glow.Substring(1), mode)));
        }
        Link(battleFieldMode, "_meshFrame", New("MeshFrame", mode, "MeshFilter", "MeshRenderer"));
        Link(battleFieldMode, "_textMesh_powerPoints", Text("PowerPoints", mode));
        Link(battleFieldMode, "_powerPointsEffectContainer", New("PowerPointsEffectContainer", mode).transform);
    }

    /// <summary>A card in a list of the deck builder (the deck being made, the cards to fuse): a card that the
    /// list centres on, with its name, its frame, its effects container (and in the deck, its copies count).</summary>
    private static void ChosenCard(GameObject root, string typeName)
    {
        Add(root, "UICenterOnChild");
        Card(root, typeName);
        Component card = Get(root, typeName);
        Link(card, "_textMesh_name", Text("Name", root));
        Link(card, "_mesh_frame", New("Frame", root, "MeshFilter", "MeshRenderer"));
        Link(card, "_chosenCardeffectsContainer", New("ChosenCardEffectsContainer", root).transform);
        if (typeName == "DeckBuilder.CardInDeck")
        {
            Link(card, "_textMesh_amount", Text("Amount", root));
        }
    }

    /// <summary>The daily rewards calendar: a page of days (each with its number, reward picture, claimed mark, glow
    /// and chest name), the collect/close button, the timer to the next reward and the page flip button.</summary>
    private static void DailyRewardMenu(GameObject root)
    {
        Add(root, "MainMenu.DailyRewardMenu");
        New("BackClickCollider", root, "BoxCollider");
        for (int day = 1; day <= 7; day++)
        {
            GameObject item = New("Day" + day, root, "SpriteRenderer");
            Component gridItem = Add(item, "MainMenu.DailyRewardGridItem");
            Link(gridItem, "_spriteRenderer", item);
            Link(gridItem, "_dayNumber", Text("DayNumber", item));
            Link(gridItem, "_claimedIndicator", Hidden(New("Claimed", item)));
            Link(gridItem, "_glow", Hidden(New("Glow", item, "MeshRenderer")));
            Link(gridItem, "_bouncingPartsParent", New("BouncingParts", item));
            Link(gridItem, "_chestName", Text("ChestName", item));
        }
        GameObject collect = Button("DailyRewardCollectButton", root, "MainMenu.DailyRewardCollectButton");
        Link(Get(collect, "MainMenu.DailyRewardCollectButton"), "_glow", Hidden(New("Glow", collect)));
        Link(Get(collect, "MainMenu.DailyRewardCollectButton"), "_text", Text("Text", collect));
        GameObject timer = New("DailyRewardTimer", root, "MainMenu.DailyRewardTimer");
        Link(Get(timer, "MainMenu.DailyRewardTimer"), "_tmPro", Text("Text", timer));
        Button("DailyRewardFlipPageButton", root, "MainMenu.DailyRewardFlipPageButton");
    }

    /// <summary>The season-end rewards: the league's title, three chests (each with its reward icon, hidden until it
    /// opens, its spotlight, its amount and its drop and open animation) and the Collect button.</summary>
    private static void EndSeasonRewardsMenuPanel(GameObject root)
    {
        New("League", root, "UILabel");
        for (int i = 1; i <= 3; i++)
        {
            GameObject chest = Button("EndSeasonRewardChest" + i, root, "MainMenu.EndSeasonRewardsRewardButton");
            Component button = Get(chest, "MainMenu.EndSeasonRewardsRewardButton");
            Link(button, "_rewardIcon", Hidden(New("RewardIcon", chest, "SpriteRenderer")));
            Link(button, "_spotlight", New("Spotlight", chest));
            Link(button, "_amount", Text("Amount", chest));
            Link(button, "animReward", Add(chest, "UnityEngine.Animation"));
        }
        Button("EndSeasonRewardsCollectButton", root, "MainMenu.EndSeasonRewardsCollectButton");
        Add(root, "MainMenu.EndSeasonRewardsMenuPanel");
    }

    /// <summary>A deck tile (deck builder or pre-match menu): its name, race and avatar, the containers of its
    /// hover and selection effects, and its delete button.</summary>
    private static void Deck(GameObject root, string typeName)
    {
        Add(root, "BoxCollider");
        Component deck = Add(root, typeName);
        Link(deck, "textMesh_name", Text("Name", root));
        Link(deck, "textMesh_race", Text("Race", root));
        Link(deck, "spriteRenderer_avatar", New("Avatar", root, "SpriteRenderer"));
        Link(deck, "hoverEffectContainer", New("HoverEffectContainer", root));
        Link(deck, "selectedEffectContainer", New("SelectedEffectContainer", root));
        GameObject delete = Button("DeleteDeckButton", root, "DeckBuilder.DeleteDeckButton");
        Link(deck, "deleteButton", delete);
        Link(Get(delete, "DeckBuilder.DeleteDeckButton"), "_parent", root);
    }
    #endregion

    #region Onboarding
    /// <summary>The deck builder's onboarding parts: its big and small messages, the pointing hand, the
    /// highlight of the deck's minimum and the partial click blocker with the (hidden) part of each step.</summary>
    private static void OnBoardingDeckBuilder(GameObject root)
    {
        Scenes.Message("OnBoardingDeckBuilderMessage", root, "ZalteNia.DeckBuilder.OnBoardingDeckBuilderMessage", true);
        Scenes.Message("OnBoardingDeckBuilderSmallMessage", root, "DeckBuilder.OnBoardingDeckBuilderSmallMessage", false);
        GameObject hand = New("OnBoardingDeckBuilderHand", root);
        Link(Add(hand, "ZalteNia.DeckBuilder.OnBoardingDeckBuilderHand"), "_animation", Add(hand, "Animation"));
        Scenes.Highlight("OnBoardingDeckBuilderHighlightBlackRenderer", root, "ZalteNia.DeckBuilder.OnBoardingDeckBuilderHighlightBlackRenderer", "deckMinimumCards");
        GameObject blocker = New("OnBoardingDeckBuilderPartialClickBlocker", root);
        Component partial = Add(blocker, "DeckBuilder.OnBoardingDeckBuilderPartialClickBlocker");
        foreach (string step in new[] { "createDeck", "dragCard", "fillDeck", "backButton" })
        {
            Link(partial, "_" + step, Hidden(New(step, blocker)));
        }
    }
    #endregion

    #region A match
    /// <summary>A card of the match history's panel: a game card that shows how an ability changed another card,
    /// with the icons of a move between zones (from, arrow, to) and the power it added.</summary>
    private static void MatchHistoryInfluenceCard(GameObject root)
    {
        Card(root, "ZalteNia.GameCard", "ZalteNia.MatchHistoryInfluenceCard");
        Component card = Get(root, "ZalteNia.MatchHistoryInfluenceCard");
        foreach (string sprite in new[] { "left", "arrow", "right" })
        {
            Link(card, "_sprite_" + sprite, New(sprite, root, "SpriteRenderer"));
        }
        Link(card, "_textMesh_powerPointsAddition", Text("PowerPointsAddition", root));
    }

    /// <summary>The results at the end of a match (a click on it, anywhere on the screen, goes on): in its content the
    /// win, lose and draw banners with the race avatars (hidden until the result shows one), the player's level and XP
    /// bar, and the table of both players' round points and win signs.</summary>
    private static void EndGameResultsDisplay(GameObject root)
    {
        ((BoxCollider)Add(root, "BoxCollider")).size = SCREEN_COVER;
        Component display = Add(root, "ZalteNia.EndGameResultsDisplay");
        GameObject content = New("Content", root);
        Link(display, "_content", content);
        foreach (string result in new[] { "Win", "Lose", "Draw" })
        {
            GameObject banner = Hidden(New(result, content));
            Link(display, "_" + result.ToLowerInvariant(), banner);
            foreach (string race in new[] { "Humans", "Nature", "Monsters" })
            {
                Link(display, "_" + result.ToLowerInvariant() + race + "Avatar", Hidden(New(race + "Avatar", content, "SpriteRenderer")));
            }
        }
        GameObject status = New("PlayerStatus", content);
        Component playerStatus = Add(status, "ZalteNia.EndGameResultsPlayerStatus");
        GameObject xpBar = New("XpBar", status);
        GameObject bar = New("Bar", xpBar, "MeshRenderer");
        bar.GetComponent<MeshRenderer>().sharedMaterial = new Material();
        Component rwXpBar = Add(xpBar, "RWXpBar");
        Link(rwXpBar, "meshRendererXp", bar);
        Link(rwXpBar, "textMeshXp", Text("Xp", xpBar));
        Link(playerStatus, "xpBar", xpBar);
        Link(playerStatus, "effectsContainer", New("EffectsContainer", status));
        Link(playerStatus, "_textMesh_level", Text("Level", status));
        Link(display, "_playerStatus", status);
        GameObject table = New("Table", content);
        Component resultsTable = Add(table, "ZalteNia.EndGameResultsTable");
        foreach (string side in new[] { "player", "opponent" })
        {
            Link(resultsTable, "_textMesh_" + side + "Name", Text(side + "Name", table));
            Link(resultsTable, "_" + side + "NameWinSign", Hidden(New(side + "NameWinSign", table)));
            for (int round = 1; round <= 3; round++)
            {
                Link(resultsTable, "_textMesh_" + side + "Round" + round + "Points", Text(side + "Round" + round + "Points", table));
                Link(resultsTable, "_" + side + "Round" + round + "WinSign", Hidden(New(side + "Round" + round + "WinSign", table)));
            }
        }
        Link(display, "_table", table);
    }
    #endregion

    #region Adventure
    /// <summary>An adventure map: its stage marks and, per stage, the reward chest with its opened and closed
    /// states (hidden until the map shows them).</summary>
    private static void AdventureMap(GameObject root)
    {
        Add(root, "Adventure.AdventureMap");
        for (int stage = 1; stage <= 10; stage++)
        {
            // The stages along the map, each stage's reward under its mark.
            GameObject mark = New("StageMark" + stage, root, "BoxCollider");
            mark.transform.localPosition = new Vector3(2f * stage - 11f, 1f, 0f);
            Component stageMark = Add(mark, "Adventure.AdventureMapStageMark");
            Link(stageMark, "_stage", stage);
            foreach (string sprite in new[] { "notFinished", "notFinishedHover", "notFinishedPressed", "finished", "numberFinished" })
            {
                Link(stageMark, "_sprite_" + sprite, New(sprite, mark, "UISprite"));
            }
            GameObject reward = New("Reward" + stage, root, "BoxCollider");
            reward.transform.localPosition = new Vector3(2f * stage - 11f, -1f, 0f);
            Component mapReward = Add(reward, "Adventure.AdventureMapReward");
            Link(mapReward, "_stage", stage);
            Link(mapReward, "_openedState", Hidden(New("Open", reward)));
            Link(mapReward, "_closedState", Hidden(New("Close", reward)));
        }
    }
    #endregion

    #region Login screens
    /// <summary>The create-account form: its fields, the terms box and the "CreateButton".</summary>
    private static void CreateAccountMenu(GameObject root)
    {
        Add(root, "CreateAccountMenu");
        foreach (string type in new[] { "UserName", "Email", "Password", "RepeatPassword" })
        {
            GameObject field = Field(type, root, "CreateAccountInputField");
            Link(Get(field, "CreateAccountInputField"), "_type", type);
            New("Message", field, "UILabel");
        }
        GameObject terms = Button("TermsOfUseCheckBox", root, "TermsOfUseCheckBox");
        New("Label", terms, "UILabel").GetComponent<UILabel>().text = "I agree to the terms of use";
        New("Check", terms).SetActive(false);
        New("Label", Button("CreateButton", root, "Button3DVisualOnly"), "UILabel").GetComponent<UILabel>().text = "Create account";
    }

    /// <summary>The language chooser: a button per language, named after it.</summary>
    private static void ChooseLanguageMenu(GameObject root)
    {
        Add(root, "ChooseLanguageMenu");
        Type language = FindType("UserProfile+LanguageType");
        foreach (string name in language == null ? new string[0] : Enum.GetNames(language))
        {
            New("Label", New(name, root, "BoxCollider"), "UILabel").GetComponent<UILabel>().text = name;
        }
    }

    /// <summary>The reset-password screen: the e-mail field and its submit button.</summary>
    private static void ResetPasswordScreen(GameObject root)
    {
        Add(root, "ResetPasswordScreen");
        Field("ResetPasswordInputField", root, "ResetPasswordInputField");
        Button("ResetPasswordSubmitButton", root, "ResetPasswordSubmitButton");
    }

    /// <summary>The pause menu of the logged-in scenes: its resume, settings, language, log-out and quit buttons.</summary>
    private static void EscMenu(GameObject root)
    {
        Add(root, "EscMenu");
        foreach (string button in new[] { "ResumeButton", "SettingsButton", "LanguageButton", "LogOutButton", "QuitButton" })
        {
            Button(button, root);
        }
    }

    /// <summary>The glossary: a collider (a click turns the page), the back collider that closes it, and its pages,
    /// a term each: its title and its description, the UI strings Scenes/Game/Glossary/Descriptions/(term)Title and
    /// (term) in the current language.</summary>
    private static void GlossaryPanel(GameObject root)
    {
        Add(root, "BoxCollider");
        Add(root, "GlossaryPanel");
        Button("BackClickCollider", root);
        string[] terms = { "Affiliation", "Power", "Abilities" };
        for (int i = 0; i < terms.Length; i++)
        {
            GameObject page = New("Page" + i, root);
            Link(Add(Text("Title", page), "RWUIMultilanguageText"), "_path", new[] { "Scenes", "Game", "Glossary", "Descriptions", terms[i] + "Title" });
            Link(Add(Text("Text", page), "RWUIMultilanguageText"), "_path", new[] { "Scenes", "Game", "Glossary", "Descriptions", terms[i] });
        }
    }
    #endregion

    #region Settings, questions, one-time messages and the innkeeper
    /// <summary>The menus of the escape menu (the login scene's pause menu, the settings), the one-time message and
    /// the innkeeper's messages (one prefab a message type, named after it, in the innkeeper messages bundle).</summary>
    private static void RegisterSettingsAndMessages()
    {
        Put("LoginObjects", "EscMenu_Login", x =>
        {
            Add(x, "EscMenu");
            foreach (string button in new[] { "ResumeButton", "SettingsButton", "LanguageButton", "QuitButton" })
            {
                Button(button, x);
            }
        });
        Put("Global_Gameplay_Objects", "SettingsMenu", SettingsMenu);
        Put("Global_Gameplay_Objects", "OneTimeMessage", x =>
        {
            Component message = Add(x, "OneTimeMessage");
            Link(message, "_textMesh_headline", Text("Headline", x));
            Link(message, "_textMesh_description", Text("Description", x));
            Button("BackClickCollider", x);
        });
        Type singleton = FindType("InnKeeperMessageSingleton`1");
        foreach (Type type in singleton == null ? new Type[0] : singleton.Assembly.GetTypes())
        {
            if (!type.IsAbstract && type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == singleton)
            {
                AssetBundle.Register("Global_InnkeeperMessages", type.Name, Asset(type.Name, x =>
                {
                    Add(x, type.FullName);
                    Text("Text", New("Message", x));
                }));
            }
        }
    }

    /// <summary>The settings: the sound and music volume sliders (each with its thumb), the frame rate options
    /// (in game and in the background), the quality and resolution options and the run-in-background box, the account
    /// connection buttons, and the back collider that closes it.</summary>
    private static void SettingsMenu(GameObject root)
    {
        Add(root, "SettingsMenu");
        foreach (string type in new[] { "SFX", "Music" })
        {
            GameObject slider = New(type + "VolumeSlider", root, "BoxCollider");
            slider.transform.localPosition = new Vector3(0f, type == "SFX" ? 1f : -1f, 0f);
            New("Thumb", slider);
            // The ends of the track (its width is 1).
            New("Min", slider).transform.localPosition = new Vector3(-0.5f, 0f, 0f);
            New("Max", slider).transform.localPosition = new Vector3(0.5f, 0f, 0f);
            Link(Add(slider, "VolumeSlider"), "_type", type);
        }
        foreach (string option in new[] { "InGameFPSPopupList", "BackgroundFPSPopupList", "QualityOptionsPopupList", "ResolutionsListDropDown" })
        {
            New("Label", Button(option, root, option), "UILabel");
        }
        GameObject background = Button("RunInBackgroundCheckBox", root, "RunInBackgroundCheckBox");
        New("Label", background, "UILabel").GetComponent<UILabel>().text = "Run in background";
        Hidden(New("Check", background));
        foreach (string button in new[] { "FacebookButton", "GooglePlayButton", "SteamButton", "RegisterButton" })
        {
            Button(button, root, "Button3DVisualOnly");
        }
        Button("BackClickCollider", root);
    }
    #endregion

    #region Menus
    /// <summary>The pop-ups of the log-in and the main menu: the progress bar, the messages and panels (each closed
    /// by a click on its BackClickCollider), the onboarding hands, and the timed offer's button
    /// (its prefab is named after the offer, in the GlobalPrefabs bundle).</summary>
    private static void Menus()
    {
        Put("Global_Gameplay_Objects", "ProgressBar", ProgressBar);
        Put("Global_Gameplay_Objects", "GenericTextMessage", x => Link(Closable(x, "GenericTextMessage"), "_textMesh_text", Text("Text", x)));
        // The messages of one text, which they find as their child's TextMeshPro.
        foreach (string message in new[] { "RegularQuestsMenuFirstTimeMessage", "JourneyMenuFirstTimeMessage", "CraftingRequiresMoreRunesMessage",
            "ChooseMonstersRequiresHigherLevelMessage", "ChooseNatureRequiresHigherLevelMessage", "FusionInstructionPanel",
            "RestartAdventureDisabledMessage", "UpgradeAdventureTypeRequiresFinishingCurrentTypeMessage" })
        {
            Put("Global_Gameplay_Objects", message, x => { Closable(x, message); Text("Text", x); });
        }
        Put("Global_Gameplay_Objects", "TransmuteEarnedCardPanel", x => { Closable(x, "TransmuteEarnedCardPanel"); Card(New("EarnedCard", x), "EarnedCard"); });
        foreach (string panel in new[] { "RegularQuestsMenu", "DailyRewardsPanel", "UpdatedRegularQuestsPanel" })
        {
            Put("Global_Gameplay_Objects", panel, x => { Closable(x, panel); New("Grid", x, "UIGrid"); });
        }
        // Its button to the journey (a child whose name holds "JourneyButton").
        Put("Global_Gameplay_Objects", "CompletedJourneyQuestsPanel", x => { Closable(x, "CompletedJourneyQuestsPanel"); New("Grid", x, "UIGrid"); Button("OpenJourneyButton", x); });
        foreach (string message in new[] { "MultiplayerRequiresHigherLevelMessage", "AdventureRequiresHigherLevelMessage" })
        {
            Put("Global_Gameplay_Objects", message, x =>
            {
                Component levels = Closable(x, message);
                foreach (string race in new[] { "Humans", "Monsters", "Nature" })
                {
                    Link(levels, "_" + race.ToLowerInvariant() + "Text", Text("Level" + race, x));
                    Link(levels, "_" + race.ToLowerInvariant() + "Ok", Hidden(New("Ok" + race, x)));
                }
            });
        }
        Put("Global_Gameplay_Objects", "OnBoardingMainMenuHand", x => Link(Add(x, "MainMenu.OnBoardingMainMenuHand"), "_animation", Add(x, "UnityEngine.Animation")));
        Put("Global_Gameplay_Objects", "InstructionsHand", x =>
        {
            Component hand = Add(x, "InstructionsHand");
            Link(hand, "_animation", Add(x, "UnityEngine.Animation"));
            Link(hand, "_rotationPivot", New("RotationPivot", x).transform);
            Link(hand, "_textMesh_text", Text("Text", x));
        });
        GameObject packs = Asset("OpenShopInPacksModeButton", x =>
        {
            Add(x, "BoxCollider");
            Add(x, "MeshRenderer");
            Link(Add(x, "OpenShopInPacksModeButton"), "_timeLeft", Text("TimeLeft", x));
        });
        Type virtualGood = FindType("VirtualGood");
        foreach (object offer in (virtualGood == null ? null : virtualGood.GetField("TimedOffersTypes").GetValue(null) as Array) ?? new object[0])
        {
            AssetBundle.Register("GlobalPrefabs", offer.ToString(), packs);
        }
    }

    /// <summary>The gold menu (the shop's, and the one that opens where the gold is too little): a buy button per
    /// gold pack and a button per way to pay.</summary>
    internal static void PurchaseGoldMenu(GameObject root)
    {
        foreach (string pack in new[] { "gold1", "gold2", "gold3" })
        {
            GameObject buy = Button("BuyGoldPackButton_" + pack, root, "BuyGoldPackButton");
            Link(Get(buy, "BuyGoldPackButton"), "_type", pack);
            Link(Get(buy, "BuyGoldPackButton"), "_priceText", Text("Price", buy));
            Link(Get(buy, "BuyGoldPackButton"), "_amountText", Text("Amount", buy));
            Link(Get(buy, "BuyGoldPackButton"), "_discount", Hidden(New("Discount", buy)));
        }
        Type buyType = FindType("Constants+VirtualGoodBuyType");
        foreach (string option in buyType == null ? new string[0] : Enum.GetNames(buyType))
        {
            GameObject payOption = Button("PayOptionButton_" + option, root, "Shop.PayOptionButton");
            Link(Get(payOption, "Shop.PayOptionButton"), "_type", option);
        }
        Closable(root, "PurchaseGoldMenu");
    }

    /// <summary>The named panel script on root and the BackClickCollider that closes the panel; returns the script.</summary>
    private static Component Closable(GameObject root, string typeName)
    {
        Button("BackClickCollider", root);
        return Add(root, typeName);
    }

    /// <summary>The progress bar: a click on it (or on its OK button) closes it once the operation has ended; its
    /// text, its fill, and the button that sends the validation e-mail again (hidden until needed).</summary>
    private static void ProgressBar(GameObject root)
    {
        Add(root, "BoxCollider");
        Component bar = Add(root, "ProgressBar");
        Link(bar, "_textMesh_text", Text("Text", root));
        Link(bar, "_fill", New("Fill", root, "SpriteRenderer").transform);
        Button("ProgressBarOkButton", root, "ProgressBarOkButton");
        Button("ResendEMailValidation", root, "ResendEMailValidation");
    }
    #endregion
}
