// The program's start: the scenes of the build and their objects. There are no scene files: when the code
// loads a scene, Build creates the objects of that scene that the scripts look up (their singletons set in
// Awake, the objects they find, the serialized fields they use), with their components and links, and no art.
// The Mobile variant of a scene has the same objects.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using static SceneParts;

public static class Scenes
{
    /// <summary>The first scene: the boot object with ServerSwitcher (not one of Constants.SceneName).</summary>
    public const string BOOT = "Boot";

    #region Build list
    /// <summary>The scenes of the build: the boot scene, then every Constants.SceneName.</summary>
    public static string[] BuildScenes()
    {
        List<string> names = new List<string> { BOOT };
        Type sceneName = FindType("Constants+SceneName");
        if (sceneName != null)
        {
            names.AddRange(Enum.GetNames(sceneName));
        }
        return names.ToArray();
    }

    /// <summary>SceneManager.SceneBuilder: creates the objects of the named scene.</summary>
    public static void Build(string sceneName)
    {
        string name = sceneName.EndsWith("Mobile") ? sceneName.Substring(0, sceneName.Length - "Mobile".Length) : sceneName;
        if (name == BOOT)
        {
            Boot();
            return;
        }
        Common();
        switch (name)
        {
            case "LogoIntro": LogoIntro(); break;
            case "Login": Login(); break;
            case "MainMenu": MainMenu(); break;
            case "DeckBuilder": DeckBuilder(); break;
            case "SingleplayerMenu": SingleplayerMenu(); break;
            case "ShopMenu": ShopMenu(); break;
            case "OpenChestMenu": OpenChestMenu(); break;
            case "MultiplayerMenu": MultiplayerMenu(); break;
            case "AdventureMenu": AdventureMenu(); break;
            case "EventMenu": EventMenu(); break;
            case "FriendlyChallengeMenu": FriendlyChallengeMenu(); break;
            case "EndGameMenu": EndGameMenu(); break;
            case "TutorialMenu": TutorialMenu(); break;
            case "Game": Game(); break;
            default: Console.WriteLine("[start] no objects for scene " + sceneName); break;
        }
        Place(name, SceneManager.GetActiveScene().GetRootGameObjects(), false);
    }
    #endregion

    #region Places
    /// <summary>
    /// What the auto tester clicks, by scene or prefab (names, or paths from a root). Its mouse is a ray from the
    /// main camera through an object's place, so each of these stands at a place of its own in front of the camera,
    /// the rest at the origin: a scene's from the first place on (its roots at depth 50, behind the click blocker that
    /// the code puts at depth 1 and the panels that it shows at depths up to 40), a prefab's (a panel shown at the
    /// origin over a scene) from the last place back. A grid's children go on its row, a cell (200) apart.
    /// </summary>
    private static readonly Dictionary<string, string[]> s_places = new Dictionary<string, string[]>
    {
        { "MainMenu", new[] { "SinglePlayerButton", "MultiplayerButton", "DeckBuilderButton", "ShopButton", "OpenChestButton", "AdventureButton",
            "EventButton", "ProfileButton", "QuestsButton", "DailyRewardButton", "JourneyButton", "OpenGlossaryButton", "FriendListMenuButton" } },
        // A row for the decks (a tile 1.5 apart).
        { "DeckBuilder", new[] { "RotatingPanelsRotator", null, null, null, null, null, "EnterCraftingModeButton",
            "DoneCraftingModeButton", "SalvageAllOpenButton", "CreateDeckButton", "FillDeckButton", "DoneCreatingDeckButton", "NextButton",
            "BackToMainMenuButton",
            "AvailableCardsSection", "CardsInDeckSection", "ChooseRaceMenu/Humans", "ChooseRaceMenu/Nature", "ChooseRaceMenu/Monsters",
            "ChooseRaceMenu/Mercenaries", "SalvageAllScreen/Content/SalvageAllButton", "EnlargedCardCraftingPanel/Content/Front/CraftButton" } },
        { "SingleplayerMenu", new[] { "ChooseModeMenu/CampaignModeButton", "ChooseModeMenu/PlayAgainstAIModeButton", "CampaignManager/UnlockActButton",
            "PlayAgainstAISingleplayerButton", "GameDecksPanel", "BackToMainMenuButton" } },
        { "ShopMenu", new[] { "OpenOpenChestSceneButton", "ShopBuyButtonsTweener/Chests/OpenVirtualGoodPurchaseMenuPanelButton_chest1",
            "ShopBuyButtonsTweener/Chests/OpenVirtualGoodPurchaseMenuPanelButton_chest2", "ShopBuyButtonsTweener/Chests/OpenVirtualGoodPurchaseMenuPanelButton_chest3",
            "PurchaseMenuPanel_chest1/BuyWithGoldButton_chest1", "PurchaseMenuPanel_chest2/BuyWithGoldButton_chest2",
            "PurchaseMenuPanel_chest3/BuyWithGoldButton_chest3", "BackToMainMenuButton",
            "ShopBuyButtonsTweener/Chests/OpenVirtualGoodPurchaseMenuPanelButton_chest4", "ShopBuyButtonsTweener/Chests/OpenVirtualGoodPurchaseMenuPanelButton_chest5",
            "ShopBuyButtonsTweener/Chests/OpenVirtualGoodPurchaseMenuPanelButton_chest6", "PurchaseMenuPanel_chest4/BuyWithGoldButton_chest4",
            "PurchaseMenuPanel_chest5/BuyWithGoldButton_chest5", "PurchaseMenuPanel_chest6/BuyWithGoldButton_chest6" } },
        { "OpenChestMenu", new[] { "PurchasedChest", "EarnedCardsPanelOpenNextChestButton", "BackToMainMenuButton" } },
        { "MultiplayerMenu", new[] { "FindMatchButton", "CancelGameSearchingButton", "GameDecksPanel", "BackToMainMenuButton" } },
        { "AdventureMenu", new[] { "PlayAgainstAIAdventureButton", "UpgradeAdventureTypeButton", "UpgradeAdventurePaymentPanel/UpgradeAdventurePayButton",
            "GameDecksPanel", "BackToMainMenuButton", "ResetAdventureButton" } },
        { "Game", new[] { "RedrawCardsCarousel/DoneRedrawingButton" } },
        { "DailyRewardMenu", new[] { "DailyRewardMenu/DailyRewardCollectButton" } },
        { "WaitingForPurchaseToFinishMessage", new[] { "WaitingForPurchaseToFinishMessage/WaitingForPurchaseOkButton" } },
        { "CampaignActPurchasePaymentPanel", new[] { "CampaignActPurchasePaymentPanel/BuyCampaignActButton" } },
    };

    /// <summary>Puts the objects that s_places lists for key, found from roots (every object of that name), at
    /// their places (from the last place back when bFromLast): seven a row, four rows; a scene's roots at depth 50,
    /// the others keeping theirs.</summary>
    internal static void Place(string key, GameObject[] roots, bool bFromLast)
    {
        string[] names;
        if (!s_places.TryGetValue(key, out names))
        {
            return;
        }
        for (int i = 0; i < names.Length; i++)
        {
            int place = bFromLast ? 27 - i : i;
            if (names[i] == null)
            {
                continue;
            }
            string[] path = names[i].Split(new[] { '/' }, 2);
            foreach (GameObject root in roots)
            {
                Transform t = root.name != path[0] ? null : path.Length == 1 ? root.transform : root.transform.Find(path[1]);
                if (t != null)
                {
                    t.localPosition = new Vector3(-7.5f + 2.5f * (place % 7), 3.75f - 2.5f * (place / 7), t == root.transform && !bFromLast ? 50f : t.localPosition.z);
                }
            }
        }
    }
    #endregion

    #region Boot and the persistent managers
    /// <summary>The boot scene: ServerSwitcher (it loads the intro) and the persistent managers, which keep
    /// themselves across scenes.</summary>
    private static void Boot()
    {
        New("ServerSwitcher", null, "ServerSwitcher");
        Managers();
    }

    /// <summary>
    /// The managers that the code expects to be alive in every scene: one root kept across scenes, a child per
    /// manager (each sets its singleton in Awake); MBInstance, SoundsManager and GameMusic keep themselves
    /// (DontDestroyOnLoad in their Awake). The progress bar, loading circle, click blocker and logs handler make
    /// themselves when used.
    /// </summary>
    private static void Managers()
    {
        GameObject managers = New("RWManagers", null, "RWDontDestroyOnLoad");
        New("RWConfigurationsSetter", managers, "RWConfigurationsSetter");
        New("ZalteNiaSparksManager", managers, "ZalteNiaSparksManager");
        New("ZalteNiaSparksCallbacksManager", managers, "ZalteNiaSparksCallbacksManager");
        New("RWAssetBundlesManager", managers, "RWAssetBundlesManager");
        New("StorageManager", managers, "StorageManager");
        New("ZalteNiaAnalytics", managers, "ZalteNiaAnalytics");
        New("EscMenuManager", managers, "EscMenuManager");
        New("WindowFocusHandler", managers, "WindowFocusHandler");
        New("NetworkHandler", managers, "NetworkHandler");
        GameObject cardsProperties = New("GlobalCardsProperties", managers, "GlobalCardsProperties");
        // The arc of the names on the cards' ribbons (units and heroes).
        foreach (string curve in new[] { "_unitNameCurve", "_heroNameCurve" })
        {
            Link(Get(cardsProperties, "GlobalCardsProperties"), curve, new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f)));
        }
        New("GlobalAnimationCurves", managers, "GlobalAnimationCurves");
        New("MBInstance", null, "MBInstance");
        New("SoundsManager", null, "SoundsManager");
        GameObject music = New("GameMusic", null, "AudioSource", "SoundElement", "GameMusic");
        Link(Get(music, "GameMusic"), "audioClips_", new List<AudioClip> { AudioClip.Create("GameMusic", 1, 1, 44100, false) });
    }
    #endregion

    #region What every scene has
    /// <summary>The camera that delivers NGUI input, the UI root that spawned menus go under, and the black
    /// cover (with its camera) that fades each scene in and runs its pop-up chain.</summary>
    private static void Common()
    {
        GameObject camera = New("Main Camera", null, "Camera", "UICamera");
        camera.tag = "MainCamera";
        // NGUI's camera: it looks straight at the scene's places (Place), from in front of them.
        camera.GetComponent<Camera>().orthographic = true;
        camera.transform.position = new Vector3(0f, 0f, -10f);
        New("UI Root", null, "UIPanel", "RWUIRoot");
        // The cover's collider takes every click while it shows: it spans the screen in front of the scene.
        GameObject cover = New("BlackSpriteCover", null, "SpriteRenderer", "BoxCollider", "BlackSpriteCover");
        cover.transform.position = new Vector3(0f, 0f, -5f);
        cover.GetComponent<BoxCollider>().size = SCREEN_COVER;
        New("BlackSpriteCoverCamera", null, "Camera", "UICamera", "BlackSpriteCoverCamera");
        YesNoScreen();
        NotificationManager();
    }

    /// <summary>The question with its yes and no buttons (hidden until a question is put, e.g. log out's).</summary>
    private static void YesNoScreen()
    {
        GameObject screen = New("YesNoScreen", null);
        GameObject message = Text("Message", screen);
        // Button3DBase runs OnClicked at the release of a press, with the TweenPosition that animates it.
        GameObject yes = Button("YesButton", screen, "TweenPosition", "Button3DVisualOnly");
        GameObject no = Button("NoButton", screen, "TweenPosition", "Button3DVisualOnly");
        Component question = Add(screen, "YesNoScreen");
        Link(question, "_message", message);
        Link(question, "yes", yes);
        Link(question, "no", no);
    }

    /// <summary>The short notice over whatever is open (a purchase's progress and outcome): its message with the
    /// title and the description (it hides itself until a notice comes).</summary>
    private static void NotificationManager()
    {
        GameObject notification = New("NotificationManager", null);
        GameObject message = New("Message", notification);
        Component manager = Add(notification, "NotificationManager");
        Link(manager, "_textMesh_title", Text("Title", message));
        Link(manager, "_textMesh_description", Text("Description", message));
    }
    #endregion

    #region LogoIntro and Login
    private static void LogoIntro()
    {
        GameObject switcher = New("LogoIntroToLogInSwitcher", null, "LogoIntroToLogInSwitcher");
        Link(Get(switcher, "LogoIntroToLogInSwitcher"), "_timeoutMessage", Hidden(Text("TimeoutMessage", switcher)));
        Link(Get(switcher, "LogoIntroToLogInSwitcher"), "_noInternetConnectionMessage", Hidden(Text("NoInternetConnectionMessage", switcher)));
        GameObject bar = New("LogoIntroProgressBar", null, "LogoIntroProgressBar");
        Link(Get(bar, "LogoIntroProgressBar"), "_textMesh_text", Text("Text", bar));
        Link(Get(bar, "LogoIntroProgressBar"), "_fill", New("Fill", bar, "SpriteRenderer").transform);
        GameObject status = New("LogoIntroGameStatusMessage", null, "BoxCollider", "LogoIntroGameStatusMessage");
        Link(Get(status, "LogoIntroGameStatusMessage"), "_versionNotUpToDate", Hidden(Text("VersionNotUpToDate", status)));
        Link(Get(status, "LogoIntroGameStatusMessage"), "_gameUnderMaintenance", Hidden(Text("GameUnderMaintenance", status)));
        // A development build waits at the intro until one of these has chosen where the asset bundles come from
        // (a release build destroys them).
        foreach (string path in new[] { "Dev", "Live1", "Live2" })
        {
            Link(Get(Button("DevChooseAssetBundlePathButton" + path, null, "DevChooseAssetBundlePathButton"), "DevChooseAssetBundlePathButton"), "_type", path);
        }
    }

    private static void Login()
    {
        New("LoginManager", null, "LoginManager");
        Field("EmailInputField", null, "EmailInputField");
        Field("PasswordInputField", null, "PasswordInputField");
        GameObject remember = Button("RememberMeCheckBox", null, "RememberMeCheckBox");
        Hidden(New("Check", remember));
        Button("LogInButton", null, "LogInButton");
        Button("SignUpButton", null, "SignUpButton");
        Button("ForgotPasswordButton", null, "ForgotPasswordButton");
        New("LoginErrorMessage", null, "TMPro.TextMeshPro", "LoginErrorMessage");
        New("LoginSceneBlackBackground", null, "SpriteRenderer", "LoginSceneBlackBackground");
    }
    #endregion

    #region Main menu
    private static void MainMenu()
    {
        New("MainMenuManager", null, "MainMenu.MainMenuManager");
        FriendListMenu();
        foreach (string type in new[] { "SinglePlayer", "Multiplayer", "DeckBuilder", "Shop", "OpenChest", "Adventure", "Event" })
        {
            GameObject button = Button(type + "Button", null);
            if (type == "OpenChest")
            {
                // The chests' button: enabled while the player holds a chest, its label counting them.
                New("Label", button, "UILabel");
                Add(button, "OpenOpenChestSceneButton");
                continue;
            }
            Component sceneButton = (type == "Shop" ? Add(button, "MainMenu.MainMenuOpenShopSceneButton") : null) ?? Add(button, "MainMenu.MainMenuOpenSceneButton");
            Link(sceneButton, "_type", type);
        }
        foreach (string type in new[] { "Profile", "Quests", "DailyReward", "Journey" })
        {
            GameObject button = Button(type + "Button", null);
            Component panelButton = Add(button, "MainMenu.MainMenuOpenMenuPanelButton");
            Link(panelButton, "_type", type);
            Link(panelButton, "_glow", Hidden(New("Glow", button)));
        }
        Button("OpenGlossaryButton", null, "OpenGlossaryButton");
        New("UserGoldAmountViewer", null, "TMPro.TextMeshPro", "UserGoldAmountViewer");
        GameObject questsAmount = New("MainMenuQuestsAmountViewer", null);
        New("Label", questsAmount, "UILabel");
        Add(questsAmount, "MainMenu.MainMenuQuestsAmountViewer");
        New("MainMenuPostTutorialBlackBG", null, "SpriteRenderer", "MainMenu.MainMenuPostTutorialBlackBG");
        Message("OnBoardingMainMenuSmallMessage", null, "MainMenu.OnBoardingMainMenuSmallMessage", false);
        PlayersAreSearchingForMatchIndicators();
    }

    /// <summary>The indicators that other players are searching for a ranked or an unranked match: each shows itself
    /// (at its scene's place) while one is, and a click on it tells so.</summary>
    private static void PlayersAreSearchingForMatchIndicators()
    {
        foreach (string type in new[] { "Ranked", "UnRanked" })
        {
            Link(Add(Button("PlayersAreSearchingForMatchIndicator_" + type, null), "PlayersAreSearchingForMatchIndicator"), "_type", type);
        }
    }

    /// <summary>The social object kept across scenes (made once) with the friends panel (it closes itself until
    /// its button opens it): the list's grid, the chat and notice
    /// labels, the chat and find-player inputs and the challenge button, made before the panel's script looks
    /// them up.</summary>
    private static void FriendListMenu()
    {
        GameObject button = New("FriendListMenuButton", null, "BoxCollider");
        New("Label", button, "UILabel");
        Add(button, "FriendListMenuButton");
        Type socialMenu = FindType("SocialMenu");
        if (socialMenu != null && (UnityEngine.Object)socialMenu.GetProperty("Instance").GetValue(null) != null)
        {
            return;
        }
        GameObject panel = New("FriendListMenu", New("Social", null, "SocialMenu"));
        New("Grid", panel, "UIGrid");
        foreach (string label in new[] { "Chat", "Notice", "Status" })
        {
            New(label, panel, "UILabel");
        }
        foreach (string input in new[] { "ChatInput", "FindInput" })
        {
            New("Label", New(input, panel, "BoxCollider", "UIInput"), "UILabel");
        }
        Button("ChallengeButton", panel);
        Add(panel, "FriendListMenu");
    }
    #endregion

    #region Menus reached from the main menu
    private static void DeckBuilder()
    {
        GameObject manager = New("DeckBuilderManager", null, "DeckBuilder.DeckBuilderManager");
        Link(Get(manager, "DeckBuilder.DeckBuilderManager"), "textMesh_race_headline", Text("RaceHeadline", manager));
        Section("AvailableCardsSection", false);
        Section("CardsInDeckSection", true);
        Section("CardsToTransmuteSection", true);
        GameObject middle = New("DeckBuilderMiddleGrid", null, "SpriteRenderer", "DeckBuilder.DeckBuilderMiddleGrid");
        Link(Get(middle, "DeckBuilder.DeckBuilderMiddleGrid"), "_BGSprite", middle);
        Field("DeckNameInputField", null, "DeckBuilder.DeckNameInputField");
        New("Label", Button("SearchBar", null, "DeckBuilder.SearchBar"), "UILabel");
        Button("ClearSearchButton", null, "DeckBuilder.ClearSearchButton");
        foreach (string type in new[] { "CreateDeckButton", "FillDeckButton", "DoneCreatingDeckButton", "DeleteDeckButton",
            "EnterCraftingModeButton", "DoneCraftingModeButton", "EnterFusionModeButton", "DoneFusionModeButton",
            "EnterCardBacksModeButton", "DoneCardBacksModeButton", "TransmuteButton" })
        {
            Button(type, null, "DeckBuilder." + type);
        }
        Link(Add(Button("NextButton", null), "DeckBuilder.NextBackButton"), "_buttonType", "Next");
        Link(Add(Button("BackButton", null), "DeckBuilder.NextBackButton"), "_buttonType", "Back");
        foreach (string race in new[] { "None", "Humans", "Nature", "Monsters", "Mercenaries" })
        {
            GameObject filter = Button(race == "None" ? "FilterAllButton" : "Filter" + race + "Button", null, "UISprite");
            Component filterButton = Add(filter, "DeckBuilder.FilterRaceButton");
            Link(filterButton, "_race", race);
            Link(filterButton, "_widget_button", filter);
            Link(filterButton, "_filter_name", Text("Name", filter));
        }
        GameObject salvageAllOpen = Button("SalvageAllOpenButton", null, "SalvageAllOpenButton");
        Link(Get(salvageAllOpen, "SalvageAllOpenButton"), "_glow", Hidden(New("Glow", salvageAllOpen)));
        Link(Get(salvageAllOpen, "SalvageAllOpenButton"), "salvageAllRunesAmountText", Text("RunesAmount", salvageAllOpen));
        Button("PlayUnitAudioButton", null, "AudioSource", "DeckBuilder.PlayUnitAudioButton");
        GameObject counter = New("ChosenCardsCounter", null, "DeckBuilder.ChosenCardsCounter");
        Link(Get(counter, "DeckBuilder.ChosenCardsCounter"), "textMesh_units_counter", Text("Units", counter));
        Link(Get(counter, "DeckBuilder.ChosenCardsCounter"), "textMesh_spells_counter", Text("Spells", counter));
        Link(Get(counter, "DeckBuilder.ChosenCardsCounter"), "_amountMessage", Hidden(Text("AmountMessage", counter)));
        GameObject rarities = New("ChosenCardsRaritiesCounter", null, "BoxCollider", "DeckBuilder.ChosenCardsRaritiesCounter");
        foreach (string rarity in new[] { "mythicals", "uniques", "rares", "basics" })
        {
            Link(Get(rarities, "DeckBuilder.ChosenCardsRaritiesCounter"), "_" + rarity + "Counter", Text(rarity, rarities));
        }
        New("DeckBuilderGoldAmountDisplay", null, "TMPro.TextMeshPro", "DeckBuilder.DeckBuilderGoldAmountDisplay");
        New("UserRunesAmountDisplay", null, "TMPro.TextMeshPro", "UserRunesAmountDisplay");
        // The catcher of a click beside a shown delete button (its collider is on while one shows).
        New("DeleteButtonBackClick", null, "BoxCollider", "DeckBuilder.DeleteButtonBackClick").GetComponent<BoxCollider>().enabled = false;
        if (Debug.isDebugBuild)
        {
            Field("AddRunesInputField", null, "AddRunesInputField");
        }
        GameObject chooseRace = New("ChooseRaceMenu", null, "DeckBuilder.ChooseRaceMenu");
        foreach (string race in new[] { "Humans", "Nature", "Monsters", "Mercenaries" })
        {
            GameObject raceButton = Button(race, chooseRace, "SpriteRenderer");
            Component chooseRaceButton = Add(raceButton, "DeckBuilder.ChooseRaceButton");
            Link(chooseRaceButton, "_race", race);
            Link(chooseRaceButton, "_spriteRenderer", raceButton);
        }
        GameObject chooseHero = New("ChooseHeroMenu", null, "SpriteRenderer", "DeckBuilder.ChooseHeroMenu");
        Link(Get(chooseHero, "DeckBuilder.ChooseHeroMenu"), "_headline", Text("Headline", chooseHero));
        Link(Get(chooseHero, "DeckBuilder.ChooseHeroMenu"), "_spriteRenderer", chooseHero);
        GameObject[] heroOptions = new GameObject[4];
        for (int i = 0; i < heroOptions.Length; i++)
        {
            heroOptions[i] = New("HeroOption" + i, chooseHero);
            Prefabs.Card(heroOptions[i], "DeckBuilder.ChooseHeroMenuOptionCard");
            // The four cards side by side across the screen, so that a click anywhere on the menu meets one.
            heroOptions[i].transform.localPosition = new Vector3(-6.75f + 4.5f * i, 0f, 0f);
            heroOptions[i].GetComponent<BoxCollider>().size = new Vector3(4.5f, 100f, 1f);
            Link(Get(heroOptions[i], "DeckBuilder.ChooseHeroMenuOptionCard"), "_clickEffect", Hidden(New("ClickEffect", heroOptions[i])));
        }
        Link(Get(chooseHero, "DeckBuilder.ChooseHeroMenu"), "_cards", heroOptions);
        GameObject rewards = New("RewardsMenuPanel", null);
        New("Grid", rewards, "UIGrid");
        New("RewardsBackClickCollider", rewards, "BoxCollider");
        Add(rewards, "RewardsMenuPanel");
        GameObject salvageAll = New("SalvageAllScreen", null, "SalvageAllScreen");
        Component salvageAllScreen = Get(salvageAll, "SalvageAllScreen");
        GameObject salvageAllContent = New("Content", salvageAll);
        Link(salvageAllScreen, "_content", salvageAllContent);
        Link(salvageAllScreen, "_clickBlocker", Hidden(New("ClickBlocker", salvageAll, "BoxCollider")));
        foreach (string amount in new[] { "totalRunes", "mythicalCardsAmount", "uniqueCardsAmount", "rareCardsAmount", "basicCardsAmount",
            "mythicalRunes", "uniqueRunes", "rareRunes", "basicRunes", "loadingMesh" })
        {
            Link(salvageAllScreen, amount, Text(amount, salvageAllContent));
        }
        GameObject salvageAllButton = Button("SalvageAllButton", salvageAllContent, "SalvageAllButton");
        Link(Get(salvageAllButton, "SalvageAllButton"), "_textMesh_label", Text("Label", salvageAllButton));
        Link(Get(salvageAllButton, "SalvageAllButton"), "_glow", Hidden(New("Glow", salvageAllButton)));
        GameObject details = New("EnlargedCardDetails", null, "AudioSource", "UIWidget", "TweenPosition", "DeckBuilder.EnlargedCardDetails");
        Component cardDetails = Get(details, "DeckBuilder.EnlargedCardDetails");
        GameObject detailsContent = New("Content", details);
        Link(cardDetails, "_content", detailsContent);
        GameObject frontMode = New("FrontMode", detailsContent);
        GameObject backMode = New("BackMode", detailsContent);
        Link(cardDetails, "_frontMode", frontMode);
        Link(cardDetails, "_backMode", backMode);
        foreach (string text in new[] { "_textMesh_Artist", "_race", "_rarity", "_affiliation" })
        {
            Link(cardDetails, text, Text(text.TrimStart('_'), frontMode));
        }
        Link(cardDetails, "_raceRenderer", New("RaceRenderer", frontMode, "SpriteRenderer"));
        Link(cardDetails, "_cardBackDescription", Text("CardBackDescription", backMode));
        Link(cardDetails, "_backCardChooseButton", Button("ChooseCardBackAsCurrentButton", backMode, "DeckBuilder.ChooseCardBackAsCurrentButton"));
        GameObject crafting = New("EnlargedCardCraftingPanel", null, "TweenPosition", "DeckBuilder.EnlargedCardCraftingPanel");
        Component craftingPanel = Get(crafting, "DeckBuilder.EnlargedCardCraftingPanel");
        GameObject craftingContent = New("Content", crafting);
        Link(craftingPanel, "_content", craftingContent);
        GameObject front = New("Front", craftingContent);
        GameObject back = New("Back", craftingContent);
        Link(craftingPanel, "_front", front);
        Link(craftingPanel, "_back", back);
        Link(Get(Button("CraftButton", front, "DeckBuilder.CraftButton"), "DeckBuilder.CraftButton"), "_type", "Front");
        // The one salvage button serves both faces (a card and a card back), so it stands beside them.
        Button("SalvageButton", craftingContent, "DeckBuilder.SalvageButton");
        Link(Get(Button("CraftBackButton", back, "DeckBuilder.CraftButton"), "DeckBuilder.CraftButton"), "_type", "Back");
        Link(craftingPanel, "_craftPriceFront", Text("CraftPriceFront", front));
        Link(craftingPanel, "_salvagePriceFront", Text("SalvagePriceFront", front));
        Link(craftingPanel, "_craftPriceBack", Text("CraftPriceBack", back));
        Link(craftingPanel, "textMesh_runesAmount", Text("RunesAmount", craftingContent));
        // The panels that the rotator turns between: the decks (shown at start), the deck being made, crafting,
        // fusion and card backs.
        GameObject rotator = New("RotatingPanelsRotator", null, "DeckBuilder.RotatingPanelsRotator");
        GameObject decks = New("DecksPanel", rotator, "UIPanel", "UIScrollView", "DeckBuilder.DecksPanel");
        GameObject decksGrid = New("Grid", decks, "UIGrid");
        // The tiles close together, so that the rotator turns them with the panels (not a cell of 200 out).
        decksGrid.GetComponent<UIGrid>().cellWidth = 1.5f;
        Link(Get(decks, "DeckBuilder.DecksPanel"), "_grid", decksGrid);
        New("CreateDeckPanel", rotator, "DeckBuilder.CreateDeckPanel");
        New("CraftingPanel", rotator, "DeckBuilder.CraftingPanel");
        GameObject fusion = New("FusionPanel", rotator, "DeckBuilder.FusionPanel");
        Link(Get(fusion, "DeckBuilder.FusionPanel"), "_fusionBulbGlowEffect", Hidden(New("FusionBulbGlow", fusion)));
        New("CardBacksPanel", rotator, "DeckBuilder.CardBacksPanel");
        HeroInDeck();
        CardsParts(craftingContent, fusion);
        PlayersAreSearchingForMatchIndicators();
        BackToMainMenu();
    }

    /// <summary>The deck's hero while a deck is made: its avatar and name (a click lists the race's heroes).</summary>
    private static void HeroInDeck()
    {
        GameObject hero = Button("HeroInDeck", null, "DeckBuilder.HeroInDeck");
        Link(Get(hero, "DeckBuilder.HeroInDeck"), "spriteRenderer_avatar", New("Avatar", hero, "SpriteRenderer"));
        Link(Get(hero, "DeckBuilder.HeroInDeck"), "textMesh_name", Text("Name", hero));
    }

    /// <summary>The deck builder's parts around the cards: the deck's details (shown over the rarities counter), the
    /// big card of a hovered card in the deck's list (its content shown with it), the available cards' page counter,
    /// the notice of a card that can't be crafted (its content shown while the notice is in), the click behind the
    /// crafting panel's buttons (farther from the camera) that closes the enlarged card, and the fusion panel's
    /// button that opens the fusion instructions.</summary>
    private static void CardsParts(GameObject craftingContent, GameObject fusion)
    {
        DeckDetails();
        GameObject enlarged = New("ChosenCardEnlargedCard", null);
        Prefabs.Card(enlarged, "Card", "DeckBuilder.ChosenCardEnlargedCard");
        Hidden(enlarged.transform.Find("Content").gameObject);
        GameObject choosing = New("CardsChoosingPanel", null, "DeckBuilder.CardsChoosingPanel");
        Link(Get(choosing, "DeckBuilder.CardsChoosingPanel"), "_textMesh_pageCounter", Text("PageCounter", choosing));
        GameObject uncraftable = New("UncraftableMessage", null, "TweenPosition", "DeckBuilder.UncraftableMessage");
        Link(Get(uncraftable, "DeckBuilder.UncraftableMessage"), "_content", New("Content", uncraftable));
        GameObject blocker = New("CraftingPanelBackClickBlocker", craftingContent, "BoxCollider", "DeckBuilder.CraftingPanelBackClickBlocker");
        blocker.transform.localPosition = new Vector3(0f, 0f, 1f);
        // It covers the screen, as the panels' back click colliders do.
        blocker.GetComponent<BoxCollider>().size = SCREEN_COVER;
        Button("OpenFusionInstructionsButton", fusion, "OpenFusionInstructionsButton");
    }

    /// <summary>A cards section of the deck builder: its grid, and for the scrolled ones their panel, scroll view
    /// and scroll bounds.</summary>
    private static void Section(string type, bool bScrollable)
    {
        GameObject section = bScrollable ? New(type, null, "UIGrid", "UIPanel", "UIScrollView", "DeckBuilder." + type)
            : New(type, null, "UIGrid", "DeckBuilder." + type);
        Component component = Get(section, "DeckBuilder." + type);
        Link(component, "_grid", section);
        if (bScrollable)
        {
            Link(component, "_chosenCardsScrollTop", New("ScrollTop", section).transform);
            Link(component, "_chosenCardsScrollBottm", New("ScrollBottom", section).transform);
            Link(component, "_chosenCardsScrollTopHideLine", New("ScrollTopHideLine", section).transform);
            Link(component, "_chosenCardsScrollBottmHideLine", New("ScrollBottomHideLine", section).transform);
            Link(component, "_dropCardsCollider", New("DropCardsCollider", section, "BoxCollider"));
        }
    }

    private static void SingleplayerMenu()
    {
        New("SingleplayerManager", null, "Singleplayer.SingleplayerManager");
        GameObject chooseMode = New("ChooseModeMenu", null, "ChooseModeMenu");
        foreach (string mode in new[] { "Campaign", "PlayAgainstAI" })
        {
            Link(Add(Button(mode + "ModeButton", chooseMode), "ChooseModeButton"), "_mode", mode);
        }
        GameObject campaign = New("CampaignManager", null, "Singleplayer.CampaignManager");
        GameObject map = New("CampaignMap", campaign, "Singleplayer.CampaignMap");
        Button("UnlockActButton", campaign, "Singleplayer.UnlockActButton");
        for (int number = 1; number <= 15; number++)
        {
            GameObject mark = Button("StageMark" + number, map, "Singleplayer.CampaignMapStageMark");
            Component stageMark = Get(mark, "Singleplayer.CampaignMapStageMark");
            Link(stageMark, "_stage", number);
            foreach (string sprite in new[] { "notFinished", "notFinishedHover", "notFinishedPressed", "finished", "numberFinished" })
            {
                Link(stageMark, "_sprite_" + sprite, New(sprite, mark, "UISprite"));
            }
        }
        New("AgainstAIManager", null, "Singleplayer.AgainstAIManager");
        Button("PlayAgainstAISingleplayerButton", null, "Singleplayer.PlayAgainstAISingleplayerButton");
        ChosenDeckPanel("SingleplayerChosenDeckPanel", "Singleplayer.SingleplayerChosenDeckPanel");
        PlayersAreSearchingForMatchIndicators();
        GameObject stage = New("CampaignChosenStagePanel", null, "Singleplayer.CampaignChosenStagePanel");
        Component stagePanel = Get(stage, "Singleplayer.CampaignChosenStagePanel");
        Link(stagePanel, "_textMesh_title", Text("Title", stage));
        Link(stagePanel, "_textMesh_level", Text("Level", stage));
        Link(stagePanel, "_textMesh_number", Text("Number", stage));
        GameObject act = New("ActToPurchaseDisplay", null, "Singleplayer.ActToPurchaseDisplay");
        Link(Get(act, "Singleplayer.ActToPurchaseDisplay"), "price", Text("Price", act));
        Link(Get(act, "Singleplayer.ActToPurchaseDisplay"), "title", Text("Title", act));
        DecksPanel();
        BackToMainMenu();
    }

    private static void ShopMenu()
    {
        New("ShopManager", null, "Shop.ShopManager");
        GameObject buyDisabled = Button("BuyDisabledButton", null, "Shop.BuyDisabledButton");
        Link(Get(buyDisabled, "Shop.BuyDisabledButton"), "_pleaseChooseChestMessage", Hidden(Text("PleaseChooseChestMessage", buyDisabled)));
        GameObject display = New("ChestToPurchaseDisplay", null, "Shop.ChestToPurchaseDisplay");
        Component chestDisplay = Get(display, "Shop.ChestToPurchaseDisplay");
        Type goodType = FindType("VirtualGood+Type");
        if (goodType != null)
        {
            List<GameObject> chests = new List<GameObject>();
            foreach (object good in Enum.GetValues(goodType))
            {
                if ((int)good >= 0)
                {
                    chests.Add(Hidden(New(good.ToString(), display)));
                }
            }
            Link(chestDisplay, "_chestGameObjects", chests);
        }
        Link(chestDisplay, "_textMesh_priceGold", Text("PriceGold", display));
        Link(chestDisplay, "_textMesh_priceMoney", Text("PriceMoney", display));
        Link(chestDisplay, "_goldSign", New("GoldSign", display));
        New("UserGoldAmountViewer", null, "TMPro.TextMeshPro", "UserGoldAmountViewer");
        GameObject runes = Button("BuyRunesButton", null, "BuyRunesButton");
        Link(Get(runes, "BuyRunesButton"), "_type", "runes1");
        Link(Get(runes, "BuyRunesButton"), "_amountText", Text("Amount", runes));
        Link(Get(runes, "BuyRunesButton"), "_priceText", Text("Price", runes));
        New("Label", Button("OpenOpenChestSceneButton", null, "OpenOpenChestSceneButton"), "UILabel");
        Button("ChosenChestPanel", null, "Shop.ChosenChestPanel");
        Button("WatchAdForRewardButton", null, "WatchAdForRewardButton");
        foreach (string chestType in Array.ConvertAll(VirtualGood.ChestsForGoldTypes, x => x.ToString()))
        {
            GameObject option = Button("OptionChest_" + chestType, null, "AudioSource", "Shop.OptionChest");
            Link(Get(option, "Shop.OptionChest"), "_type", chestType);
            Link(Add(Text("AvailableChestPriceDisplay", option), "Shop.AvailableChestPriceDisplay"), "_type", chestType);
            GameObject panel = New("PurchaseMenuPanel_" + chestType, null, "VirtualGoodPurchaseMenuPanel");
            Link(Get(panel, "VirtualGoodPurchaseMenuPanel"), "_type", chestType);
            GoldPrice(Button("BuyWithGoldButton_" + chestType, panel), "BuyVirtualGoodGoldButton", chestType);
        }
        Prefabs.PurchaseGoldMenu(New("PurchaseGoldMenu", null));
        New("OptionChestsLightSpot", null, "UnityEngine.Light", "Shop.OptionChestsLightSpot");
        ShopBuyButtons();
        CreditCardMenu();
        BackToMainMenu();
        PlayersAreSearchingForMatchIndicators();
    }

    /// <summary>The shop's two sets of offers (ShopBuyButtonsTweener shows one): the chests (the option
    /// chests, each with the button that opens its purchase panel) and the packs, a button per timed offer
    /// (shown while it is on) that opens its pop-up, with the pack's buy button; and a button per set.</summary>
    private static void ShopBuyButtons()
    {
        GameObject tweener = New("ShopBuyButtonsTweener", null, "Shop.ShopBuyButtonsTweener");
        GameObject chests = New("Chests", tweener);
        foreach (string chestType in Array.ConvertAll(VirtualGood.ChestsForGoldTypes, x => x.ToString()))
        {
            GameObject.Find("OptionChest_" + chestType).transform.SetParent(chests.transform, false);
            GoldPrice(Button("OpenVirtualGoodPurchaseMenuPanelButton_" + chestType, chests), "OpenVirtualGoodPurchaseMenuPanelButton", chestType);
        }
        GameObject packs = New("Packs", tweener);
        foreach (VirtualGood.Type pack in VirtualGood.TimedOffersTypes)
        {
            GameObject offer = Button("OpenSpecialOfferMenuButton_" + pack, packs, "OpenSpecialOfferMenuButton");
            Link(Get(offer, "OpenSpecialOfferMenuButton"), "_type", pack.ToString());
            GameObject buy = Button("BuyPackButton_" + pack, offer, "BuyVirtualGoodRealMoneyButton");
            Link(Get(buy, "BuyVirtualGoodRealMoneyButton"), "_type", pack.ToString());
            Link(Get(buy, "BuyVirtualGoodRealMoneyButton"), "_priceText", Text("Price", buy));
        }
        foreach (string mode in new[] { "Chests", "Packs" })
        {
            Link(Add(Button("ShopChangeModeButton_" + mode, null), "Shop.ShopChangeModeButton"), "_mode", mode);
        }
    }

    /// <summary>A button with the gold price of a chest (its buy button, and the button beside the option chest that
    /// opens its purchase panel): the button script of typeName with the chest's type, its price, the glow while the
    /// player can buy it and its discount (the discounted price and percentage).</summary>
    private static void GoldPrice(GameObject button, string typeName, string chestType)
    {
        Component price = Add(button, typeName);
        Link(price, "_type", chestType);
        Link(price, "_priceText", Text("Price", button));
        Link(price, "_glow", New("Glow", button));
        GameObject discount = New("Discount", button);
        Link(price, "_discount", discount);
        Link(price, "_discountPrice", Text("DiscountPrice", discount));
        Link(price, "_discountPercentage", Text("DiscountPercentage", discount));
    }

    /// <summary>The card menu of a credit-card purchase: the card's fields (the numbers as long as a card
    /// has them), the label of what is missing, and the cancel button.</summary>
    private static void CreditCardMenu()
    {
        GameObject menu = New("PurchaseMenu", null);
        GameObject card = New("CreditCard", menu);
        foreach (KeyValuePair<string, int> field in new Dictionary<string, int> { { "CardNumber", 16 }, { "ExpMonth", 2 },
            { "ExpYear", 2 }, { "CVV", 3 }, { "FirstName", 0 }, { "LastName", 0 } })
        {
            GameObject input = Field(field.Key, card, "Shop.CreditCardInputField");
            Link(Get(input, "Shop.CreditCardInputField"), "_type", field.Key);
            input.GetComponent<UIInput>().characterLimit = field.Value;
        }
        New("CreditCardErrorLabel", card, "TMPro.TextMeshPro", "Shop.CreditCardErrorLabel");
        Button("PurchaseMenuCancelButton", menu, "Shop.PurchaseMenuCancelButton");
        Add(menu, "Shop.PurchaseMenu");
    }

    private static void OpenChestMenu()
    {
        New("OpenChestManager", null, "OpenChest.OpenChestManager");
        New("AmountOfChestsLeftToOpenDisplay", null, "TMPro.TextMeshPro", "OpenChest.AmountOfChestsLeftToOpenDisplay");
        // One chest per chest type, all named PurchasedChest: only the one on the table is active.
        foreach (string chestType in Array.ConvertAll(VirtualGood.ChestsForGoldTypes, x => x.ToString()))
        {
            GameObject chest = Button("PurchasedChest", null, "OpenChest.PurchasedChest");
            Link(Get(chest, "OpenChest.PurchasedChest"), "_type", chestType);
            Link(Get(chest, "OpenChest.PurchasedChest"), "content", New("Content", chest));
        }
        GameObject earned = New("EarnedCardsPanel", null, "OpenChest.EarnedCardsPanel");
        // As many slots as the biggest chest gives cards (chest3 to chest6: 8).
        for (int i = 0; i < 8; i++)
        {
            Prefabs.Card(New("EarnedCard" + i, earned), "EarnedCard");
        }
        Button("EarnedCardsPanelOpenNextChestButton", null, "OpenChest.EarnedCardsPanelOpenNextChestButton");
        Button("EarnedCardsPanelShopButton", null, "OpenChest.EarnedCardsPanelShopButton");
        BackToMainMenu();
        PlayersAreSearchingForMatchIndicators();
    }

    private static void MultiplayerMenu()
    {
        Button("FindMatchButton", null, "Multiplayer.FindMatchButton");
        Button("CancelGameSearchingButton", null, "Multiplayer.CancelGameSearchingButton");
        Button("OpenLeaderboardMenuButton", null, "Multiplayer.OpenLeaderboardMenuButton");
        Button("OpenSeasonMatchHistoryMenuButton", null, "Multiplayer.OpenSeasonMatchHistoryMenuButton");
        Button("PlayAgainstRankedBotButton", null, "Multiplayer.PlayAgainstRankedBotButton");
        GameObject searching = New("SearchingForGamePanel", null, "Multiplayer.SearchingForGamePanel");
        GameObject flipper = New("Flipper", searching, "Multiplayer.FlipperController");
        Link(Get(flipper, "Multiplayer.FlipperController"), "_label", New("Label", flipper, "UILabel"));
        Link(Get(searching, "Multiplayer.SearchingForGamePanel"), "flipper", flipper);
        New("MatchType", ChosenDeckPanel("MultiPlayerChosenDeckPanel", "Multiplayer.MultiPlayerChosenDeckPanel"), "UILabel");
        DecksPanel();
        BackToMainMenu();
        PlayersAreSearchingForMatchIndicators();
    }

    private static void AdventureMenu()
    {
        New("AdventureManager", null, "Adventure.AdventureManager");
        New("AdventureMapPanel", null, "AdventureMapPanel");
        Button("PlayAgainstAIAdventureButton", null, "Adventure.PlayAgainstAIAdventureButton");
        GameObject reset = Button("ResetAdventureButton", null, "Adventure.ResetAdventureButton");
        Link(Get(reset, "Adventure.ResetAdventureButton"), "_tmPro", Text("Text", reset));
        GameObject timer = New("ResetAdventureTimer", null, "Adventure.ResetAdventureTimer");
        Link(Get(timer, "Adventure.ResetAdventureTimer"), "_tmPro", Text("Text", timer));
        Button("UpgradeAdventureTypeButton", null, "Adventure.UpgradeAdventureTypeButton");
        ChosenDeckPanel("AdventureInfoPanel", "Adventure.AdventureInfoPanel");
        PlayersAreSearchingForMatchIndicators();
        UpgradeAdventurePaymentPanel();
        DecksPanel();
        BackToMainMenu();
    }

    /// <summary>The payment panel that the upgrade button opens once the map is finished: the next map's gold
    /// price and the pay button.</summary>
    private static void UpgradeAdventurePaymentPanel()
    {
        GameObject panel = New("UpgradeAdventurePaymentPanel", null);
        New("Price", panel, "UILabel");
        Button("UpgradeAdventurePayButton", panel, "Adventure.UpgradeAdventurePayButton");
        Button("BackClickCollider", panel);
        Add(panel, "Adventure.UpgradeAdventurePaymentPanel");
    }

    private static void EventMenu()
    {
        GameObject manager = New("ECManager", null, "EventCampaign.ECManager");
        GameObject cutscene = New("ECCutsceneManager", manager, "EventCampaign.ECCutsceneManager");
        Link(Get(manager, "EventCampaign.ECManager"), "_cutsceneManager", cutscene);
        ECCutscene(cutscene);
        Button("ECPlayAgainstAIButton", null, "EventCampaign.ECPlayAgainstAIButton");
        DecksPanel();
        BackToMainMenu();
    }

    /// <summary>The parts of the event's cutscene: the dimming background (clear until the cutscene fades it in),
    /// the holder of the two characters, and the speech bubbles of the player and the opponent (each a message
    /// with its bubble and its text).</summary>
    private static void ECCutscene(GameObject cutscene)
    {
        Component manager = Get(cutscene, "EventCampaign.ECCutsceneManager");
        GameObject blackBG = New("BlackBG", cutscene, "SpriteRenderer");
        blackBG.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
        Link(manager, "_blackBG", blackBG);
        GameObject characters = New("Characters", cutscene);
        New("PlayerCharacter", characters, "SpriteRenderer");
        New("OpponentCharacter", characters, "SpriteRenderer");
        Link(manager, "_charactersSpritesHolder", characters);
        DialogueBubbles(cutscene, manager, "EventCampaign.ECDialogueBubble");
    }

    /// <summary>The speech bubbles of the player and the opponent under parent (each a message with its bubble and
    /// its text, of the bubble type), linked to the manager that shows them.</summary>
    private static void DialogueBubbles(GameObject parent, Component manager, string bubbleType)
    {
        foreach (string side in new[] { "Player", "Opponent" })
        {
            GameObject bubble = New("DialogueBubble" + side, parent, "AudioSource");
            GameObject message = Hidden(New("Message", bubble));
            Component dialogue = Add(bubble, bubbleType);
            Link(dialogue, "_messageObject", message);
            Link(dialogue, "_bubble", New("Bubble", message, "SpriteRenderer").transform);
            Link(dialogue, "_tmProRect", New("Text", message, "RectTransform", "TMPro.TextMeshPro"));
            Link(dialogue, "isOpponent", side == "Opponent");
            Link(manager, "_dialogue_bubble" + side, bubble);
        }
    }

    private static void FriendlyChallengeMenu()
    {
        New("FCManager", null, "FriendlyChallenge.FCManager");
        foreach (string side in new[] { "Player", "Opponent" })
        {
            GameObject panel = New("FC" + side + "ChosenDeckPanel", null, "FriendlyChallenge.FC" + side + "ChosenDeckPanel");
            Component chosen = Get(panel, "FriendlyChallenge.FC" + side + "ChosenDeckPanel");
            string[] fields = { "textMesh_name", "_textMesh_race", "_textMesh_level", "_rank", "_wins" }, names = { "Name", "Race", "Level", "Rank", "Wins" };
            for (int i = 0; i < fields.Length; i++)
            {
                Link(chosen, fields[i], Text(side + names[i], panel));
            }
            Link(chosen, "_readyIndicator", New(side + "Ready", panel));
            Link(chosen, "_avatarSpriteRenderer", New("Avatar", panel, "SpriteRenderer"));
            Link(chosen, "_leagueIcon", New("LeagueIcon", panel, "SpriteRenderer"));
        }
        Button("FCReadyButton", null, "FriendlyChallenge.FCReadyButton");
        Button("FCCancelReadyButton", null, "FriendlyChallenge.FCCancelReadyButton");
        GameObject hide = Button("FCHideMyDeckCheckBox", null, "FriendlyChallenge.FCHideMyDeckCheckBox");
        Hidden(New("Check", hide));
        DecksPanel();
        BackToMainMenu();
    }

    private static void EndGameMenu()
    {
        GameObject placement = New("EGPlacementMatchesPanel", null, "BoxCollider", "EndGame.EGPlacementMatchesPanel");
        GameObject[] items = new GameObject[10];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = New("PlacementMatch" + (i + 1), placement, "EndGame.EGPlacementMatchesItem");
            Clips(items[i], "Appear", "NewResult");
            foreach (string state in new[] { "inQueue", "won", "lost", "draw", "vfxWon", "vfxLost", "vfxDraw" })
            {
                Link(Get(items[i], "EndGame.EGPlacementMatchesItem"), "_" + state, Hidden(New(state, items[i])));
            }
        }
        Link(Get(placement, "EndGame.EGPlacementMatchesPanel"), "_items", items);
        GameObject status = New("EGPlayerStatusPanel", null, "BoxCollider", "EndGame.EGPlayerStatusPanel");
        Link(Get(status, "EndGame.EGPlayerStatusPanel"), "_icon", New("Icon", status, "SpriteRenderer"));
        Link(Get(status, "EndGame.EGPlayerStatusPanel"), "_textMesh_rating", Text("Rating", status));
        Link(Get(status, "EndGame.EGPlayerStatusPanel"), "_textMesh_ratingChange", Text("RatingChange", status));
        GameObject finished = New("EGFinishedPlacementPanel", null, "BoxCollider", "EndGame.EGFinishedPlacementPanel");
        Clips(finished, "Reveal", "Unranked", "League");
        LeagueGlows(finished);
        Link(Get(finished, "EndGame.EGFinishedPlacementPanel"), "_icon", New("Icon", finished, "SpriteRenderer"));
        Link(Get(finished, "EndGame.EGFinishedPlacementPanel"), "_textMesh_rating", Text("Rating", finished));
        Link(Get(finished, "EndGame.EGFinishedPlacementPanel"), "_endResultVFX", Hidden(New("EndResultVFX", finished)));
        Link(Get(finished, "EndGame.EGFinishedPlacementPanel"), "_unrankedBreakingVFX", Hidden(New("UnrankedBreakingVFX", finished)));
        GameObject manager = New("EGManager", null, "EndGame.EGManager");
        Link(Get(manager, "EndGame.EGManager"), "_placesMatchesPanel", placement);
        Link(Get(manager, "EndGame.EGManager"), "_playerStatusPanel", status);
        Link(Get(manager, "EndGame.EGManager"), "_finishedPlacementPanel", finished);
        BackToMainMenu();
    }

    /// <summary>An Animation on go with blank clips of these names, in the order that its script plays them by
    /// index.</summary>
    private static void Clips(GameObject go, params string[] names)
    {
        Animation animation = (Animation)Add(go, "Animation");
        foreach (string name in names)
        {
            animation.AddClip(new AnimationClip { name = name }, name);
        }
    }

    /// <summary>The glow prefabs of the finished-placement panel, one a league in League.Name's order (the panel
    /// puts the reached league's glow on its icon).</summary>
    private static void LeagueGlows(GameObject finished)
    {
        Type league = FindType("League+Name");
        List<GameObject> glows = new List<GameObject>();
        foreach (string name in league == null ? new string[0] : Enum.GetNames(league))
        {
            glows.Add(Engine.NewPrefab("Glow" + name));
        }
        Link(Get(finished, "EndGame.EGFinishedPlacementPanel"), "_GlowVFX", glows.ToArray());
    }

    /// <summary>The tutorial's manager, on an object that keeps it alive into the tutorial match (the Game
    /// scene) until the login scene destroys it.</summary>
    private static void TutorialMenu()
    {
        New("TutorialDontDestroyOnLoad", null, "TutorialDontDestroyOnLoad", "TutorialManager");
        PlayersAreSearchingForMatchIndicators();
    }

    /// <summary>The scrolled list of the player's decks of a pre-match menu (its grid gets a tile per deck).</summary>
    private static void DecksPanel()
    {
        GameObject panel = New("GameDecksPanel", null, "UIPanel", "UIScrollView", "GameDecksPanel");
        New("Grid", panel, "UIGrid");
        DeckDetails();
    }

    /// <summary>The details of a hovered or pressed deck (DeckDetailsViewer): its units, spells, total and average
    /// power, runes cost, rarities and affiliations, its units of each power (0 to 9 and more), and the frame that
    /// places it beside the deck.</summary>
    private static void DeckDetails()
    {
        GameObject viewer = New("DeckDetailsViewer", null, "DeckDetailsViewer");
        Component details = Get(viewer, "DeckDetailsViewer");
        foreach (string label in new[] { "units", "spells", "totalPower", "avaragePower", "runesCost", "mythicalAmounts", "uniqueAmounts",
            "rareAmounts", "basicAmounts", "strengthAmounts", "agilityAmounts", "intelligenceAmounts" })
        {
            Link(details, "_" + label, Text(label, viewer));
        }
        GameObject[] powers = new GameObject[10];
        for (int i = 0; i < powers.Length; i++)
        {
            powers[i] = Text("power" + i, viewer);
        }
        Link(details, "_powers", powers);
        Link(details, "_frame", New("Frame", viewer, "SpriteRenderer"));
    }

    /// <summary>The chosen deck's panel of a pre-match menu: the deck's name and race, the player's level with
    /// that race and the hero's avatar.</summary>
    private static GameObject ChosenDeckPanel(string name, string typeName)
    {
        GameObject go = New(name, null, typeName);
        Component panel = Get(go, typeName);
        Link(panel, "textMesh_name", Text("Name", go));
        Link(panel, "_textMesh_race", Text("Race", go));
        Link(panel, "_textMesh_level", Text("Level", go));
        Link(panel, "_avatarSpriteRenderer", New("Avatar", go, "SpriteRenderer"));
        return go;
    }

    /// <summary>The button of every sub-scene that goes back to the main menu.</summary>
    private static void BackToMainMenu()
    {
        Button("BackToMainMenuButton", null, "BackToMainMenuButton");
    }
    #endregion

    #region Game (a match)
    /// <summary>
    /// The board: the GameManager with its two players' boards (each with its hand, deck, graveyard, three
    /// battlefield sections, hero, middle grid, spells section and power display; the local player is Player1
    /// and the scene is laid out for that), the shared objects of the match, and the buttons of the match.
    /// </summary>
    private static void Game()
    {
        GameObject spawning = New("SpawningCardParent", null);
        GameObject middleGrid = New("GameMiddleGrid", null, "UIGrid", "ZalteNia.GameMiddleGrid");
        foreach (string camera in new[] { "EnlargedCardCamera", "DraggedCardCamera", "GameCardAnimationsCamera", "MenusCamera",
            "NotificationsCamera", "VisualEffectsCamera", "InvisibleMaskEffectsCamera", "MatchHistoryCamera" })
        {
            New(camera, null, "Camera", "UICamera", "ZalteNia." + camera);
        }
        GameObject board1 = Board("Player1", "Mine");
        GameObject board2 = Board("Player2", "Opponent");
        GameObject manager = New("GameManager", null, "ZalteNia.GameManager");
        Component gameManager = Get(manager, "ZalteNia.GameManager");
        Link(gameManager, "_player1Board", board1);
        Link(gameManager, "_player2Board", board2);
        Link(gameManager, "_spawningCardParent", spawning);
        Link(gameManager, "_middleGrid", middleGrid);
        Type sceneObject = FindType("ZalteNia.UserSceneObject");
        if (sceneObject != null && gameManager != null)
        {
            List<GameObject> sceneObjects = new List<GameObject>();
            foreach (GameObject board in new[] { board1, board2 })
            {
                foreach (Component c in board.GetComponentsInChildren(sceneObject, true))
                {
                    sceneObjects.Add(c.gameObject);
                }
            }
            Link(gameManager, "_all_scene_onjects", sceneObjects.ToArray());
        }
        New("GamePlaySettingsManager", null, "ZalteNia.GamePlaySettingsManager");
        Zone(New("DestroyedCardsZone", null, "UIGrid", "ZalteNia.DestroyedCardsZone"));
        New("VisualEffectsManager", null, "ZalteNia.VisualEffectsManager");
        New("BoardShake", null, "ZalteNia.BoardShake");
        EnlargedCard();
        ShowBeforeGo();
        GameStorage();
        SelectACardMessage();
        // The curve of a hovered board card's enlarging.
        Link(Get(New("GameAnimationCurves", null, "GameAnimationCurves"), "GameAnimationCurves"), "EnlargeOnBattleField", new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f)));
        GameObject arrow = New("ChoosingTargetArrow", null, "ZalteNia.ChoosingTargetArrow");
        GameObject arrowContainer = New("ArrowContainer", arrow);
        Link(Get(arrow, "ZalteNia.ChoosingTargetArrow"), "arrowContainer", arrowContainer);
        GameObject arrowBody = New("ArrowBody", arrowContainer, "MeshRenderer");
        arrowBody.GetComponent<MeshRenderer>().sharedMaterial = new Material();
        Link(Get(arrow, "ZalteNia.ChoosingTargetArrow"), "arrowBody", arrowBody);
        Link(Get(arrow, "ZalteNia.ChoosingTargetArrow"), "arrowHead", New("ArrowHead", arrowContainer, "MeshRenderer"));
        GameObject timer = New("GameTurnTimer", null, "ZalteNia.GameTurnTimer");
        Link(Get(timer, "ZalteNia.GameTurnTimer"), "_text", Text("Text", timer));
        Link(Get(timer, "ZalteNia.GameTurnTimer"), "_timeUpSoon", Hidden(New("TimeUpSoon", timer)));
        GameObject carousel = New("RedrawCardsCarousel", null, "ZalteNia.RedrawCardsCarousel");
        Component redraw = Get(carousel, "ZalteNia.RedrawCardsCarousel");
        Link(redraw, "_textMesh_redrawsCounter", Text("RedrawsCounter", carousel));
        Link(redraw, "_textMesh_timer", Text("Timer", carousel));
        GameObject content = New("Content", carousel, "CarouselPicker");
        Link(redraw, "_carouselPicker", content);
        Link(redraw, "_content", content);
        GameObject[] holders = new GameObject[10];
        for (int i = 0; i < holders.Length; i++)
        {
            holders[i] = New("CardHolder" + i, content);
        }
        Link(redraw, "_cardHolders", holders);
        Link(redraw, "_buttonsGlows", Hidden(New("ButtonsGlows", content)));
        // The pass button's mesh shows the progress of a held press in its material.
        Button("PassButton", null, "UIWidget", "ZalteNia.PassButton").GetComponent<MeshRenderer>().sharedMaterial = new Material();
        Button("DoneRedrawingButton", carousel, "ZalteNia.DoneRedrawingButton");
        Button("ForfeitGameButton", null, "ZalteNia.ForfeitGameButton");
        Redraw(carousel);
        Emotes(board1, board2);
        GraveyardButtonsAndMatchHistory();
        GameObject vs = New("VSDisplay", null, "VSDisplay");
        Link(Get(vs, "VSDisplay"), "_textMesh_player", Text("Player", vs));
        Link(Get(vs, "VSDisplay"), "_textMesh_opponent", Text("Opponent", vs));
        New("RoundChangeNotifierDisplay", null, "TMPro.TextMeshPro", "ZalteNia.RoundChangeNotifierDisplay");
        New("TurnChangeNotifierDisplay", null, "TMPro.TextMeshPro", "ZalteNia.TurnChangeNotifierDisplay");
        New("WinLoseDrawRoundNotifierDisplay", null, "TMPro.TextMeshPro", "ZalteNia.WinLoseDrawRoundNotifierDisplay");
        Tutorial();
        WaitingMessages();
        SkipTutorial();
        PlayersAreSearchingForMatchIndicators();
        // The story of a campaign or event match: each manager's speech bubbles.
        foreach (string dialogues in new[] { "ZalteNia.CampaignInGameDialogueManager", "EventCampaign.ECInGameDialogueManager" })
        {
            GameObject dialogue = New(dialogues.Substring(dialogues.IndexOf('.') + 1), null, dialogues);
            DialogueBubbles(dialogue, Get(dialogue, dialogues), dialogues.StartsWith("Z") ? "CampaignDialogueBubble" : "EventCampaign.ECDialogueBubble");
        }
    }

    /// <summary>One player's half of the board (owner Player1 or Player2; side Mine or Opponent for the
    /// displays that belong to a side).</summary>
    private static GameObject Board(string owner, string side)
    {
        GameObject board = New("UserBoard" + owner, null, "ZalteNia.UserBoard");
        Link(Get(board, "ZalteNia.UserBoard"), "_player", owner);
        GameObject hand = Zone(Owned(New("UserHand", board, "UIGrid", "ZalteNia.UserHand"), owner));
        Link(Get(hand, "ZalteNia.UserHand"), "_customGrid", Owned(New("UserHandGrid", hand, "ZalteNia.UserHandGrid"), owner));
        Zone(Owned(New("UserDeck", board, "UIGrid", "ZalteNia.UserDeck"), owner));
        GameObject graveyard = Graveyard(Owned(New("UserGraveyard", board, "ZalteNia.UserGraveyard"), owner));
        GameObject openGraveyard = Owned(Button("OpenGraveyardButton", board, "ZalteNia.OpenGraveyardButton"), owner);
        Link(Get(openGraveyard, "ZalteNia.OpenGraveyardButton"), "_clickObject", openGraveyard);
        Link(Get(openGraveyard, "ZalteNia.OpenGraveyardButton"), "_hoverEffect", Hidden(New("HoverEffect", openGraveyard)));
        Link(Get(openGraveyard, "ZalteNia.OpenGraveyardButton"), "_passiveEffect", New("PassiveEffect", openGraveyard));
        Link(Get(openGraveyard, "ZalteNia.OpenGraveyardButton"), "_effectsContainer", New("EffectsContainer", openGraveyard).transform);
        // The effects of a click and of a card that died (blank prefabs, spawned into the container).
        Link(Get(openGraveyard, "ZalteNia.OpenGraveyardButton"), "_clickEffectPrefab", Engine.NewPrefab("ClickEffect"));
        Link(Get(openGraveyard, "ZalteNia.OpenGraveyardButton"), "_cardDiedEffectPrefab", Engine.NewPrefab("CardDiedEffect"));
        GameObject battleField = Owned(New("UserBattleField", board, "ZalteNia.UserBattleField"), owner);
        foreach (string affiliation in new[] { "Strength", "Agility", "Intelligence" })
        {
            GameObject section = Zone(Owned(New(affiliation + "Section", battleField, "BoxCollider", "UIGrid", "ZalteNia.BattleFieldSection"), owner));
            Link(Get(section, "ZalteNia.BattleFieldSection"), "_type", affiliation);
            Link(Get(section, "ZalteNia.BattleFieldSection"), "_glowEffect", Hidden(New("Glow", section)));
            Link(Get(battleField, "ZalteNia.UserBattleField"), affiliation == "Intelligence" ? "_intellegenceSection" : "_" + affiliation.ToLowerInvariant() + "Section", section);
        }
        Affiliations(battleField, owner);
        GameObject hero = Zone(Owned(New("UserActiveHero", board, "BoxCollider", "UIGrid", "ZalteNia.UserActiveHero"), owner));
        Link(Get(hero, "ZalteNia.UserActiveHero"), "_glowGameObject", Hidden(New("Glow", hero)));
        Link(Get(hero, "ZalteNia.UserActiveHero"), "_blackCover", Hidden(New("BlackCover", hero)));
        Owned(New("UserMiddleGrid", board, "UIGrid", "ZalteNia.UserMiddleGrid"), owner);
        Zone(Owned(New("UserActiveSpellsSection", board, "BoxCollider", "UIGrid", "ZalteNia.UserActiveSpellsSection"), owner));
        GameObject power = Owned(New("UserPowerPointsDisplay", board, "ZalteNia.UserPowerPointsDisplay"), owner);
        Link(Get(power, "ZalteNia.UserPowerPointsDisplay"), "_label", Text("Label", power));
        foreach (string effect in new[] { "UserTurnFireEffect", "UserPassEffect", "UserWinOneEffect", "UserWinTwoEffect",
            "UserCardFromDeckToHandAnimationDestination" })
        {
            Owned(New(effect, board, "ZalteNia." + effect), owner);
        }
        GameObject name = New("UserNameDisplay", board, "TMPro.TextMeshPro", "ZalteNia.UserNameDisplay");
        Link(Get(name, "ZalteNia.UserNameDisplay"), "_side", side);
        Link(Get(name, "ZalteNia.UserNameDisplay"), "_textMesh_name", name);
        OpponentProfileButton(name, side);
        // The deck's pile: a hover on it shows how many cards are left in it.
        GameObject deck = New("GameBoardDeckSocket", board, "BoxCollider", "ZalteNia.GameBoardDeckSocket");
        Link(Get(deck, "ZalteNia.GameBoardDeckSocket"), "_side", side);
        GameObject amount = New("DeckCardsAmount", deck, "ZalteNia.DeckCardsAmount");
        Link(Get(amount, "ZalteNia.DeckCardsAmount"), "_textMesh_amount", Text("Text", amount));
        Link(Get(deck, "ZalteNia.GameBoardDeckSocket"), "_deckCardsAmount", amount);
        LeagueIcon(board, side);
        // The development build's console (its Awake turns on its input, label, collider and sprite; off in a release).
        GameObject console = Owned(New("DrawCardByID", board, "BoxCollider", "UISprite", "UIInput", "ZalteNia.DrawCardByID"), owner);
        Link(Get(console, "ZalteNia.DrawCardByID"), "_label", New("Text", console, "UILabel"));
        console.GetComponent<Collider>().enabled = false;
        Array.ForEach(console.GetComponentsInChildren<UIWidget>(), w => w.enabled = false);
        console.GetComponent<UIInput>().enabled = false;
        return board;
    }

    #region Tutorial
    /// <summary>
    /// The tutorial's parts of the board, each hidden until the tutorial shows it: the big message (headline,
    /// description, continue button), the small message, the tip, the extra pointers at the affiliation icons
    /// and the black cover that leaves the explained part lit.
    /// </summary>
    private static void Tutorial()
    {
        Message("TutorialMessage", null, "TutorialMessage", true);
        Message("TutorialSmallMessage", null, "TutorialSmallMessage", false);
        GameObject tip = New("TutorialTip", null);
        GameObject tipMessage = Hidden(New("Message", tip));
        Link(Add(tip, "TutorialTip"), "_textMesh_text", Text("Text", tipMessage));
        GameObject indicators = New("TutorialExtraIndicators", null);
        Link(Add(indicators, "TutorialExtraIndicators"), "_affiliations", New("Affiliations", indicators));
        Highlight("TutorialHighlightBlackRenderer", null, "TutorialHighlightBlackRenderer", "powerPoints", "cardsAffiliations",
            "cardAndLaneAffiliation", "roundWins");
    }

    /// <summary>
    /// An onboarding highlight (OnBoardingHighlightBlackRendererBase): the black cover that it fades in and out,
    /// and per state the (hidden) part that it lights.
    /// </summary>
    internal static void Highlight(string name, GameObject parent, string typeName, params string[] states)
    {
        GameObject highlight = New(name, parent);
        GameObject black = New("BlackRenderer", highlight, "MeshRenderer");
        black.GetComponent<MeshRenderer>().sharedMaterial = new Material { color = Color.clear };
        Component highlighter = Add(highlight, typeName);
        Link(highlighter, "_blackRenderer", black);
        foreach (string state in states)
        {
            Link(highlighter, "_" + state, Hidden(New(state, highlight)));
        }
    }

    /// <summary>
    /// An onboarding message (OnBoardingMessageBase): its picture (a sprite renderer and the sprites its types
    /// use), its description and glow, and for a big one its headline and continue button; the message script
    /// is added last, as it looks its parts up.
    /// </summary>
    internal static GameObject Message(string name, GameObject parent, string typeName, bool bBig)
    {
        GameObject message = New(name, parent);
        New("Sprite", message, "SpriteRenderer");
        Text("Description", message);
        Hidden(New("Glow", message));
        if (bBig)
        {
            Text("Headline", message);
            Text("Text", Button("OnBoardingMessageContinueButton", message, "OnBoardingMessageContinueButton"));
        }
        Component component = Add(message, typeName);
        foreach (string sprite in bBig ? new[] { "_sprite1", "_sprite2", "_sprite3" } : new[] { "_sprite1", "_sprite2" })
        {
            Link(component, sprite, new Sprite { name = name + sprite });
        }
        return message;
    }

    /// <summary>The affiliation icons of a player's three lanes (UserOnGameBoardAffiliation), each beside its
    /// lane, with its off and on meshes and the effects it spawns.</summary>
    private static void Affiliations(GameObject battleField, string owner)
    {
        foreach (string affiliation in new[] { "Strength", "Agility", "Intelligence" })
        {
            GameObject icon = Owned(New(affiliation + "Affiliation", battleField, "ZalteNia.UserOnGameBoardAffiliation"), owner);
            Component component = Get(icon, "ZalteNia.UserOnGameBoardAffiliation");
            Link(component, "_affiliation", affiliation);
            Link(component, "_mesh_disabled", New("Disabled", icon, "MeshRenderer"));
            Link(component, "_mesh_enabled", New("Enabled", icon, "MeshRenderer"));
            Link(component, "effect_container", New("Effects", icon));
            Link(component, "effect_Object", Hidden(New("IconEffect", icon)));
            Link(component, "burst_effect_Object", Hidden(New("BurstEffect", icon)));
        }
    }
    #endregion

    /// <summary>A side's league icon and rating (the script hides the container outside ranked matches).</summary>
    private static void LeagueIcon(GameObject board, string side)
    {
        GameObject go = New("PlayerLeagueIcon", board, "ZalteNia.PlayerLeagueIcon");
        Component icon = Get(go, "ZalteNia.PlayerLeagueIcon");
        GameObject container = New("League", go);
        Link(icon, "_side", side);
        Link(icon, "league_Container", container);
        Link(icon, "_leagureIcon", New("Icon", container, "SpriteRenderer"));
        Link(icon, "_rating", Text("Rating", container));
    }

    #region The match's panels and buttons
    /// <summary>The enlarged card (a hovered card or history piece shown big): a game card of its own, moved by the
    /// card's tweens, with the holder of its ability tickets, and the panel of extra infos beside it.</summary>
    private static void EnlargedCard()
    {
        GameObject enlarged = New("EnlargedCard", null);
        Prefabs.Card(enlarged, "ZalteNia.GameCard", "ZalteNia.EnlargedCard");
        Component enlargedCard = Get(enlarged, "ZalteNia.EnlargedCard");
        foreach (string tween in new[] { "Position", "Rotation", "Scale" })
        {
            Link(enlargedCard, "_tween" + tween, Get(enlarged, "Tween" + tween));
        }
        Link(enlargedCard, "_abilityEffectHistoryTickets_Holder", New("AbilityEffectHistoryTicketsHolder", enlarged));
        GameObject extraInfos = New("GameEnlargedCardExtraInfosPanel", null, "TweenPosition", "TweenScale");
        Link(Add(extraInfos, "ZalteNia.GameEnlargedCardExtraInfosPanel"), "_table", New("Table", extraInfos, "UITable"));
    }

    /// <summary>The place above the board where a card is held up for both players before it goes (the shown cards
    /// and their effects go under it), and the card that an ability grants or reveals there: a game card of its
    /// own, which hides itself at its start.</summary>
    private static void ShowBeforeGo()
    {
        New("ShowBeforeGoArea", null, "ZalteNia.ShowBeforeGoArea");
        Prefabs.Card(New("GrantedAbilityPresentorCard", null), "ZalteNia.GameCard", "ZalteNia.GrantedAbilityPresentorCard");
    }

    /// <summary>The holder of the prefab of a keyword's explanation, which the panel beside the enlarged card
    /// shows one per keyword of the card.</summary>
    private static void GameStorage()
    {
        Link(Get(New("GameStorageManager", null, "GameStorageManager"), "GameStorageManager"), "_gameEnlargedCardExtraInfoPrefab", Prefabs.GameEnlargedCardExtraInfo);
    }

    /// <summary>The prompt to select a card (it hides itself until an ability asks the player for a card).</summary>
    private static void SelectACardMessage()
    {
        GameObject message = New("GameSelectACardMessage", null, "GameSelectACardMessage");
        Text("Text", message).GetComponent<TMPro.TextMeshPro>().text = "Select a card";
    }

    /// <summary>The player's UI that the carousel moves aside while it shows, the redraw's buttons beside the
    /// carousel (redraw the chosen card, the redraw rules), and the label and button that the turns show: the
    /// opponent passed, and hide the cards an ability shows in the middle (inside its parent, which Hide moves
    /// away).</summary>
    private static void Redraw(GameObject carousel)
    {
        GameObject playerUI = New("PlayerUI", null, "TweenPosition");
        playerUI.GetComponent<TweenPosition>().enabled = false;
        Link(Get(carousel, "ZalteNia.RedrawCardsCarousel"), "_playerUITween", playerUI);
        GameObject redraw = Button("RedrawCardButton", carousel);
        Link(Add(redraw, "ZalteNia.RedrawCardButton"), "_gameObject_normal", New("Normal", redraw));
        Button("OpenRedrawWarningNotificationButton", carousel, "ZalteNia.OpenRedrawWarningNotificationButton");
        GameObject pass = New("OpponentPassLabel", null, "ZalteNia.OpponentPassLabel");
        GameObject passText = Hidden(Text("Text", pass));
        passText.GetComponent<TMPro.TextMeshPro>().text = "Opponent passed";
        Link(Get(pass, "ZalteNia.OpponentPassLabel"), "_tmPro_text", passText);
        Link(Get(pass, "ZalteNia.OpponentPassLabel"), "_background", Hidden(New("Background", pass, "SpriteRenderer")));
        GameObject hideParent = New("HideCardsButtonParent", null);
        GameObject hide = Button("HideCardsButton", hideParent, "ZalteNia.HideCardsButton");
        GameObject hideLabel = Text("Label", hide);
        hideLabel.GetComponent<TMPro.TextMeshPro>().text = "Hide";
        Link(Get(hide, "ZalteNia.HideCardsButton"), "textMesh_label", hideLabel);
        Link(Get(hide, "ZalteNia.HideCardsButton"), "_parent", hideParent.transform);
    }

    /// <summary>The emotes: the button that opens the emote choice, the choice panel (a button per emote that the
    /// game answers, and a click beside them to close it), and over each side's hero the panel whose bubble
    /// plays the emote.</summary>
    private static void Emotes(GameObject board1, GameObject board2)
    {
        Button("ShowHeroEmotesOptionsButton", null, "ZalteNia.ShowHeroEmotesOptionsButton");
        GameObject emotes = New("EmotesButtonsPanel", null);
        GameObject panel = Hidden(New("Panel", emotes));
        foreach (string type in new[] { "Greetings", "NiceMove", "Thanks", "YoureGood", "Oops", "LOL", "GoodGame", "ImSorry", "GoodBye" })
        {
            GameObject option = Button("HeroEmoteOptionButton", panel);
            Component button = Add(option, "ZalteNia.HeroEmoteOptionButton");
            Link(button, "_type", type);
            Link(button, "_text", Text("TextMeshPro_Emote", option));
        }
        Component buttonsPanel = Add(emotes, "ZalteNia.EmotesButtonsPanel");
        Link(buttonsPanel, "_panel", panel);
        Link(buttonsPanel, "_backClickCollider", New("BackClickCollider", panel, "BoxCollider"));
        foreach (GameObject board in new[] { board1, board2 })
        {
            GameObject emotePanel = New("HeroPlayEmotesPanel", board);
            GameObject emote = Hidden(New("HeroEmote", emotePanel));
            Link(Add(emote, "ZalteNia.HeroEmote"), "_tmPro", Text("Text", emote));
            Component playPanel = Add(emotePanel, "ZalteNia.HeroPlayEmotesPanel");
            Link(playPanel, "_side", board == board1 ? "Mine" : "Opponent");
            Link(playPanel, "_emote", emote);
        }
    }

    /// <summary>A graveyard: its grid of cards on a child of its own (the open graveyard moves the cards from it
    /// into pages beside it), the TweenWindow that opens it, and its content (shown while it is open) with the
    /// page counter, the click beside it that closes it and the buttons that page it.</summary>
    private static GameObject Graveyard(GameObject graveyard)
    {
        Component zone = Get(graveyard, "ZalteNia.UserGraveyard");
        GameObject grid = New("Grid", graveyard, "UIGrid");
        Link(zone, "_grid", grid);
        Link(zone, "_gridTransform", grid.transform);
        Add(graveyard, "TweenWindow");
        GameObject content = New("Content", graveyard);
        Link(zone, "_content", content);
        Link(zone, "_textMesh_counter", Text("Counter", content));
        Link(zone, "_backClickCollider", New("BackClickCollider", content, "BoxCollider"));
        foreach (string type in new[] { "Next", "Back" })
        {
            Component page = Add(Button("Graveyard" + type + "Button", content), "ZalteNia.GraveyardNextBackButton");
            Link(page, "_buttonType", type);
            Link(page, "_graveyard", graveyard);
        }
        return graveyard;
    }

    /// <summary>The buttons of an open graveyard (close it; hide it for a moment) with the black behind it, and
    /// the match history: the list of pieces beside the board and the panel of a hovered piece's influences
    /// (each side's grid with its background).</summary>
    private static void GraveyardButtonsAndMatchHistory()
    {
        GameObject close = Button("CloseGraveyardButton", null, "ZalteNia.CloseGraveyardButton");
        Link(Get(close, "ZalteNia.CloseGraveyardButton"), "textMesh_label", Text("Label", close));
        GameObject hide = Button("HideGraveyardButton", null, "ZalteNia.HideGraveyardButton");
        Link(Get(hide, "ZalteNia.HideGraveyardButton"), "textMesh_label", Text("Label", hide));
        New("GraveyardBlackSpriteBG", null, "SpriteRenderer", "ZalteNia.GraveyardBlackSpriteBG");
        GameObject pieces = New("MatchHistoryPiecesPanel", null, "ZalteNia.MatchHistoryPiecesPanel");
        Link(Get(pieces, "ZalteNia.MatchHistoryPiecesPanel"), "_grid", New("Grid", pieces, "UIGrid"));
        Link(Get(pieces, "ZalteNia.MatchHistoryPiecesPanel"), "_mobileBlackSpriteBackground", Hidden(New("MobileBlackSpriteBackground", pieces, "SpriteRenderer")));
        GameObject cards = New("MatchHistoryCardsPanel", null, "ZalteNia.MatchHistoryCardsPanel");
        foreach (string side in new[] { "player", "opponent" })
        {
            string name = char.ToUpperInvariant(side[0]) + side.Substring(1);
            GameObject sideObject = New(name + "Side", cards);
            Link(Get(cards, "ZalteNia.MatchHistoryCardsPanel"), "_" + side + "Side", sideObject.transform);
            Link(Get(cards, "ZalteNia.MatchHistoryCardsPanel"), "_" + side + "VisualContent", Hidden(New(name + "VisualContent", sideObject, "SpriteRenderer")));
            Link(Get(cards, "ZalteNia.MatchHistoryCardsPanel"), "_" + side + "Grid", New(name + "Grid", sideObject, "UIGrid"));
        }
    }

    /// <summary>The messages that wait for the other player (his turn or his redraw, with his time left on the timer;
    /// his choice from a graveyard): each a notification whose message, its text and timer, shows while it waits.</summary>
    private static void WaitingMessages()
    {
        foreach (string type in new[] { "WaitingForOtherPlayerMessage", "WaitingForOtherPlayerToFinishRedrawMessage", "WaitingForOtherPlayerToChooseFromGraveyardMessage" })
        {
            GameObject waiting = New(type, null, "ZalteNia." + type);
            GameObject message = New("Message", waiting);
            Text("Text", message);
            Link(Get(waiting, "ZalteNia." + type), "_theNotifier", message);
            Link(Get(waiting, "ZalteNia." + type), "_textMesh_timer", Text("Timer", message));
        }
    }

    /// <summary>The tutorial match's button that skips the tutorial (won at once; the results destroy it), with its
    /// label; made in the tutorial's match only.</summary>
    private static void SkipTutorial()
    {
        if (FindType("TutorialManager")?.GetField("InTutorialMode").GetValue(null) is true)
        {
            Text("Label", Button("SkipTutorialButton", null, "SkipTutorialButton"));
        }
    }

    /// <summary>On the opponent's name, the button that opens his profile (its Awake hides it outside multiplayer and
    /// bot matches, and then shows the name's background of a singleplayer match).</summary>
    private static void OpponentProfileButton(GameObject name, string side)
    {
        if (side == "Opponent")
        {
            Link(Add(Button("OpenOpponentProfileMenuButton", name), "ZalteNia.OpenOpponentProfileMenuButton"), "_nameBackgroundForSingleplayer", New("NameBackgroundForSingleplayer", name));
        }
    }
    #endregion

    /// <summary>A drop zone's grid: the UIGrid on its own object that lays out its cards (under whose transform
    /// they go).</summary>
    private static GameObject Zone(GameObject go)
    {
        Link(Get(go, "ZalteNia.DropZone"), "_grid", go);
        Link(Get(go, "ZalteNia.DropZone"), "_gridTransform", go.transform);
        return go;
    }

    /// <summary>Sets the owner of go's board object (its UserObject), as the scene does for each side.</summary>
    private static GameObject Owned(GameObject go, string owner)
    {
        Type userObject = FindType("ZalteNia.UserObject");
        if (userObject != null)
        {
            foreach (Component c in go.GetComponents(userObject))
            {
                Link(c, "_player", owner);
            }
        }
        return go;
    }
    #endregion
}
