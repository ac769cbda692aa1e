/*
 * Plays the game unattended by clicking through its UI each frame: it moves through menus, builds
 * decks, crafts, buys and opens chests, collects rewards and starts matches. Begin creates one
 * persistent host object, and Update runs only while IsOn. Each frame Update first deals with a
 * forced click target, a constrained modal and any blocking view, then hands off by active scene
 * to a nested handler class. Most handlers take a single action and return, so progress comes from
 * later frames reading the changed UI again. The handlers share static state: the deck picked for
 * play, the multiplayer flag, the queue of races that still need tester decks and a flag that asks
 * for a deck refresh.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;

using ZalteNia;
using Adventure;
using DeckBuilder;
using Singleplayer;

public class RWAutoTester : MonoBehaviour
{
    /// <summary>
    /// Gates Update. Stop only clears this flag and leaves the host object alive, so a later Begin
    /// resumes without creating a second one.
    /// </summary>
    public static bool IsOn = false;
    /// <summary>
    /// Update tries to click this before anything else and clears it only after TryClickOn reports
    /// success. Until then it returns early every frame, so no other automation runs while it is
    /// set.
    /// </summary>
    public static GameObject OverrideClickTarget;
    /// <summary>
    /// This file only reads and resets it. Once it passes 2 outside a game, every main race is
    /// queued for a deck rebuild and the count goes back to 0.
    /// </summary>
    public static int RepeatedLosesCounter;
    /// <summary>
    /// Set by OpenChestHandler when it leaves the chest scene, and consumed once by
    /// MainMenuHandler, so decks are queued for a rebuild after chests have been opened.
    /// </summary>
    private static bool _bShouldRefreshDecks = false;
    /// <summary>
    /// Kept across frames so ChooseProperGameDeck keeps aiming at the same deck while it scrolls.
    /// It is only replaced when available quests are present or when it is null.
    /// </summary>
    private static GameDeck _deckToChoose;
    /// <summary>
    /// Flipped by ToggleMultiplayer. While true, the main menu enters the multiplayer scene when
    /// other players are searching, and the game menus send the player back to do the same.
    /// </summary>
    private static bool _bMultiplayer;
    private static RWAutoTester instance;

    /// <summary>
    /// Builds the host only when none exists, so repeated calls just switch automation back on.
    /// DontDestroyOnLoad keeps the host through scene loads, which Update depends on because it
    /// works by reading the active scene.
    /// </summary>
    public static void Begin()
    {
        if (instance == null)
        {
            instance = new GameObject().AddComponent<RWAutoTester>();
            instance.gameObject.name = "RWAutoTester";
            DontDestroyOnLoad(instance);
        }

        IsOn = true;
    }

    public static void ToggleMultiplayer()
    {
        _bMultiplayer = !_bMultiplayer;
        Debug.LogWarning("RWAutoTester: Multiplayer : " + _bMultiplayer);
    }

    void OnDestroy()
    {
        // Clears the static reference so a later Begin builds a new host instead of reusing a
        // destroyed one.
        instance = null;
    }

    public static void Stop()
    {
        IsOn = false;
    }

    /// <summary>
    /// Each check below returns as soon as it acts, so the order sets priority: forced target,
    /// constrained modal, blocking views, single-button messages, then the per-scene handler.
    /// </summary>
    private void Update()
    {
        if (!IsOn)
            return;

        // No simulated click can land while the UI ignores all events, so the whole frame is
        // skipped.
        if (UICamera.ignoreAllEvents)
            return;

        // Reset every frame. The crafting handler sets -2 (right click) just before its click, and
        // this reset keeps that value from carrying into later clicks.
        UICamera.currentTouchID = -1;

        // The refresh only happens outside a game, so the queued races are handled the next time
        // the deck builder scene is reached. For example, a counter of 3 triggers the refresh,
        // while 2 does nothing.
        if (RepeatedLosesCounter > 2)
        {
            if (!SceneInfo.InGame)
            {
                DeckBuilderHandler.ForceDecksRefresh();
                RepeatedLosesCounter = 0;
            }
        }

        if (OverrideClickTarget)
        {
            if (RWAutoTesterUtils.TryClickOn(OverrideClickTarget))
            {
                OverrideClickTarget = null;
            }
            // Returns even when the click failed, so the same target is retried next frame before
            // any other logic.
            return;
        }

        // When UI input is restricted to a single object, the only useful action is to click it.
        // This is tried every frame, and the result is not checked.
        if (UICamera.constraintEventsTo)
        {
            RWAutoTesterUtils.TryClickOn(UICamera.constraintEventsTo);
            return;
        }

        // Gathers overlays, tweening panels, loading states and a set of menu panels that the
        // scene handlers do not navigate. While any of them is showing, the tester may fall back
        // to blind grid clicking.
        bool bBlockingViewVisible = (DeckBuilder.OnBoardingDeckBuilderPartialClickBlocker.IsVisible && !MenuPanel.Current)
            || (BlackSpriteCover.IsVisible && !ChooseModeMenu.IsVisible)
            || LoadingCircle.IsVisible
            || (MenuPanel.Current && MenuPanel.Current.IsTweeningInProgress)
            || MainMenu.OnBoardingMainMenuHand.IsVisible
            || MainMenu.DailyRewardsMenuFirstTimeMessage.IsVisible
            || MenuPanel.Current is SpecialOfferMenuPanel
            || MenuPanel.Current is ProfileMenu
            || MenuPanel.Current is GlossaryPanel || MenuPanel.Current is EscMenu || MenuPanel.Current is MainMenu.RegularQuestsMenu ||
            MenuPanel.Current is ChooseHeroMenu || MenuPanel.Current is Singleplayer.UpgradeCardPanel ||
            MenuPanel.Current is UpdatedRegularQuestsPanel || FriendListMenu.IsVisible || EndGameResultsDisplay.GetIsVisible();

        if (bBlockingViewVisible)
        {
            // Blind clicking is skipped while in multiplayer, and in a game whose last match type
            // is multiplayer or bot. In those cases control falls through to the normal handlers
            // below.
            if (!SceneInfo.InMultiplayer && (!SceneInfo.InGame || !RWUtils.IsMultiplayerOrBot(RWPlayer.Me.LastMatchType)))
            {
                ClickAnyWherePossible.Run();
                return;
            }
        }

        // Reached whenever blind clicking did not run this frame, so the debug sphere only shows
        // while that fallback is active.
        ClickAnyWherePossible.HideIndicator();

        // These two checks deal with modal messages that have one button. They come before scene
        // dispatch, so a message is dismissed before any scene logic runs.
        if (MenuPanel.Current is WaitingForPurchaseToFinishMessage)
        {
            RWAutoTesterUtils.ClickMe(WaitingForPurchaseOkButton.Tester);
            return;
        }

        if (OnBoardingMessageBase.Current is OnBoardingMessageBiggerBase)
        {
            RWAutoTesterUtils.ClickMe(OnBoardingMessageContinueButton.Tester);
            return;
        }

        // Scenes not listed in the switch get no action at all.
        Constants.SceneName currentScene = RWUtils.GetNameAsEnum(SceneManager.GetActiveScene());

        switch (currentScene)
        {
            case Constants.SceneName.MainMenu:
            case Constants.SceneName.MainMenuMobile:
                MainMenuHandler.OnUpdate();
                break;
            case Constants.SceneName.Game:
            case Constants.SceneName.GameMobile:
                HandleGameUpdate();
                break;
            case Constants.SceneName.SingleplayerMenu:
            case Constants.SceneName.SingleplayerMenuMobile:
                SingleplayerHandler.OnUpdate();
                break;
            case Constants.SceneName.AdventureMenu:
                HandleAdventureMenuUpdate();
                break;
            case Constants.SceneName.ShopMenu:
                HandleShopMenuUpdate();
                break;
            case Constants.SceneName.OpenChestMenu:
                OpenChestHandler.OnUpdate();
                break;
            case Constants.SceneName.MultiplayerMenu:
                MultiplayerHandler.OnUpdate();
                break;
            case Constants.SceneName.DeckBuilder:
            case Constants.SceneName.DeckBuilderMobile:
                DeckBuilderHandler.OnUpdate();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Tells the singleplayer and adventure menus to return to the main menu when something there
    /// is worth doing. The checks run in order and the first hit wins: buy chests, build decks,
    /// collect journey rewards, buy unlocks, craft cards, or join searching players (only in
    /// multiplayer mode and when not already in multiplayer).
    /// </summary>
    static bool GetBShouldPlayerGoBackToMainMenuFromGameMenu()
    {
        if (GetBShouldPlayerBuyChests())
        {
            return true;
        }

        if (DeckBuilderHandler.BHaveRacesToHandle)
        {
            return true;
        }

        if (GetBAreThereAnyJourneyRewardsToCollect())
        {
            return true;
        }

        if (GetBAreThereAnyUnlocksToBuy())
        {
            return true;
        }

        if (UserProfile.CurrentData.GetBAreThereAnyCraftableCards())
        {
            return true;
        }

        if (_bMultiplayer && PlayersAreSearchingForMatchIndicator.BPlayersAreSearchingForGame && !SceneInfo.InMultiplayer)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True when at least one journey quest can be collected; an empty quest list gives false.
    /// </summary>
    static bool GetBAreThereAnyJourneyRewardsToCollect()
    {
        return JourneyQuest.All.Exists((x) =>
        {
            return x.IsCollectable;
        });
    }

    /// <summary>
    /// The lambda ignores its argument, and each inner check reads RWPlayer.Me again by itself.
    /// </summary>
    static bool GetBAreThereAnyUnlocksToBuy()
    {
        RWPlayer currentUser = RWPlayer.Me;

        return RWUtils.Get(currentUser, (x) =>
        {
            if (GetBCanUnlockNextCampaign())
            {
                return true;
            }
            if (GetBCanUnlockNextAdventure())
            {
                return true;
            }

            return false;
        });
    }

    /// <summary>
    /// True only for a player on adventure TypeA whose adventure status is CompletedAdventure and
    /// who can buy the TypeB upgrade.
    /// </summary>
    static bool GetBCanUnlockNextAdventure()
    {
        RWPlayer currentUser = RWPlayer.Me;

        return RWUtils.Get(currentUser, (x) =>
        {
            if (x.GetAdventureType() == Adventure.AdventureMap.Type.TypeA && x.adventureStatus == (int)Constants.UserAdventureProgress.CompletedAdventure)
            {
                if (x.CanBuy(VirtualGood.Type.adventure_type_b))
                {
                    return true;
                }
            }

            return false;
        });
    }

    /// <summary>
    /// Act 2 is offered after stage 5 and act 3 after stage 10, each only when the act is not
    /// already owned and CanBuy allows it. For example, CompletedStage10 with act 3 already owned
    /// gives false.
    /// </summary>
    static bool GetBCanUnlockNextCampaign()
    {
        RWPlayer currentUser = RWPlayer.Me;

        return RWUtils.Get(currentUser, (x) =>
        {
            if (x.campaignStatus == Constants.UserCampaignStatus.CompletedStage5)
            {
                if (!x.GetBHasVirtualGood(VirtualGood.Type.campaign_act2))
                {
                    if (x.CanBuy(VirtualGood.Type.campaign_act2))
                    {
                        return true;
                    }
                }
            }

            if (x.campaignStatus == Constants.UserCampaignStatus.CompletedStage10)
            {
                if (!x.GetBHasVirtualGood(VirtualGood.Type.campaign_act3))
                {
                    if (x.CanBuy(VirtualGood.Type.campaign_act3))
                    {
                        return true;
                    }
                }
            }

            return false;
        });

    }

    /// <summary>
    /// Holds gold back while an unlock is pending: stage 5 without act 2, stage 10 without act 3,
    /// or a completed TypeA adventure. These return false whether or not the unlock can be bought
    /// yet. Otherwise chests are worth buying at 100 gold or more. For example, 150 gold at
    /// CompletedStage5 without act 2 returns false.
    /// </summary>
    static bool GetBShouldPlayerBuyChests()
    {
        RWPlayer currentUser = RWPlayer.Me;

        return RWUtils.Get(currentUser, (x) =>
        {
            if (x.campaignStatus == Constants.UserCampaignStatus.CompletedStage5
                 && !x.GetBHasVirtualGood(VirtualGood.Type.campaign_act2))
            {
                return false;
            }

            if (x.campaignStatus == Constants.UserCampaignStatus.CompletedStage10
                && !x.GetBHasVirtualGood(VirtualGood.Type.campaign_act3))
            {
                return false;
            }

            if (x.GetAdventureType() == Adventure.AdventureMap.Type.TypeA
                && x.adventureStatus == (int)Constants.UserAdventureProgress.CompletedAdventure)
            {
                return false;
            }

            return x.Gold >= 100;
        });
    }

    /// <summary>
    /// Only the card redraw step is automated in a game scene; with no redraw carousel this does
    /// nothing.
    /// </summary>
    void HandleGameUpdate()
    {
        if (RedrawCardsCarousel.IsValid)
        {
            RWAutoTesterUtils.ClickMe(ZalteNia.DoneRedrawingButton.Tester);
            return;
        }
    }

    /// <summary>
    /// Returns true only when the chosen deck is already current or was clicked this frame; callers
    /// stop for the frame on false. With no tester decks it clicks back to the main menu, so the
    /// main menu can send the player to the deck builder.
    /// </summary>
    static bool ChooseProperGameDeck()
    {
        var allDecks = GameDeck.List;
        // Only decks whose names contain BASE_DECK_NAME are considered, and the deck builder
        // handler names its decks that way.
        var gameDecks = allDecks.FindAll((x) => x.Name.Contains(DeckBuilderHandler.BASE_DECK_NAME));
        if (gameDecks.Count == 0)
        {
            RWAutoTesterUtils.ClickMe(BackToMainMenuButton.Instance);
            return false;
        }
        
        // Quests must be available, enabled and not multiplayer. A deck matches one when the races
        // are equal or the quest short code contains the deck race's name.
        var quests_ = RWPlayer.Me.RegularQuests.FindAll((x) => x.Status == RequestStatus.AVAILABLE && !x.Disabled && x.MatchType != "multiplayer");

        if (quests_.Count > 0)
        {
            _deckToChoose = gameDecks.Find((lDeck_) => {
                return quests_.Exists((lQuest_) => {
                    return lQuest_.Race == lDeck_.Race || lQuest_.ShortCode.Contains(lDeck_.Race.ToString());
                });
            });
        }

        // When no quest matched, or there are no quests and no earlier choice, the tester decks
        // are shuffled and the first one is taken.
        if (RWUtils.IsNull(_deckToChoose))
        {
            RWUtils.Randomize(gameDecks);
            _deckToChoose = RWUtils.Get(gameDecks, 0, "518", null);
        }

        // A reference comparison, so the deck already selected in the builder counts as chosen
        // with no click.
        if (DeckBuilderDeck.CurrentDeck == _deckToChoose)
        {
            return true;
        }

        // Scrolls the deck list until the target can be clicked, and returns true only on the
        // frame it is actually clicked.
        if (TryToClickOnItemFromScrollList.Run(_deckToChoose, GameDeck.List))
        {
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// Opening chests already bought comes before buying new ones. Below 100 gold this handler does
    /// nothing.
    /// </summary>
    void HandleShopMenuUpdate()
    {
        if (OpenOpenChestSceneButton.IsValid && OpenOpenChestSceneButton.Tester.CurrentState != Button3DBase.State.Disabled)
        {
            RWAutoTesterUtils.ClickMe(OpenOpenChestSceneButton.Tester);
            return;
        }

        if (RWPlayer.Me.Gold >= 100)
        {
            VirtualGood.Type chestType = VirtualGood.Type.chest1;
            // Keeps the last chest in list order whose gold price fits, with chest1 as the
            // default. For example, with 250 gold and prices 100, 200 and 400 in that order, the
            // 200 chest is picked.
            foreach (VirtualGood.Type item in VirtualGood.ChestsForGoldTypes)
            {
                var vg = VirtualGood.All[item];
                if (RWPlayer.Me.Gold >= vg.GetGoldPrice())
                {
                    chestType = item;
                }
            }

            // One purchase takes two frames: with no panel open, the chest's purchase panel button
            // is clicked; once a panel is open, the gold buy button for the same chest type is
            // clicked.
            if (MenuPanel.Current == null)
            {
                var buyChestButton = OpenVirtualGoodPurchaseMenuPanelButton.All.Find((x) => x.MyVirtualGood.type == chestType);
                RWAutoTesterUtils.ClickMe(buyChestButton);
            }
            else
            {
                var buyChestWithGoldButton = BuyVirtualGoodGoldButton.All.Find((x) => x.MyVirtualGood.type == chestType);
                RWAutoTesterUtils.ClickMe(buyChestWithGoldButton);
            }

            return;
        }
    }

    /// <summary>
    /// Runs in priority order: close the rewards panel, make sure a tester deck is chosen, open
    /// rewards, deal with the upgrade payment panel, buy the TypeB upgrade, leave if something else
    /// is pending, then play against the AI or go back.
    /// </summary>
    void HandleAdventureMenuUpdate()
    {
        if (SmallRewardsPanelSingleton<AdventureRewardsPanel>.Instance)
        {
            var rewardsPanel = SmallRewardsPanelSingleton<AdventureRewardsPanel>.Instance;
            if (rewardsPanel.Content.activeSelf)
            {
                RWAutoTesterUtils.TryClickOnBackClickCollider(rewardsPanel.BackClickCollider);
                return;
            }
        }

        if (!ChooseProperGameDeck())
        {
            return;
        }

        var reward = RWUtils.Find<Adventure.AdventureMapReward>(Adventure.AdventureMapReward.All, (x) => x.BCanBeOpened);
        if (reward)
        {
            // The drag vector is the screen centre converted to viewport coordinates minus the
            // reward's transform position. The map is dragged by it, and the reward is clicked in
            // the same frame.
            Vector3 center = new Vector3(Screen.width / 2, Screen.height / 2);

            Vector2 dragMove = (Camera.main.ScreenToViewportPoint(center) - reward.transform.position);

            RWAutoTesterUtils.DragMe(AdventureMap.Tester, dragMove);

            RWAutoTesterUtils.ClickMe(reward);

            return;
        }

        // Returns whether or not payment was possible, so nothing else is tried while the payment
        // panel is showing.
        if (MenuPanel.Current is UpgradeAdventurePaymentPanel)
        {
            if (RWPlayer.Me.CanBuy(VirtualGood.Type.adventure_type_b))
            {
                RWAutoTesterUtils.ClickMe(UpgradeAdventurePayButton.Tester);
            }
            
            return;
        }

        // The button is clicked only when enabled, the player is still on TypeA and can afford
        // TypeB.
        if (RWUtils.Get(UpgradeAdventureTypeButton.Tester, (x) => x.CurrentState != Button3DBase.State.Disabled && RWPlayer.Me.GetAdventureType() == Adventure.AdventureMap.Type.TypeA
            && RWPlayer.Me.CanBuy(VirtualGood.Type.adventure_type_b)))
        {
            RWAutoTesterUtils.ClickMe(UpgradeAdventureTypeButton.Tester);
            return;
        }

        if (GetBShouldPlayerGoBackToMainMenuFromGameMenu())
        {
            RWAutoTesterUtils.ClickMe(BackToMainMenuButton.Instance);
            return;
        }

        // With the play button disabled, the tester returns to the main menu to look for other
        // work.
        if (PlayAgainstAIAdventureButton.Tester.CurrentState != Button3DBase.State.Disabled)
        {
            RWAutoTesterUtils.ClickMe(PlayAgainstAIAdventureButton.Tester);
        }
        else
        {
            RWAutoTesterUtils.ClickMe(BackToMainMenuButton.Instance);
        }
    }

    /// <summary>
    /// A blind fallback clicker. It sends OnClick to whatever UICamera reports as hovered and moves
    /// a simulated mouse across the screen in 30 pixel steps, row by row, wrapping to the origin
    /// when it passes the screen height.
    /// </summary>
    public static class ClickAnyWherePossible
    {
        private const float SPACE = 30;
        private static Vector2 _currentPosition = Vector2.zero;
        private static GameObject _hitIndicator;
        private static bool _bFlipFlop = false;

        public static void HideIndicator()
        {
            RWUtils.SetActiveSafe(_hitIndicator, false);
        }

        public static void Run()
        {
            // The click goes to the object hovered under the previous mouse position, before this
            // call moves the mouse.
            if (UICamera.hoveredObject)
            {
                UICamera.hoveredObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }

            if (_hitIndicator == null)
            {
                // A sphere at 0.2 scale is created once, reused, and placed at the last world hit
                // position as a visual marker of where clicks land.
                _hitIndicator = GameObject.CreatePrimitive(PrimitiveType.Sphere);
                _hitIndicator.transform.localScale = Vector3.one * 0.2f;
            }

            RWUtils.SetActiveSafe(_hitIndicator, true);
            _hitIndicator.transform.position = UICamera.lastWorldPosition;
            // The position only advances on every second call, so each grid point is held for two
            // calls before moving on.
            _bFlipFlop = !_bFlipFlop;

            if (_bFlipFlop)
            {
                return;
            }

            UICamera.RWAutoTesterMousePosition = _currentPosition;

            // For example, on a screen 1920 wide x goes 0, 30, ... 1920. The next step is 1950,
            // which is past the width, so x returns to 0 and y moves up by 30.
            _currentPosition.x += SPACE;
            if (_currentPosition.x > Screen.width)
            {
                _currentPosition.x = 0;
                _currentPosition.y += SPACE;
            }

            if (_currentPosition.y > Screen.height)
            {
                _currentPosition = Vector2.zero;
            }
        }
    }

    /// <summary>
    /// Runs the main menu by strict priority: refresh decks, forced singleplayer, daily rewards,
    /// deck builder, multiplayer, chests, shop, then journey quests. When no quest can be played,
    /// it sets a flag that sends the player to singleplayer.
    /// </summary>
    public static class MainMenuHandler
    {
        static bool _bForceSingleplayerScene = false;

        /// <summary>
        /// True while races are queued, when there are fewer than three tester decks, or when any
        /// card can be crafted. For example, an empty queue, three tester decks and nothing
        /// craftable gives false.
        /// </summary>
        public static bool GetBShouldGoToDeckBuilder()
        {
            if (!DeckBuilderHandler.BHaveRacesToHandle)
            {
                if (UserProfile.CurrentData.Decks.FindAll((x) => x.Name.Contains(DeckBuilderHandler.BASE_DECK_NAME)).Count >= 3)
                {
                    return UserProfile.CurrentData.GetBAreThereAnyCraftableCards();
                }
            }

            return true;
        }

        public static void OnUpdate()
        {
            // Queues every main race once after chests were opened, so the following checks send
            // the player to the deck builder.
            if (_bShouldRefreshDecks)
            {
                DeckBuilderHandler.ForceDecksRefresh();
                _bShouldRefreshDecks = false;
            }

            // Set when no journey quest could be started. It is cleared only in the callback
            // passed to ClickMe, and until then this click is repeated every frame.
            if (_bForceSingleplayerScene)
            {
                var tester = MainMenu.MainMenuOpenSceneButton.ForRWAutoTester_Get(MainMenu.MainMenuOpenSceneButton.Type.SinglePlayer);
                RWAutoTesterUtils.ClickMe(tester, () =>
                {
                    _bForceSingleplayerScene = false;
                });

                return;

            }

            if (SmallRewardsPanelSingleton<MainMenu.DailyRewardsPanel>.Instance)
            {
                var rewardsPanel = SmallRewardsPanelSingleton<MainMenu.DailyRewardsPanel>.Instance;
                if (rewardsPanel.Content.activeSelf)
                {
                    RWAutoTesterUtils.TryClickOnBackClickCollider(rewardsPanel.BackClickCollider);
                    return;
                }
            }

            if (MenuPanel.Current is MainMenu.DailyRewardMenu)
            {
                RWAutoTesterUtils.ClickMe(MainMenu.DailyRewardCollectButton.Tester);
                return;
            }

            // An open journey menu is closed first, and the deck builder button is clicked on a
            // later frame.
            if (GetBShouldGoToDeckBuilder())
            {
                if (MenuPanel.Current is MainMenu.JourneyMenu)
                {
                    RWAutoTesterUtils.TryClickOnBackClickCollider(MenuPanel.Current.BackClickCollider);
                    return;
                }

                // Having fewer than three tester decks queues every main race, so the deck builder
                // has races to build decks for.
                if (UserProfile.CurrentData.Decks.FindAll((x) => x.Name.Contains(DeckBuilderHandler.BASE_DECK_NAME)).Count < 3)
                {
                    DeckBuilderHandler.ForceDecksRefresh();
                }

                var tester = MainMenu.MainMenuOpenSceneButton.ForRWAutoTester_Get(MainMenu.MainMenuOpenSceneButton.Type.DeckBuilder);
                RWAutoTesterUtils.ClickMe(tester);
                return;
            }

            if (_bMultiplayer && PlayersAreSearchingForMatchIndicator.BPlayersAreSearchingForGame)
            {
                var tester = MainMenu.MainMenuOpenSceneButton.ForRWAutoTester_Get(MainMenu.MainMenuOpenSceneButton.Type.Multiplayer);
                RWAutoTesterUtils.ClickMe(tester);
                return;
            }

            // An open panel is closed first so the chest scene button can be clicked on a
            // following frame.
            if (OpenOpenChestSceneButton.IsValid && OpenOpenChestSceneButton.Tester.CurrentState != Button3DBase.State.Disabled)
            {
                if (MenuPanel.Current)
                {
                    RWAutoTesterUtils.TryClickOnBackClickCollider(MenuPanel.Current.BackClickCollider);
                    return;
                }

                RWAutoTesterUtils.ClickMe(OpenOpenChestSceneButton.Tester);
                return;
            }

            if (RWPlayer.Me.bCanCollectDailyRewardRewardNow)
            {
                var dailyRewardButton = MainMenu.MainMenuOpenMenuPanelButton.ForRWAutoTester_Get(MainMenu.MainMenuOpenMenuPanelButton.Type.DailyReward);

                // The button must be enabled and active in the hierarchy; otherwise the daily
                // reward is skipped and the checks below run.
                if (RWUtils.Get(dailyRewardButton, (x) =>
                {
                    return x.CurrentState != Button3DBase.State.Disabled && x.gameObject.activeInHierarchy;
                }
                ))
                {
                    RWAutoTesterUtils.ClickMe(MainMenu.MainMenuOpenMenuPanelButton.ForRWAutoTester_Get(MainMenu.MainMenuOpenMenuPanelButton.Type.DailyReward));
                    return;
                }
            }

            if (GetBShouldPlayerBuyChests() && MainMenu.MainMenuOpenShopSceneButton.Tester.CurrentState != Button3DBase.State.Disabled)
            {
                if (MenuPanel.Current is MainMenu.JourneyMenu)
                {
                    RWAutoTesterUtils.TryClickOnBackClickCollider(MenuPanel.Current.BackClickCollider);
                    return;
                }

                RWAutoTesterUtils.ClickMe(MainMenu.MainMenuOpenShopSceneButton.Tester);
                return;
            }

            // Opens the journey menu. Everything after this runs only while the journey menu is
            // the current panel.
            if (!(MenuPanel.Current is MainMenu.JourneyMenu))
            {
                RWAutoTesterUtils.ClickMe(MainMenu.MainMenuOpenMenuPanelButton.ForRWAutoTester_Get(MainMenu.MainMenuOpenMenuPanelButton.Type.Journey));
                return;
            }

            if (SmallRewardsPanelSingleton<MainMenu.DailyRewardsPanel>.Instance)
            {
                var rewardsPanel = SmallRewardsPanelSingleton<MainMenu.DailyRewardsPanel>.Instance;
                if (rewardsPanel.Content.activeSelf)
                {
                    RWAutoTesterUtils.TryClickOnBackClickCollider(rewardsPanel.BackClickCollider);
                    return;
                }
            }

            // A quest ready to collect wins. Otherwise the actions below look for a playable
            // campaign or adventure quest, then play against AI, then the Humans, Nature and
            // Monsters level quests in that order.
            var button = JourneyQuestItemCollectButton.Buttons.Find((x) => x.CurrentMode == JourneyQuestItemCollectButton.Mode.Collect);

            // Each action searches only while no button has been found, so whichever runs first
            // wins. A campaign quest also needs CanPlayNextCampaignStage to be true.
            System.Action action1 = () =>
            {
                if (!button)
                {
                    button = JourneyQuestItemCollectButton.Buttons.Find((x) => x.CurrentMode == JourneyQuestItemCollectButton.Mode.CanBePlayed &&
                        x.MyQuest.type == JourneyQuest.Type.campaign && SingleplayerHandler.CanPlayNextCampaignStage());
                }
            };

            System.Action action2 = () =>
            {
                if (!button)
                {
                    button = JourneyQuestItemCollectButton.Buttons.Find((x) =>
                    {
                        // An adventure quest is accepted when its name contains "TypeA", when the
                        // player is already on TypeB, or when TypeB can be bought.
                        bool bIsAdventureQuest = x.CurrentMode == JourneyQuestItemCollectButton.Mode.CanBePlayed && x.MyQuest.type == JourneyQuest.Type.adventure;

                        if (bIsAdventureQuest)
                        {
                            if (x.MyQuest.name.Contains("TypeA"))
                            {
                                return true;
                            }

                            if (RWPlayer.Me.GetAdventureType() == Adventure.AdventureMap.Type.TypeB)
                            {
                                return true;
                            }

                            if (RWPlayer.Me.CanBuy(VirtualGood.Type.adventure_type_b))
                            {
                                return true;
                            }
                        }

                        return false;
                    });
                }
            };

            // Campaign comes first, except when only an adventure unlock is pending; then the
            // adventure quest is tried before the campaign.
            if (GetBCanUnlockNextCampaign())
            {
                action1();
                action2();
            }
            else if(GetBCanUnlockNextAdventure())
            {
                action2();
                action1();
            }
            else
            {
                action1();
                action2();
            }

            if (!button)
            {
                button = JourneyQuestItemCollectButton.Buttons.Find((x) => x.CurrentMode == JourneyQuestItemCollectButton.Mode.CanBePlayed &&
                    x.MyQuest.type == JourneyQuest.Type.playAgainstAI);
            }

            if (!button)
            {
                button = JourneyQuestItemCollectButton.Buttons.Find((x) => x.CurrentMode == JourneyQuestItemCollectButton.Mode.CanBePlayed &&
                    x.MyQuest.type == JourneyQuest.Type.level_Humans);
            }

            if (!button)
            {
                button = JourneyQuestItemCollectButton.Buttons.Find((x) => x.CurrentMode == JourneyQuestItemCollectButton.Mode.CanBePlayed &&
                    x.MyQuest.type == JourneyQuest.Type.level_Nature);
            }

            if (!button)
            {
                button = JourneyQuestItemCollectButton.Buttons.Find((x) => x.CurrentMode == JourneyQuestItemCollectButton.Mode.CanBePlayed &&
                    x.MyQuest.type == JourneyQuest.Type.level_Monsters);
            }

            if (button)
            {
                // The journey quest item for the chosen quest is found, and the journey menu is
                // centred on its scrollable item before the button is clicked.
                JourneyQuestItem correctItem = JourneyQuestItem.Items.Find((x) => x.MyQuest == button.MyQuest);

                RWUtils.Do(MenuPanel.Current as MainMenu.JourneyMenu,
                    (x) =>
                    {
                        x.CenterOnItem(RWUtils.GetComponentSafe<ScrollableItem>(correctItem, "1"));
                    });

                RWAutoTesterUtils.ClickMe(button);
            }
            else
            {
                // With nothing to collect or play, the journey menu is closed, and the callback
                // arms the forced singleplayer click for later frames.
                RWAutoTesterUtils.TryClickOnBackClickCollider(MenuPanel.Current.BackClickCollider, () =>
                {
                    _bForceSingleplayerScene = true;
                });
            }
        }
    }

    /// <summary>
    /// Drives the singleplayer scene: choose the campaign or AI mode, make sure a tester deck is
    /// chosen, buy campaign acts when possible, close stray panels, then play or go back.
    /// </summary>
    public static class SingleplayerHandler
    {
        static bool CanBuyNextCampaignAct()
        {
            return RWPlayer.Me.CanBuy(GetVirtualGoodForNextAct());
        }

        static VirtualGood.Type GetVirtualGoodForNextAct()
        {
            // For example, the status value plus one is the stage index passed to
            // Constants.GetVirtualGoodRequiredForStage.
            int chestTypeIndex = (int)(RWPlayer.Me.campaignStatus) + 1; // +1 because the request was made when current stage was cleared so we request act for next stage
            return Constants.GetVirtualGoodRequiredForStage(chestTypeIndex);
        }

        /// <summary>
        /// Also makes sure we can buy chests
        /// </summary>
        /// <returns></returns>
        public static bool CanPlayNextCampaignStage()
        {
            // The next stage is playable when it needs no virtual good (None), when the good is
            // already owned, or when it can be bought.
            VirtualGood.Type chestType = GetVirtualGoodForNextAct();

            if (chestType == VirtualGood.Type.None)
            {
                return true;
            }

            if (RWPlayer.Me.GetBHasVirtualGood(chestType))
            {
                return true;
            }

            if (RWPlayer.Me.CanBuy(chestType))
            {
                return true;
            }

            return false;
        }

        public static void OnUpdate()
        {
            // Campaign is picked only when its next stage can be played; otherwise the AI mode is
            // used, so an unaffordable act does not block play.
            if (ChooseModeMenu.IsVisible)
            {
                if (CanPlayNextCampaignStage())
                {
                    RWAutoTesterUtils.ClickMe(ChooseModeButton.ForRWAutoTester_Get(SingleplayerManager.Mode.Campaign));
                }
                else
                {
                    RWAutoTesterUtils.ClickMe(ChooseModeButton.ForRWAutoTester_Get(SingleplayerManager.Mode.PlayAgainstAI));
                }
                return;
            }

            if (!ChooseProperGameDeck())
            {
                return;
            }

            // In the campaign, an act payment panel is paid, any other panel is closed, and a
            // visible unlock button is clicked only when the next act can be bought.
            if (CampaignManager.InCampaign)
            {
                if (MenuPanel.Current is CampaignActPurchasePaymentPanel)
                {
                    RWAutoTesterUtils.ClickMe(BuyCampaignActButton.Tester);
                    return;
                }

                if (MenuPanel.Current != null)
                {
                    RWAutoTesterUtils.TryClickOnBackClickCollider(MenuPanel.Current.BackClickCollider);
                    return;
                }

                if (UnlockActButton.IsVisible)
                {
                    if (CanBuyNextCampaignAct())
                    {
                        RWAutoTesterUtils.ClickMe(UnlockActButton.Tester);
                        return;
                    }
                }
            }
            else if (MenuPanel.Current != null)
            {
                RWAutoTesterUtils.TryClickOnBackClickCollider(MenuPanel.Current.BackClickCollider);
                return;
            }

            if (GetBShouldPlayerGoBackToMainMenuFromGameMenu())
            {
                RWAutoTesterUtils.ClickMe(BackToMainMenuButton.Instance);
                return;
            }
            // With the play button disabled, the tester returns to the main menu.
            if (PlayAgainstAISingleplayerButton.Tester.CurrentState != Button3DBase.State.Disabled)
            {
                RWAutoTesterUtils.ClickMe(PlayAgainstAISingleplayerButton.Tester);
            }
            else
            {
                RWAutoTesterUtils.ClickMe(BackToMainMenuButton.Instance);
            }
        }
    }

    /// <summary>
    /// Opens chests one after another: next chest on the earned cards panel, then the current
    /// purchased chest, then back to the main menu. Leaving sets the shared flag that queues a deck
    /// refresh.
    /// </summary>
    public static class OpenChestHandler
    {
        public static void OnUpdate()
        {
            if (RWUtils.Get(OpenChest.EarnedCardsPanelOpenNextChestButton.Tester, (x) => x.CurrentState != Button3DBase.State.Disabled && x.gameObject.activeInHierarchy))
            {
                RWAutoTesterUtils.ClickMe(OpenChest.EarnedCardsPanelOpenNextChestButton.Tester);
                return;
            }

            if (OpenChest.PurchasedChest.CurrentChestToOpen != null)
            {
                RWAutoTesterUtils.ClickMe(OpenChest.PurchasedChest.CurrentChestToOpen);
                return;
            }

            if (RWUtils.Get(BackToMainMenuButton.Instance, (x) => x && x.gameObject.activeInHierarchy))
            {
                RWAutoTester._bShouldRefreshDecks = true;
                RWAutoTesterUtils.ClickMe(BackToMainMenuButton.Instance);
                return;
            }
        }
    }

    /// <summary>
    /// Keeps clicking find match while others are searching. Otherwise it waits TIME_LIMIT seconds,
    /// and if no match id exists by then it cancels the search or leaves.
    /// </summary>
    public static class MultiplayerHandler
    {
        const float TIME_LIMIT = 20;
        /// <summary>
        /// Accumulates Time.deltaTime and is reset only by ResetStaticVariables, so once it reaches
        /// the limit every later frame goes straight to the match id check. For example, at 60
        /// frames per second the wait is about 1200 frames.
        /// </summary>
        static float _timer;

        /// <summary>
        /// Call this before leaving game scene OR before entering game scene to make sure the next game starts on a clean slate with the static members
        /// </summary>
        public static void ResetStaticVariables()
        {
            _timer = 0;
        }

        public static void OnUpdate()
        {
            if (!ChooseProperGameDeck())
            {
                return;
            }

            if (PlayersAreSearchingForMatchIndicator.BPlayersAreSearchingForGame)
            {
                RWAutoTesterUtils.ClickMe(Multiplayer.FindMatchButton.Tester);
                return;
            }            

            if (_timer < TIME_LIMIT)
            {
                _timer += Time.deltaTime;
                return;
            }

            if (RWUtils.GetIsNullOrEmpty(RWMatchManager.MatchId))
            {
                if (Multiplayer.SearchingForGamePanel.IsVisible)
                {
                    RWAutoTesterUtils.ClickMe(Multiplayer.CancelGameSearchingButton.Instance);
                    return;
                }
                else
                {
                    RWAutoTesterUtils.ClickMe(BackToMainMenuButton.Instance);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Brings a list item into a clickable state. Its static state is shared by every caller and
    /// every T, whether GameDeck or DeckBuilderDeck.
    /// </summary>
    public static class TryToClickOnItemFromScrollList
    {
        static bool _bInCanClickChecksLoop = false;
        static int _canClickCheckIndex = 0;
        static int _counter = 0;
        static bool _bFlipFlop = true;
        static float _scrollDelta = 0.3f;

        /// <summary>
        /// Clicks the target and returns true when it can be clicked. After three frames of failing
        /// (the counter goes past 2), it switches to a loop that walks the list for any clickable
        /// item and scrolls on it, then goes back to trying the target. Loop frames always return
        /// false.
        /// </summary>
        public static bool Run<T>(T tester_, List<T> fromScrollList_) where T : IRWAutoTester
        {
            if (_bInCanClickChecksLoop)
            {
                // The index advances only on every second call. Each time it wraps to 0 the scroll
                // direction flips, so the list is scrolled back and forth. For example, with 4
                // items the index goes 1, 2, 3, 0, and the wrap to 0 flips the sign.
                if (_bFlipFlop)
                {
                    _canClickCheckIndex++;
                    _canClickCheckIndex %= fromScrollList_.Count;
                    if (_canClickCheckIndex == 0)
                    {
                        _scrollDelta *= -1;
                    }
                }

                _bFlipFlop = !_bFlipFlop;

                T temp = fromScrollList_[_canClickCheckIndex];
                
                if (RWAutoTesterUtils.CanBeClicked(temp))
                {
                    RWAutoTesterUtils.ScrollMe(temp, _scrollDelta);
                    _bInCanClickChecksLoop = false;
                }
            }
            else
            {
                if (RWAutoTesterUtils.CanBeClicked(tester_))
                {
                    RWAutoTesterUtils.ClickMe(tester_);
                    return true;
                }
                _counter++;
                if (_counter > 2)
                {
                    _bInCanClickChecksLoop = true;
                    _counter = 0;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Builds one tester deck per queued race. The main mode takes a race from the queue and opens
    /// or creates its deck, and the create mode empties the deck, names it, fills it and confirms
    /// it. Races are queued by ForceDecksRefresh.
    /// </summary>
    public static class DeckBuilderHandler
    {
        public const string BASE_DECK_NAME = "RWAutoTester";

        /// <summary>
        /// The race being worked on; None means no deck is in progress. It is cleared by the create
        /// deck handler once the deck is named.
        /// </summary>
        static Card.Race _currentRaceTohandle = Card.Race.None;
        static List<Card.Race> _racesToHandle = new List<Card.Race>();

        static CardInDeck _lastCardInDeckClicked = null;
        static bool _bInCanClickChecksLoop = false;
        static int _canClickCheckIndex = 0;
        static bool _bFlipFlop = false;

        /// <summary>
        /// Other handlers read this to decide whether the player must go to the deck builder.
        /// </summary>
        public static bool BHaveRacesToHandle
        {
            get
            {
                return _racesToHandle.Count > 0;
            }
        }

        /// <summary>
        /// Adds each main race not already queued, so repeated calls never create duplicates. The
        /// race already in progress is left as it is.
        /// </summary>
        public static void ForceDecksRefresh()
        {
            foreach (var race in Constants.MAIN_RACES)
            {
                if (_racesToHandle.Contains(race))
                {
                    continue;
                }
                _racesToHandle.Add(race);
            }
        }

        public static void OnUpdate()
        {
            switch (DeckBuilderManager.CurrentMode)
            {
                case DeckBuilderManager.Mode.Main:
                    if (MainModeHandler.OnUpdate())
                    {
                        return;
                    }
                    break;
                case DeckBuilderManager.Mode.CreateDeck:
                    if (CreateDeckModeModeHandler.OnUpdate())
                    {
                        return;
                    }
                    break;
                case DeckBuilderManager.Mode.Crafting:
                    if (CraftingModeHandler.OnUpdate())
                    {
                        return;
                    }
                    break;
                case DeckBuilderManager.Mode.Fusion:
                    break;
            }
        }

        /// <summary>
        /// Always returns true. It salvages first, then crafts or dismisses the enlarged card,
        /// leaves crafting mode when nothing can be crafted, opens the next craftable card, and
        /// otherwise clicks the Next button.
        /// </summary>
        public static class CraftingModeHandler
        {
            public static bool OnUpdate()
            {
                if (SalvageAllScreen.GetIsVisible())
                {
                    RWAutoTesterUtils.ClickMe(SalvageAllButton.Tester);
                    return true;
                }

                if (DeckBuilderManager.SalvageAllRunes > 0)
                {
                    RWAutoTesterUtils.ClickMe(SalvageAllOpenButton.Instance);
                    return true;
                }

                if (EnlargedCardCraftingPanel.CurrentCard)
                {
                    if (DeckBuilderCardFuncitons.GetCanBeCrafted(EnlargedCardCraftingPanel.CurrentCard))
                    {
                        RWAutoTesterUtils.ClickMe(CraftButton.Tester);
                    }
                    else
                    {
                        RWAutoTesterUtils.ClickMeAsBackgroundCollider(CraftingPanelBackClickBlocker.Tester);
                    }

                    return true;
                }

                if (!UserProfile.CurrentData.GetBAreThereAnyCraftableCards())
                {
                    RWAutoTesterUtils.ClickMe(DoneCraftingModeButton.Tester);
                    return true;
                }

                var temp = DeckBuilderManager.MBCards.Find(DeckBuilderCardFuncitons.GetCanBeCrafted);

                if (temp)
                {
                    // Update resets the touch ID to -1 on the next frame, so only this click uses
                    // the right click ID.
                    UICamera.currentTouchID = -2; //Touch ID for right click
                    RWAutoTesterUtils.ClickMe(temp);

                    // A newly crafted card queues every race, so tester decks are rebuilt
                    // afterwards.
                    DeckBuilderHandler.ForceDecksRefresh();
                    return true;
                }

                RWAutoTesterUtils.ClickMe(DeckBuilder.NextBackButton.GetByType(DeckBuilder.NextBackButton.ButtonType.Next));

                return true;
            }
        }

        public static class MainModeHandler
        {
            /// <summary>
            /// Always returns true. On the race menu with no race in progress it closes the menu
            /// and goes on to the checks below in the same frame; with a race in progress it clicks
            /// that race's button.
            /// </summary>
            public static bool OnUpdate()
            {
                if (MenuPanel.Current is ChooseRaceMenu)
                {
                    if (_currentRaceTohandle == Card.Race.None)
                    {
                        RWAutoTesterUtils.TryClickOnBackClickCollider(MenuPanel.Current.BackClickCollider);
                    }
                    else
                    {
                        var race = ChooseRaceButton.All.Find((x) => x.MyRace == _currentRaceTohandle);

                        RWAutoTesterUtils.ClickMe(race);

                        return true;
                    }
                }

                // An existing tester deck for the race is reached through the scroll helper.
                // Without one, a deck is created, except that at exactly 9 decks an existing deck
                // of the race, or else the first deck, is clicked instead.
                if (_currentRaceTohandle != Card.Race.None)
                {
                    DeckBuilderDeck temp = DeckBuilderDeck.Decks.Find((x) => x.Name.Contains(BASE_DECK_NAME) && x.Race == _currentRaceTohandle);

                    if (temp != null)
                    {
                        TryToClickOnItemFromScrollList.Run(temp, DeckBuilderDeck.Decks);
                        return true;
                    }

                    if (UserProfile.CurrentData.Decks.Count == 9)
                    {
                        temp = DeckBuilderDeck.Decks.Find((x) => x.Race == _currentRaceTohandle);

                        if (temp)
                        {
                            RWAutoTesterUtils.ClickMe(temp);
                            return true;
                        }

                        temp = DeckBuilderDeck.Decks[0];

                        RWAutoTesterUtils.ClickMe(temp);
                        return true;
                    }

                    RWAutoTesterUtils.ClickMe(CreateDeckButton.Tester);
                    return true;
                }

                // The salvage amount is recalculated here so the check below sees the current
                // value.
                DeckBuilderManager.CalculateSalvageAllAmount();

                // Salvaging and crafting both need crafting mode, so either one enters it before
                // any race is taken from the queue.
                if (DeckBuilderManager.SalvageAllRunes > 0 && !DeckBuilderManager.InCraftingMode)
                {
                    RWAutoTesterUtils.ClickMe(EnterCraftingModeButton.Tester);
                    return true;
                }

                if (UserProfile.CurrentData.GetBAreThereAnyCraftableCards() && !DeckBuilderManager.InCraftingMode)
                {
                    RWAutoTesterUtils.ClickMe(EnterCraftingModeButton.Tester);
                    return true;
                }

                // Takes the first queued race. The action happens on the next frame, when the
                // checks above see a race in progress.
                if (_currentRaceTohandle == Card.Race.None && _racesToHandle.Count > 0)
                {
                    _currentRaceTohandle = _racesToHandle[0];

                    _racesToHandle.Remove(_currentRaceTohandle);

                    return true;
                }

                // With no races left, every new card is marked as no longer new before returning
                // to the main menu.
                foreach (var index in RWPlayer.Me.NewCards)
                {
                    UserProfile.SetCardAsNoLongerNew(index);
                }

                RWAutoTesterUtils.ClickMe(BackToMainMenuButton.Instance);

                return true;
            }
        }

        /// <summary>
        /// Always returns true. While a race is in progress it clicks the first deck card until
        /// CurrentCards is empty, then names the deck and clears the race. After that it fills the
        /// deck and confirms it once the list is valid.
        /// </summary>
        public static class CreateDeckModeModeHandler
        {
            public static bool OnUpdate()
            {
                // Waits without action until a deck is loaded.
                if (Deck.Current == null)
                {
                    return true;
                }
                if (_currentRaceTohandle != Card.Race.None)
                {
                    if (CardInDeck.CurrentCards.Count > 0)
                    {
                        CardInDeck temp = CardInDeck.CurrentCards[0];

                        // The same first card as the last click means that click had no effect.
                        // The handler then scans the cards, advancing every second frame, for a
                        // clickable one, simulates a scroll on it, and clears the remembered card
                        // so the first card is clicked again.
                        if (_lastCardInDeckClicked == temp)
                        {
                            if (_bInCanClickChecksLoop)
                            {
                                var card = CardInDeck.CurrentCards[_canClickCheckIndex];

                                if (RWAutoTesterUtils.CanBeClicked(card))
                                {
                                    RWAutoTesterUtils.SimulateScroll(card, 1f);
                                    _bInCanClickChecksLoop = false;
                                    _lastCardInDeckClicked = null;
                                }
                                else
                                {
                                    if (_bFlipFlop)
                                    {
                                        _canClickCheckIndex++;
                                        _canClickCheckIndex %= CardInDeck.CurrentCards.Count;
                                    }

                                    _bFlipFlop = !_bFlipFlop;
                                }
                            }
                            else
                            {
                                _canClickCheckIndex = 0;
                                _bInCanClickChecksLoop = true;
                            }
                            
                        }
                        else
                        {
                            RWAutoTesterUtils.ClickMe(temp);
                            _lastCardInDeckClicked = temp;
                        }

                        return true;
                    }

                    // Naming waits until the panels stop rotating. The name "RWAutoTester_" plus
                    // the race matches the BASE_DECK_NAME filter used to find tester decks.
                    if (!RotatingPanelsRotator.GetIsRotating())
                    {
                        _lastCardInDeckClicked = null;

                        DeckNameInputField.Value = "RWAutoTester_" + _currentRaceTohandle;

                        _currentRaceTohandle = Card.Race.None;

                        return true;
                    }

                    return true;
                }

                // The deck is confirmed only when the chosen card IDs make a playable deck;
                // otherwise the fill button is clicked and the check runs again next frame.
                if (Deck.GetIsCardsListValidForPlayableDeck(AvailableCardsSection.GetAllChosenCardsIDs()))
                {
                    RWAutoTesterUtils.ClickMe(DoneCreatingDeckButton.Tester);
                    return true;
                }

                RWAutoTesterUtils.ClickMe(FillDeckButton.Tester);

                return true;
            }
        }
    }
}
