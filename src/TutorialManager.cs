/*
 * Scripts the single-player tutorial match: it sets up the match and the game scene, fixes each
 * side's hand, deck and starting battlefield cards, and decides turn by turn what the user may
 * drag, what the AI plays and when the AI passes. The game's managers call its static handlers at
 * turn, round, click, drag and ability events. Each handler reads the current round and turn from
 * the real GameManager and reacts with tips, messages, pointing hands and timed holds. Holds go
 * through GameManager.BHoldGame, and each hold is released by a timer or a message callback. While
 * the tutorial instance is registered for updates, RWUpdate shows the drag or press prompts each
 * frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameSparks.Api.Requests;
using UnityEngine.SceneManagement;
using ZalteNia;
using GameSparks.Core;

public class TutorialManager : UnityEngine.MonoBehaviour, IRWUpdate
{
    #region FIELDS
    /// <summary>
    /// Set true in Awake and set back to false only by ResetStaticVariables.
    /// </summary>
    public static bool InTutorialMode = false;
    /// <summary>
    /// CreateAndGetDeck uses entry 0 as the user's hero and entry 1 as the AI's hero.
    /// CreateInnkeeperHero registers card params under 1011, the same value as entry 0.
    /// </summary>
    public static int[] HeroesIDs = new[] { 1011, 73 };

    public static List<RegularQuest> OnBoardingQuests = new List<RegularQuest>();

    /// <summary>
    /// Set by the latest Awake and cleared in OnDestroy only if it still points at the object being
    /// destroyed. Static handlers that depend on the component check it first.
    /// </summary>
    static TutorialManager instance;

    /// <summary>
    /// The same object as instance, exposed only as a MonoBehaviour. It is cleared together with
    /// instance.
    /// </summary>
    public static MonoBehaviour InstanceForCoroutines { get; private set; }
    #endregion FIELDS


    #region MB

    /// <summary>
    /// Runs before Start. It claims the singleton slot, turns tutorial mode on and makes Player1
    /// the local player before any match code runs. If the first onboarding is not finished, it
    /// asks the main menu to show its black background when the next scene loads.
    /// </summary>
    private void Awake()
    {
        RWDebug.Log("TutorialManager.Awake()");

        instance = this;

        InstanceForCoroutines = instance;
        InTutorialMode = true;
        RWNetworkManager.SetMyPlayer(UserObject.Owner.Player1);

        if (!UserProfile.BFinishedFirstOnBoarding)
        {
            MainMenu.MainMenuPostTutorialBlackBG.BShowOnNextSceneLoad = true;
        }
    }

    /// <summary>
    /// The cached forced card and hand grid are static, so they are cleared here. Otherwise they
    /// would keep pointing at objects from the scene being torn down.
    /// </summary>
    private void OnDestroy()
    {
        RWUpateFuncitons.RWStopUpdating(this);
        _currentForcedCardToPlay = null;
        _userHandGrid = null;

        // A newer TutorialManager may already have replaced instance in its Awake. Clearing only
        // when it is still this one keeps that newer reference intact.
        if (instance == this)
        {
            instance = null;
            InstanceForCoroutines = null;
        }
    }

    private void Start()       // we cannot assume that the Awake() function in GameManager.cs Gets called before this one
    {
        GameManager.BSinglePlayerMode = true;
        UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InTutorial);
        // The scene load is requested first, and the start hook is subscribed right after it in
        // the same call. The hook runs the next time a GameManager's Start fires.
        StartTutroial();

        // Chain run when the game scene's GameManager starts: after 0.1 s the game is held and the
        // intro message is shown. After it closes, a 1 s wait leads to the second message. When
        // that one closes, the carousel is skipped and the hold is released 1 s later. Each step
        // waits for the previous message's close callback, so the order cannot change.
        GameManager.OnNextGameManagerStartFunctionExecute += () =>
            {
                RWUtils.SetTimer(this, 0.1f,
                    () => {
                        StartHoldingGame();
                        TutorialMessage.Show(TutorialMessage.Type.IxvenexIsAGame, () =>
                            {
                                RWUtils.SetTimer(this, 1.0f,
                                    () => {
                                        TutorialMessage.Show(TutorialMessage.Type.Win2RoundsToWinTheMatch, () =>
                                            {
                                                RWUtils.SetTimer(this, 1.0f, StopHoldingGame);
                                                RedrawCardsCarousel.SkipCarousel();
                                            }
                                            );
                                    }
                                    );
                            }
                            );
                    }
                    );
            };
    }

    /// <summary>
    /// Sets the shared GameManager.BHoldGame flag. Many timers in this class pair it with a later
    /// StopHoldingGame, so every hold needs a matching release on each path.
    /// </summary>
    public static void StartHoldingGame()
    {
        GameManager.BHoldGame = true;
    }

    public static void StopHoldingGame()
    {
        GameManager.BHoldGame = false;
    }

    /// <summary>
    /// Called on every early exit of RWUpdate, so prompts vanish as soon as their conditions stop
    /// holding. The small message is hidden only when its last type is not None.
    /// </summary>
    private void OnReturnFromRWUpdate()
    {
        if (TutorialSmallMessage.IsVisible && TutorialSmallMessage.LastTypeUsed != TutorialSmallMessage.Type.None)
        {
            TutorialSmallMessage.Hide();
        }

        if (TutorialHand.IsVisible)
        {
            TutorialHand.Hide();
        }
    }

    #endregion MB


    #region IRWUpdate_INTERFACE
    public bool IsUpdating { get; set; }
    /// <summary>
    /// Per-frame prompt driver, active only while registered through OnTurnBeginHandler. Every
    /// guard that fails hides the helpers and returns. These guards cover a missing game, no forced
    /// card recorded yet by GetCanBeDraggedHandler, helpers not currently allowed, and the forced
    /// card still tweening. Each Show call is wrapped in a check against the last shown target or
    /// type, so a prompt is shown once and not restarted every frame.
    /// </summary>
    public void RWUpdate()
    {
        if (!GameManager.IsValid)
        {
            OnReturnFromRWUpdate();
            return;
        }

        if (!_currentForcedCardToPlay)
        {
            OnReturnFromRWUpdate();
            return;
        }

        if (!BShouldShowHelpersViaUpdateMethod)
        {
            OnReturnFromRWUpdate();
            return;
        }

        if (_currentForcedCardToPlay.BTweensInProgress)
        {
            OnReturnFromRWUpdate();
            return;
        }

        // In round 1, desktop and a mobile hand that is already enlarged use the drag targets. A
        // mobile hand that is not enlarged gets the press targets instead, which prompt the user
        // to open the hand first. Turns 1, 3 and 5 each have their own target and message.
        if (CurrentRound == 1)
        {
            if (RWUtils.IsDesktop || _currentForcedCardToPlay.Player.GetHandMB().IsEnlargedForMobile)
            {
                if (CurrentTurn == 1)
                {
                    if (TutorialHand.LastTargetType != TutorialHand.Target.CardToDrag)
                    {
                        TutorialHand.Show(TutorialHand.Target.CardToDrag);
                    }

                    if (TutorialSmallMessage.LastTypeUsed != TutorialSmallMessage.Type.StartTheGameByPlacingAUnit)
                    {
                        TutorialSmallMessage.Show(TutorialSmallMessage.Type.StartTheGameByPlacingAUnit);
                    }
                }
                else if (CurrentTurn == 3)
                {
                    if (TutorialHand.LastTargetType != TutorialHand.Target.CardToDrag2)
                    {
                        TutorialHand.Show(TutorialHand.Target.CardToDrag2);
                    }

                    if (TutorialSmallMessage.LastTypeUsed != TutorialSmallMessage.Type.YouCanPlayOneCardPerTurn)
                    {
                        TutorialSmallMessage.Show(TutorialSmallMessage.Type.YouCanPlayOneCardPerTurn);
                    }
                }
                else if (CurrentTurn == 5)
                {
                    if (TutorialHand.LastTargetType != TutorialHand.Target.CardToDrag3)
                    {
                        TutorialHand.Show(TutorialHand.Target.CardToDrag3);
                    }

                    if (TutorialSmallMessage.LastTypeUsed != TutorialSmallMessage.Type.SpellsAlsoHaveAbilities)
                    {
                        TutorialSmallMessage.Show(TutorialSmallMessage.Type.SpellsAlsoHaveAbilities);
                    }
                }
            }
            else
            {
                if (CurrentTurn == 1)
                {
                    if (TutorialHand.LastTargetType != TutorialHand.Target.CardToPress)
                    {
                        TutorialHand.Show(TutorialHand.Target.CardToPress);
                    }

                    if (TutorialSmallMessage.LastTypeUsed != TutorialSmallMessage.Type.StartTheGameByPlacingAUnit)
                    {
                        TutorialSmallMessage.Show(TutorialSmallMessage.Type.StartTheGameByPlacingAUnit);
                    }
                }
                else if (CurrentTurn == 3)
                {
                    if (TutorialHand.LastTargetType != TutorialHand.Target.CardToPress2)
                    {
                        TutorialHand.Show(TutorialHand.Target.CardToPress2);
                    }

                    if (TutorialSmallMessage.LastTypeUsed != TutorialSmallMessage.Type.YouCanPlayOneCardPerTurn)
                    {
                        TutorialSmallMessage.Show(TutorialSmallMessage.Type.YouCanPlayOneCardPerTurn);
                    }
                }
                else if (CurrentTurn == 5)
                {
                    if (TutorialHand.LastTargetType != TutorialHand.Target.CardToPress3)
                    {
                        TutorialHand.Show(TutorialHand.Target.CardToPress3);
                    }

                    if (TutorialSmallMessage.LastTypeUsed != TutorialSmallMessage.Type.SpellsAlsoHaveAbilities)
                    {
                        TutorialSmallMessage.Show(TutorialSmallMessage.Type.SpellsAlsoHaveAbilities);
                    }
                }
            }
        }
        else if (CurrentRound == 2)
        {
            if (TutorialHand.LastTargetType != TutorialHand.Target.CardToDrag4)
            {
                TutorialHand.Show(TutorialHand.Target.CardToDrag4);
            }

            if (TutorialSmallMessage.LastTypeUsed != TutorialSmallMessage.Type.HeroesCanBeUsedOncePerMatch)
            {
                TutorialSmallMessage.Show(TutorialSmallMessage.Type.HeroesCanBeUsedOncePerMatch);
            }
        }
    }
    #endregion IRWUpdate_INTERFACE

    /// <summary>
    /// Returns the same AI name whatever the stage is.
    /// </summary>
    public static string GetNameForAIForCurrentStage()
    {
		return "The Nephilim";
    }
    /// <summary>
    /// Returns before doing anything if no TutorialManager exists. Otherwise it resets the server
    /// match data and registers the Innkeeper hero's params before the game scene loads, so hero
    /// 1011 can be found when decks are built. It then marks the match as a tutorial and loads the
    /// game scene.
    /// </summary>
    public static void StartTutroial()
    {
        if (RWUtils.IsNull(instance, "73"))
        {
            return;
        }

        GameManager.serverMatchData = new RWMatch();
        TutorialManager.CreateInnkeeperHero();
        UserProfile.SetMatchType(Constants.MatchType.Tutorial);
        SceneManager.LoadScene(Constants.GetGameSceneName());
    }

    /// <summary>
    /// Passing is allowed only on round 1, turn 7. In that case a prompt is appended to the
    /// caller's delegate through the ref parameter, and the caller decides when to invoke it. Every
    /// other turn returns false and leaves the delegate untouched.
    /// </summary>
    public static bool GetShouldPassBePossible(ref Action enablePassAction_)
    {
        if (CurrentRound == 1 && CurrentTurn == 7)
        {
            enablePassAction_ += () =>
                {
                    TutorialSmallMessage.Show(TutorialSmallMessage.Type.PassButton);
                    TutorialHand.Show(TutorialHand.Target.PassButton);
                };
            return true;
        }
        return false;
    }

    /// <summary>
    /// Pauses play for 2 s after round 1 turns 3 and 5 and after round 2 turns 2 and 4. The same
    /// timer that starts with the hold releases it.
    /// </summary>
    public static void OnTurnEndHandler()
    {
        if (CurrentRound == 1)
        {
            if (CurrentTurn == 3 || CurrentTurn == 5)
            {
                StartHoldingGame();
                RWUtils.SetTimer(2.0f, StopHoldingGame);
            }
        }
        else if (CurrentRound == 2)
        {
            if (CurrentTurn == 2 || CurrentTurn == 4)
            {
                StartHoldingGame();
                RWUtils.SetTimer(2.0f, StopHoldingGame);
            }
        }
    }

    /// <summary>
    /// When the user's own card triggers an ability, per-frame prompts stop. On turn 1 the game is
    /// held for 3 s. Power points are then recomputed before the highlight and message appear, so
    /// the total shown already includes the ability's effect. The hold ends 1 s after the message
    /// closes. On other turns only a visible hand pointer is hidden.
    /// </summary>
    public static void OnAbilityActivatedHandler(IGameCard card_)
    {
        if (card_.IsMine())
        {
            if (RWUtils.IsValid(instance, "185"))
            {
                RWUpateFuncitons.RWStopUpdating(instance);
            }

            if (CurrentTurn == 1)
            {
                StartHoldingGame();

                RWUtils.SetTimer(3.0f, () =>
                    {
                        GameManager.MeMB.RecalculateCardsPowerPoints();
                        GameManager.MeMB.RefreshTotalPowerPointsDisplay(true);
                        TutorialHighlightBlackRenderer.Show(TutorialHighlightBlackRenderer.State.PowerPoints);
                        TutorialMessage.Show(TutorialMessage.Type.YourPowerPointTotalIsNowHighered, () =>
                            {
                                TutorialHighlightBlackRenderer.Hide();
                                RWUtils.SetTimer(1.0f, StopHoldingGame);
                            }
                         );
                    }
                    );
            }

            else if (TutorialHand.IsVisible)
            {
                TutorialHand.Hide();
            }
        }
        
        // Checked for any card's ability, whoever owns it, so the affiliation walkthrough starts
        // on round 2, turn 1.
        if (CurrentRound == 2 && CurrentTurn == 1)
        {
            ExplainAffiliations();
        }
    }

    /// <summary>
    /// Holds the game through a chain of messages, each step starting from the previous message's
    /// close callback. After 3 s it shows the affiliation indicators and explanation. It then
    /// enlarges the hand and highlights card affiliations, and after that it turns on the Strength
    /// affiliation display and lane info for Player1. The last callback undoes each of these and
    /// releases the hold. The enlarge and shrink calls have to come in this order, because the PC
    /// path stores the hand's height only on enlarge.
    /// </summary>
    private static void ExplainAffiliations()
    {
        StartHoldingGame();
        RWUtils.SetTimer(3.0f, () =>
          {
              TutorialExtraIndicators.Show(TutorialExtraIndicators.Type.Affiliations);
              TutorialMessage.Show(TutorialMessage.Type.AffiliationsExplanation, () =>
                  {
                      TutorialExtraIndicators.Hide();
                      RWUtils.SetTimer(0.5f, () =>
                        {
                            EnlargeUserHand(true);
                            RWUtils.SetTimer(0.3f, () =>
                                {
                                    TutorialHighlightBlackRenderer.Show(TutorialHighlightBlackRenderer.State.CardsAffiliations);
                                    TutorialMessage.Show(TutorialMessage.Type.AffiliationShowOnPress, () =>
                                    { 
                                        RWUtils.SetTimer(0.5f,
                                            () =>
                                            {
                                                RWUtils.Do(UserOnGameBoardAffiliation.Get(RWUtils.P1, Card.Affiliation.Strength), "A", (UserOnGameBoardAffiliation x) => x.SetAppearance(true, true, true, true));
                                                TutorialHighlightBlackRenderer.Show(TutorialHighlightBlackRenderer.State.CardAndLaneAffiliation);
                                                 
                                                RWUtils.Do(RWUtils.P1.GetBattleFieldMB().GetSectionMB(Card.Affiliation.Strength), "B", (BattleFieldSection x) => x.ShowOnPressInfo(true));
                                                TutorialMessage.Show(TutorialMessage.Type.NewCardsWillAffectAffiliationStrength,
                                                    () =>
                                                    {
                                                        EnlargeUserHand(false);
                                                        RWUtils.Do(UserOnGameBoardAffiliation.Get(RWUtils.P1, Card.Affiliation.Strength), "C", (UserOnGameBoardAffiliation x) => x.SetAppearance(false, false, false, false));
                                                        RWUtils.Do(RWUtils.P1.GetBattleFieldMB().GetSectionMB(Card.Affiliation.Strength), "D", (BattleFieldSection x) => x.ShowOnPressInfo(false));
                                                        TutorialHighlightBlackRenderer.Hide();
                                                        StopHoldingGame();
                                                    }
                                                );
                                            }
                                        );
                                    }
                                    );
                                }
                            );
                        }
                      );
                  }
              );
          }
        );
    }

    /// <summary>
    /// Before the game has begun, card placements skip grid smoothing and animation, so setup cards
    /// land in place at once.
    /// </summary>
    public static void SetDropZoneHandler(GameCard.SetDropZoneParams params_)
    {
        if (!GameManager.Me.BGameHasBegan)
        {
            params_.bSmoothDestinationGrid = false;
            params_.bAnimate = false;
        }
    }

    /// <summary>
    /// Each player draws their starting hand with force snap on. The flag is cleared only on the
    /// next frame, and then each card is fitted to its location and the hand grid refreshed. The
    /// starting count can differ for Player1 and Player2.
    /// </summary>
    static void DrawCardsInstantly()
    {
        foreach (UserObject.Owner player in RWUtils.GetPlayers())
        {
            int cardsToDraw = GamePlaySettingsManager.GetCardsToStartWithInHand(player == UserObject.Owner.Player1 );
            player.GetHandMB().HandGrid.BFoceSnap = true;
            player.GetDeck().DrawCardsSnap(cardsToDraw);
        }

        RWUtils.ExecuteNextFrame(GameManager.GetMBForRealGameCoroutines(),
            () =>
            {
                foreach (UserObject.Owner player in RWUtils.GetPlayers())
                {
                    player.GetHandMB().HandGrid.BFoceSnap = false;

                    foreach (GameCard card in player.GetHand().Cards)
                    {
                        card.FitCardToLocation();
                    }

                    player.GetHandMB().UpdateGrid(true, true);
                }
            }
        );
    }

    /// <summary>
    /// Order matters: starting hands are drawn first, then the extra cards are created into each
    /// player's deck, and the fixed battlefield cards are placed last. Player2's 88 and 98 are IDs
    /// that GetCardToPlayForAIHandler asks for in round 2.
    /// </summary>
    public static void CreateCardsHandler()
    {
        DrawCardsInstantly();

        List<int> user0Ids = new List<int>() { 63, 23 };
        List<int> user1Ids = new List<int>() { 88, 98 };

        CreateTutorialCards(UserObject.Owner.Player1, user0Ids);
        CreateTutorialCards(UserObject.Owner.Player2, user1Ids);

        CreateCardsAndPlaceThemOnTheBattlefield();
    }

    static void CreateCardsAndPlaceThemOnTheBattlefield()
    {
        // Index 0 is the user, who gets card 14, and index 1 is the opponent, who gets 101 and 96.
        // These come from GetCardsToPlaceOnTheBattlefield.
        for (int playerIndex = 0; playerIndex < 2; playerIndex++)
        {
            bool bForUser = playerIndex == 0;
            List<int> cardIdsForBattlefield = GetCardsToPlaceOnTheBattlefield( bForUser );

            foreach (int cardID in cardIdsForBattlefield)
            {
                CreateCardAndPlaceOnBattlefield(bForUser, cardID);
            }
        }
    }

    static void CreateTutorialCards(UserObject.Owner player_, List<int> ids_)
    {
        ids_.ForEach((id_) =>
        {
            CreateTutorialCard(player_, id_);
        });
    }

    static void CreateTutorialCard(UserObject.Owner player_, int id_)
    {
        // Sets the drop zone to the player's deck ID, so the new card goes into that deck and not
        // the hand. Grid smoothing is turned off.
        GameCard.SetDropZoneParams cardParams = new GameCard.SetDropZoneParams() { dropZoneID = player_.GetDeck().ID, bSmoothDestinationGrid = false };
        GameCard.Create(id_, player_, cardParams);
    }

    /// <summary>
    /// Scripted AI moves. In round 1 the AI plays card 104 on turn 2 and 98 on turn 4. In round 2
    /// it plays 88, then 122, then its active hero, then 98 on turns 1, 3, 5 and 7. Any other round
    /// or turn returns null. Round 1 turn 6 is one of these, and GetBShouldAIPassHandler makes the
    /// AI pass there.
    /// </summary>
    public static IGameCard GetCardToPlayForAIHandler()
    {
        switch (CurrentRound)
        {
            case 1:
                switch (CurrentTurn)
                {
                    case 2:
                        return OpponentAI.GetCardWithIDFromHand(104);
                    case 4:
                        return OpponentAI.GetCardWithIDFromHand(98);
                }
                break;
            case 2:
                switch (CurrentTurn)
                {
                    case 1:
                        return OpponentAI.GetCardWithIDFromHand(88);
                    case 3:
                        return OpponentAI.GetCardWithIDFromHand(122);
                    case 5:
                        return UserObject.Owner.Player2.GetActiveHero().HeroCard; 
                    case 7:
                        return OpponentAI.GetCardWithIDFromHand(98);
                }
                break;
        }

        return null;

    }

    /// <summary>
    /// Clears the pass prompt set up through GetShouldPassBePossible, and any other visible hand
    /// pointer or small message.
    /// </summary>
    public static void PlayerPressedPassHandler()
    {
        if (TutorialHand.IsVisible)
        {
            TutorialHand.Hide();
        }
        if (TutorialSmallMessage.IsVisible)
        {
            TutorialSmallMessage.Hide();
        }
    }

    /// <summary>
    /// Turns on which per-frame prompts run: round 1 turns 1, 3 and 5, and round 2 turn 6. These
    /// are the user's forced-card turns. Round 1 turn 7 is excluded, and its pass prompt comes from
    /// GetShouldPassBePossible.
    /// </summary>
    static bool BShouldUpdateBeTicking
    {
        get
        {
            if (CurrentRound == 1)
            {
                if (CurrentTurn == 1 || CurrentTurn == 3 || CurrentTurn == 5)
                {
                    return true;
                }
                return false;
            }
            else if (CurrentRound == 2)
            {
                if (CurrentTurn == 6)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
    }

    /// <summary>
    /// Helpers show only on a ticking turn and only while nothing else is happening. That means no
    /// move yet this turn, no round or turn change or notifier on screen, the game started and not
    /// ended, no tutorial message, no card being dragged and no cards springing in the user's hand
    /// grid. Any single one of these returns false.
    /// </summary>
    static bool BShouldShowHelpersViaUpdateMethod
    {
        get
        {
            if (BShouldUpdateBeTicking)
            {
                if (GManager.BCurrentPlayerAlreadyMadeAMove) return false;
                if (GManager.BRoundChangingInProgress) return false;
                if (GManager.BTurnChangingInProgress) return false;
                if (!GManager.BGameHasBegan) return false;
                if (GManager.BGameHasEnded) return false;
                if (TutorialMessage.IsVisible) return false;
                if (CardDragDropBase.CurrentlyDragged) return false;
                if (TurnChangeNotifierDisplay.GetIsVisible()) return false;
                if (RoundChangeNotifierDisplay.GetIsVisible()) return false;
                if (GetUserHandGrid() && GetUserHandGrid().SpringingCards.Count > 0) return false;

                return true;
            }
            else
            {
                return false;
            }
        }
    }


    static UserHandGrid _userHandGrid;
    /// <summary>
    /// Fetches Player1's hand grid lazily and caches it. OnDestroy clears the cache, so a new scene
    /// fetches its own grid again.
    /// </summary>
    static UserHandGrid GetUserHandGrid()
    {
        if (_userHandGrid == null)
        {
            _userHandGrid = UserObject.Owner.Player1.GetHandMB().HandGrid;
        }

        return _userHandGrid;
    }

    /// <summary>
    /// Does something only when a tutorial instance exists and per-frame prompts are not running. A
    /// battlefield card must be clickable. Any other card is ignored while the manager waits for a
    /// player click. In both remaining cases it hides the helpers and records the click-target
    /// onboarding status.
    /// </summary>
    public static void OnGameCardClickHandler(GameCard card_)
    {
        if (instance && !instance.IsUpdating)
        {
            if (GameCardFunctions.InBattleField(card_))
            {
                if (!card_.GetCanBeClicked()) return;
            }
            else
            {
                if (GManager.GetBWaitForPlayerClick()) return;
            }
			
			if (TutorialHand.IsVisible)
            {
                TutorialHand.Hide();
            }
            if (TutorialSmallMessage.IsVisible)
            {
                TutorialSmallMessage.Hide();
            }
            UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_ClickOnTheTargetCard);
        }
    }

    /// <summary>
    /// Turn 0 of round 2 is the moment before that round's first turn. Play is held for 2 s, then
    /// the dodging message is shown, and the hold ends 1 s after the message closes.
    /// </summary>
    public static void OnPreTurnBeginHandler()
    {
        if (CurrentRound == 2 && CurrentTurn == 0)
        {
            StartHoldingGame();
            RWUtils.SetTimer(2.0f, () =>
                {
                    TutorialMessage.Show(TutorialMessage.Type.DodgingMeansNoDamageToThePlayer, () =>
                        {
                            RWUtils.SetTimer(1.0f, StopHoldingGame);
                        }
                    );
                }
            );
        }
    }

    /// <summary>
    /// Registers or unregisters the per-frame update at each turn start to match
    /// BShouldUpdateBeTicking. The IsUpdating checks make sure it is never started twice and never
    /// stopped when it is not running. Does nothing without an instance.
    /// </summary>
    public static void OnTurnBeginHandler()
    {

        if (RWUtils.IsNull(instance, "425"))
        {
            return;
        }

        if (BShouldUpdateBeTicking)
        {
            if (!instance.IsUpdating)
            {
                RWUpateFuncitons.RWStartUpdating(instance);
            }
        }
        else
        {
            if (instance.IsUpdating)
            {
                RWUpateFuncitons.RWStopUpdating(instance);
            }
        }
    }

    /// <summary>
    /// Drags go through the same path as clicks.
    /// </summary>
    public static void OnGameCardDragHandler(GameCard card_)
    {
        OnGameCardClickHandler(card_);
    }

    /// <summary>
    /// Looks up the params for the given card ID and gives up if there are none. It then takes the
    /// first valid card object of that player in AllCardsInGame that passes IsMB, and has
    /// AbilityDelegates.CreateCard turn it into that ID. Power points are recomputed and the
    /// display refreshed, so totals include the new card.
    /// </summary>
    static void CreateCardAndPlaceOnBattlefield(bool bForUser_, int id_)
    {
        Card.Params cardParams = RWUtils.Find(Card.CardsParamsCollection, (dParams_) => RWUtils.IsValid(dParams_, "1") && dParams_.id == id_);
        
        if (RWUtils.IsNull(cardParams, "454 no card with id " + id_))
        { 
            return;
        }

        UserObject.Owner player_ = bForUser_ ? UserObject.Owner.Player1 : UserObject.Owner.Player2;

        IGameCard emptyCardOnPlayer = RWUtils.Find(RWUtils.GManagerMB.AllCardsInGame, dCard_ => RWUtils.IsValid(dCard_, "2") && dCard_.Player == player_ && dCard_.IsMB());
        AbilityDelegates.CreateCard(emptyCardOnPlayer, id_, -1, false, false, false, false, false);

        RWUtils.GManager.RecalculateCardsPowerPoints();
        RWUtils.GManagerMB.RefreshTotalPowerPointsDisplay(true);
    }

    /// <summary>
    /// Prompts the user toward an ability target only when the card is glowing and already on the
    /// battlefield. Null or non-glowing cards are ignored.
    /// </summary>
    public static void ShowTargetArrowIfNeeded(GameCard card_)
    {
        if (RWUtils.IsNull(card_, "276"))
        {
            return;
        }

        if (!card_.BGlowShouldBeOn)
        {
            return;
        }

        if (card_.InBattleField)
        {
            TutorialSmallMessage.Show(TutorialSmallMessage.Type.UnitsHaveAbilites);
            TutorialHand.Show(TutorialHand.Target.TargetSpiderlings);
        }
    }

    /// <summary>
    /// Limits what the user may drag. In round 1 only the scripted card may be dragged: 21 on turn
    /// 1, 92 on turn 3 and 124 on turn 5. That card is recorded as _currentForcedCardToPlay, which
    /// RWUpdate needs before it shows any prompt. Every other round 1 turn allows nothing. In round
    /// 2 everything may be dragged except card 1011, which is allowed only on turn 6. Later rounds
    /// allow all, and null returns false.
    /// </summary>
    public static bool GetCanBeDraggedHandler(GameCard card_)
    {
        if (RWUtils.IsNull(card_, "320"))
        {
            return false;
        }
        if (CurrentRound == 1)
        {
            if (CurrentTurn == 1)
            {
                if (card_.ID == 21)
                {
                    _currentForcedCardToPlay = card_;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if(CurrentTurn == 3)
            {
                if (card_.ID == 92)
                {
                    _currentForcedCardToPlay = card_;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (CurrentTurn == 5)
            {
                if (card_.ID == 124)
                {
                    _currentForcedCardToPlay = card_;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else if(CurrentRound == 2)
        {
            if (card_.ID == 1011)
            {
                if(CurrentTurn != 6)
                {
                    return false;
                }
            }
        }
        
        return true;
    }

    /// <summary>
    /// Set only by GetCanBeDraggedHandler and cleared in OnDestroy. RWUpdate bails out while it is
    /// unset.
    /// </summary>
    static GameCard _currentForcedCardToPlay = null;

    /// <summary>
    /// The AI passes only on round 1, turn 6.
    /// </summary>
    public static bool GetBShouldAIPassHandler()
    {
        if (CurrentRound == 1 && CurrentTurn == 6)
        {
            return true;
        }
        return false;
    }

    public static void EndRoundHandler()
    {
        if (CurrentRound == 1)
        {
            TutorialTip.Show(TutorialTip.Type.YouHaveWonFirstRound);
        }
    }

    /// <summary>
    /// Records an onboarding milestone as each scripted user turn ends. In round 1 these are turns
    /// 1, 3, 5 and 7, and in round 2 turns 2, 4 and 6. The IfBelow call passes the milestone for
    /// the turn just finished.
    /// </summary>
    public static void EndCurrentTurnTurnHandler()
    {
        if (CurrentRound == 1)
        {
            if (CurrentTurn == 1)
            {
                UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_FinishedRound1Turn1);
            }
            else if (CurrentTurn == 3)
            {
                UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_FinishedRound1Turn3);
            }
            else if (CurrentTurn == 5)
            {
                UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_FinishedRound1Turn5);
            }
            else if (CurrentTurn == 7)
            {
                UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_PassedRound1Turn7);
            }
        }
        else if (CurrentRound == 2)
        {
            if (CurrentTurn == 2)
            {
                UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_PlayedRound2Turn2);
            }
            else if (CurrentTurn == 4)
            {
                UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_PlayedRound2Turn4);
            }
            else if (CurrentTurn == 6)
            {
                UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_FinishedRound2Turn6);
            }
        }
    }

    public static void StartNewRoundHandler()
    {
        if (CurrentRound == 1)
        {
            UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_StartedRound1);
        }
        else if (CurrentRound == 2)
        {
            UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_StartedRound2);
        }
    }

    /// <summary>
    /// Shows the round 1 tip for turns 1, 2, 3 and 5. Turn 4, later turns and all of round 2 show
    /// none.
    /// </summary>
    public static void StartNewTurnHandler()
    {
        if (CurrentRound == 1)
        {
            switch (CurrentTurn)
            {
                case 1:
                    TutorialTip.Show(TutorialTip.Type.FirstTutorialTip);
                    break;
                case 2:
                    TutorialTip.Show(TutorialTip.Type.SomeUnitsHaveAbilities);
                    break;
                case 3:
                    TutorialTip.Show(TutorialTip.Type.SpellsExplanation);
                    break;
                case 5:
                    TutorialTip.Show(TutorialTip.Type.AffiliationExplanation);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Hero ability text chosen by the current language. A language with no case gets the fixed
    /// fallback string.
    /// </summary>
    public static string GetInnkeeperHeroDescription()
    {
        switch (UserProfile.CurrentLanguage)
        {
            case UserProfile.LanguageType.EN:
				return "<b>Active:</b> Give +2 Power to a random allied Unit on the Battlefield.";
            case UserProfile.LanguageType.FAR:
                return "<b>فعال:</b> به یک یونیت در میدان نبرد ۲+ قدرت بده.";
            case UserProfile.LanguageType.RU:
                return "<b>Активная способность:</b> дает 2 единицы силы случайному союзному юниту на поле битвы."; 
            case UserProfile.LanguageType.HE:
				return "<b>Active:</b> Give +2 Power to a random Unit on the Battlefield.";
            case UserProfile.LanguageType.POR:
                return "<b>Ativa:</b> Concede +2 de Poder a uma Unidade aleatória aliada no Campo de Batalha.";
			case UserProfile.LanguageType.GER:
				return "<b>Active:</b> Give +2 Power to a random Unit on the Battlefield.";
			case UserProfile.LanguageType.FR:
				return "<b>Active:</b> Give +2 Power to a random Unit on the Battlefield.";
            default:
                return "InnkeeperString";
        }
    }

    /// <summary>
    /// Builds params for card 1011 with its ability delegate looked up by the same ID, and writes
    /// them into CardsParamsCollection under that ID. Running it again overwrites the same slot.
    /// StartTutroial calls it before the scene loads.
    /// </summary>
    public static void CreateInnkeeperHero()
    {
        int id = 1011;

        Ability.Params abilityParams = new Ability.Params()
        {
            id = id,
            activationMethod = Ability.ActivationMethod.Automatically,
            influenceMethod = Ability.InfluenceMethod.Active,
            applyingOrder = Ability.ApplyingOrder.Normal,
            myDelegate = AbilityDelegates.GetByID(id),
            description = GetInnkeeperHeroDescription()
        };
        Card.Params cardParams = new Card.Params(id,
                                                  Card.Race.Humans,
                                                  "Innkeeper",
                                                  Card.Affiliation.Hero,
                                                  Card.Rarity.Hero,
                                                  1,
                                                  abilityParams);

        Card.CardsParamsCollection[cardParams.id] = cardParams;
    }

    /// <summary>
    /// Only the mode flag is reset. HeroesIDs, OnBoardingQuests and the cached references keep
    /// their values.
    /// </summary>
    public static void ResetStaticVariables()
    {
        InTutorialMode = false;
    }



    public static List<int> GetCardsForHand(bool bPlayer_)
    {
        if (bPlayer_)
        {
            // Player hand IDs match the forced cards of round 1: 21 on turn 1, 92 on turn 3 and
            // 124 on turn 5. The opponent's 104, 98 and 122 are what GetCardToPlayForAIHandler asks
            // for in round 1 turns 2 and 4 and round 2 turn 3.
            return new List<int> { 92, 21, 124 };
        }
        else
        {
            return new List<int> { 104, 122, 98 };
        }
    }

    /// <summary>
    /// The fixed cards placed straight onto the battlefield at setup, one for the user and two for
    /// the opponent. CreateCardsAndPlaceThemOnTheBattlefield places them.
    /// </summary>
    public static List<int> GetCardsToPlaceOnTheBattlefield(bool bPlayer_)
    {
        if (bPlayer_)
        {
            List<int> playerCardIDs = new List<int>() { 14 };
            return playerCardIDs;
        }
        else
        {
            List<int> opponentCardIDs = new List<int>() { 101, 96 };
            return opponentCardIDs;
        }
    }

    /// <summary>
    /// Builds a fresh deck with a new GUID as its ID on every call. bool formats as True or False,
    /// so the names come out as stageTrueTutorialPlayer for the user and stageFalseTutorialAI for
    /// the AI. The hero comes from HeroesIDs and the cards from GetCardsForHand.
    /// </summary>
    public static Deck CreateAndGetDeck(bool bPlayer_)
    {
        Deck deck = new Deck();
        deck.ID = Guid.NewGuid().ToString();
        deck.Name = "stage" + bPlayer_ + "Tutorial" + (!bPlayer_ ? "AI" : "Player");
        deck.HeroID = !bPlayer_ ? HeroesIDs[1] : HeroesIDs[0];

        deck.CardsIDs = GetCardsForHand(bPlayer_);

        return deck;
    }

    /// <summary>
    /// Mobile uses the hand's own enlarge mode. Other platforms tween the hand's transform through
    /// EnlargeUserHandForPC.
    /// </summary>
    static void EnlargeUserHand(bool bEnlarge_)
    {

        if (RWUtils.IsMobile)
        {
            UserObject.Owner.Player1.GetHandMB().EnlargeHandForMobile(bEnlarge_);
        }
        else
        {
            EnlargeUserHandForPC(bEnlarge_);
        }
    }

    /// <summary>
    /// Hand's local y saved at enlarge time and restored on shrink. It is static and never reset,
    /// so a shrink with no earlier enlarge moves the hand to y 0.
    /// </summary>
    static float _originalUserHandHeight;
    /// <summary>
    /// Over 0.2 s, enlarging scales the hand to 2.3 and raises it 100 units, and shrinking returns
    /// it to scale 1 at the saved height. Because the target is Vector3.up times a height, local x
    /// and z are tweened to 0 both ways.
    /// </summary>
    static void EnlargeUserHandForPC(bool bEnlarge_)
    {
        Transform t = UserObject.Owner.Player1.GetHandMB().transform;

        if (RWUtils.IsNull(t, "1004"))
        {
            return;
        }

        if (bEnlarge_)
        {
            _originalUserHandHeight = t.localPosition.y;
        }

        float transitionDuration = 0.2f;

        Vector3 desiredScale = Vector3.one * (!bEnlarge_ ? 1.0f : 2.3f);
        Vector3 desiredPosition = Vector3.up * (!bEnlarge_ ? _originalUserHandHeight : _originalUserHandHeight + 100.0f);

        t.TweenScaleTo(desiredScale, transitionDuration);
        t.TweenPositionTo(desiredPosition, transitionDuration);
    }

    /// <summary>
    /// Re-read on every access with no caching, so round and turn always come from the current real
    /// game instance.
    /// </summary>
    static GameManager GManager { get { return GameManager.GetRealGameInstance(); } }
    static int CurrentTurn { get { return GManager.CurrentTurn; } }
    static int CurrentRound { get { return GManager.CurrentRound; } }
}
