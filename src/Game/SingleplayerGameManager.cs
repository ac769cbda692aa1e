/*
 * Sets up offline and debug matches and exposes inspector debug toggles to the rest of the game
 * through static properties. Awake publishes the component as `instance`, and most static getters
 * read its fields only when GameManager's debugging or single-player flags allow it. In offline
 * mode, Start either builds both decks and schedules game initiation, or first runs a debug boot
 * coroutine that instantiates manager prefabs, loads local bundles, logs in and fetches the card
 * collection. OnGotAIMatch assigns sides from server match data and can load the game scene. Lane
 * and graveyard fillers register callbacks on OnGameBeginAction, so their cards are created only
 * once the game begins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CollectionsListingFunctions;
using Ixvenex;
using WizardDuel;
using Cube;
using System;
using Utilities;
using Utilities.Card;
using Utilities.Thread;
using Utilities.UI;
using Utilities.UI.List;
using Utilities.UI.VK;
using Utilities.RelativeGridAlgorithm;
using GameSparks.Api.Responses;
using SingleplayerModeForMultiplayerCode;
using Utilities.Game.Cards;

namespace Game
{
    /// <summary>
    /// A monobehaviour for debugging.
    /// </summary>
    public class SingleplayerGameManager : MonoBehaviour, IRWUpdate
    {
        #region Instance
        // Static Variables
        public static SingleplayerGameManager instance;

        // Private Variables
        [SerializeField] string _customDeckId = string.Empty;
        /// <summary>
        /// Deck id looked up by GetDeckForDebugging when the AI's deck type is Custom;
        /// _customDeckId is the player-side counterpart.
        /// </summary>
        [SerializeField] string _customDeckIdAI = string.Empty;
        /// <summary>
        /// GetDeckForDebugging picks _deckType when building the player's deck (bPlayer_ true) and
        /// _aIDeckType when building the AI's.
        /// </summary>
        [SerializeField] DeckType _deckType;
        [SerializeField] DeckType _aIDeckType;
        /// <summary>
        /// Limits read by the unit loop and the spell loop of CreateAndGetRandomDeck;
        /// CreateAndGetDeckFilledWithOneID and CreateAndGetDeckWithNoAbilities use their own fixed
        /// count of 20 instead.
        /// </summary>
        [SerializeField] int _unitsAmountInDeck = 20;
        [SerializeField] int _spellsAmountInDeck = 6;
        /// <summary>
        /// Prefabs instantiated by StartDebuggingCoroutine, each guarded by its static instance
        /// field so a repeated run does not create a second copy.
        /// </summary>
        [SerializeField] GameObject _rwManagers;
        [SerializeField] GameObject _rwDontDestroyOnLoad;
        [SerializeField] GameObject _multiplayerMusic;
        /// <summary>
        /// Exposed through ForceAIPlayId; the default DONT_FORCE_PLAY_ID (-1) marks that no play is
        /// forced.
        /// </summary>
        [SerializeField] int _forceAIPlayId = DONT_FORCE_PLAY_ID;
        /// <summary>
        /// Returned by GetCardsToStartWithInHand only in debugging mode and outside a single-player
        /// tutorial.
        /// </summary>
        [SerializeField] int _cardToStartWithInHand = 10;
        /// <summary>
        /// Returned by GetLastMatchType in place of the profile's stored value, only when debugging
        /// in single-player mode with an instance present.
        /// </summary>
        [SerializeField] Constants.MatchType setLastMatchType = Constants.MatchType.None;

        /// <summary>
        /// Static, so the references outlive this component; StartDebuggingCoroutine instantiates a
        /// prefab only while its field is still null.
        /// </summary>
        static GameObject _rwManagersInstance;
        static GameObject _rwDontDestroyOnLoadInstance;
        static GameObject _multiplayerMusicInstance;


        /// <summary>
        /// Deck id used both for DeckType.Normal and for the default branch of GetDeckForDebugging.
        /// </summary>
        string _normalDeck = "156a8668-7e5c-4104-b412-150f6acd2ea9";

        /// <summary>
        /// These mode toggles are read only through BAgainstAI, BAIvsAI and BHotSeat, each of which
        /// also requires GameManager.BDebuggingMode.
        /// </summary>
        [SerializeField]
        bool _bAgainstAI;
        [SerializeField]
        bool _b_AI_vs_AI;
        [SerializeField]
        bool _bHotSeat;
        /// <summary>
        /// Sentinel stored in _forceAIPlayId by default.
        /// </summary>
        public const int DONT_FORCE_PLAY_ID = -1;
        /// <summary>
        /// Card id copied into every slot of the deck built for DeckType.FilledWithOneID.
        /// </summary>
        [SerializeField]
        int _IDToFillDeckWith;
        /// <summary>
        /// When _forcedHeroID equals this sentinel, random decks take a hero from the shuffled pool
        /// and the no-ability deck uses hero id 1.
        /// </summary>
        public const int DONT_FORCE_HERO_ID = -1;
        [SerializeField]
        int _forcedHeroID = DONT_FORCE_HERO_ID;
        /// <summary>
        /// Read through BShowOpponentCards, which also requires debugging mode and an instance.
        /// </summary>
        [SerializeField]
        bool _bShowOpponentCards;
        /// <summary>
        /// Read through BDontShowNotifications; Awake clears it when BFastGame is set, and the
        /// static setter can change it at runtime.
        /// </summary>
        [SerializeField]
        bool _bDontShowNotifications;
        /// <summary>
        /// Read through BSkipCarousel outside single-player mode; Awake clears it in fast-game
        /// mode.
        /// </summary>
        [SerializeField]
        bool _bSkipCarousel;
        /// <summary>
        /// When set in debugging mode, StartDebuggingCoroutine registers FillGraveyards.
        /// </summary>
        [SerializeField]
        bool _bFillGraveyardsWithCards;
        /// <summary>
        /// Per-lane card counts; any positive value makes FillLanesWithCardsForDebuggingIfNeeded
        /// register a FillLaneWithCards callback for that player and affiliation, and zero or
        /// negative skips the lane.
        /// </summary>
        [SerializeField]
        int _myStrengthLaneFillAmount;
        [SerializeField]
        int _myAgilityLaneFillAmount;
        [SerializeField]
        int _myIntellegenceLaneFillAmount;
        [SerializeField]
        int _opponentStrengthLaneFillAmount;
        [SerializeField]
        int _opponentAgilityLaneFillAmount;
        [SerializeField]
        int _opponentIntellegenceLaneFillAmount;
        /// <summary>
        /// Power-points filter for FillLaneWithCards; left at -1 the filter is skipped.
        /// </summary>
        [SerializeField]
        int _forcePowerPointsAmountForFillingCards = DONT_FORCE_POWER_POINTS_AMOUNT_FOR_FILLING_CARDS;
        /// <summary>
        /// Sentinel that turns off the power-points filter.
        /// </summary>
        private const int DONT_FORCE_POWER_POINTS_AMOUNT_FOR_FILLING_CARDS = -1;
        /// <summary>
        /// Filters for FillLaneWithCards; the Neutral race and the None rarity, influence and
        /// activation values each turn their filter off.
        /// </summary>
        [SerializeField]
        Card.Race _forcedRaceForFilingCards;
        [SerializeField]
        Card.Rarity _forcedRarityForFillingCards;
        [SerializeField]
        Ability.InfluenceMethod _forcedInfluenceMethodForFilingCards;
        [SerializeField]
        Ability.ActivationMethod _forcedActivationMethodForFilingCards;
        /// <summary>
        /// When set, FillLaneWithCards only accepts params whose ability delegate is
        /// Ability.NoAbilityDelegate.
        /// </summary>
        [SerializeField]
        bool _bForceNoAbilityForFilingCards;
        /// <summary>
        /// Read through BPreventAiFromPassing, which ignores it in single-player mode.
        /// </summary>
        [SerializeField]
        bool _bPreventAiFromPassing;
        /// <summary>
        /// One-shot flag: the BForceAIPassOnlyNextTurn getter clears it on its first read.
        /// </summary>
        [SerializeField]
        bool _bForceAIPassOnlyNextTurn;
        /// <summary>
        /// Read through BNoTimeLimit, which also needs debugging mode.
        /// </summary>
        [SerializeField]
        bool _bNoTimeLimit;
        /// <summary>
        /// Read through BDontShowSimulationSotry.
        /// </summary>
        [SerializeField]
        bool _bDontShowSimulationStory;

        /// <summary>
        /// Inspector-editable set of match, league, rank, wards, leaderboard, xp and level values
        /// before and after a match; [Serializable] lets Unity show it and store it with the
        /// component.
        /// </summary>
        [Serializable]
        public class DebugRankXpLeagueChange
        {
            public bool setDebugMatchResults;
            public Constants.MatchType matchType;
            public int matchResult;
            public Constants.LeagueNames myLeague;
            public int rank;
            public int rankBeforeMatch;
            public int wards;
            public int wardsBeforeMatch;
            public int leaderboardRankBeforeMatch;
            public int leaderboardRankAfterMatch;
            public int xp_;
            public int xpBeforeMatch;
            public int xpToLastLevel;
            public int xpToLastLevelBeforeMatch;
            public int xpToNextLevel;
            public int xpToNextLevelBeforeMatch;
            public int level;
            public int levelBeforeMatch;
        }

        /// <summary>
        /// Filled in the inspector through the serializable DebugRankXpLeagueChange type.
        /// </summary>
        public DebugRankXpLeagueChange debugRankXpLeagueChange;

        /// <summary>
        /// Each value selects one branch of GetDeckForDebugging: Random* values map to a race and
        /// optional rarity, and *NoBasics values map to Basic with bOnlyRace_ false, so Basic cards
        /// are the ones excluded.
        /// </summary>
        enum DeckType
        {
            Normal,
            NoAbilities,
            Custom,
            RandomHumans,
            RandomNature,
            RandomMonsters,
            RandomHumansBasic,
            RandomNatureBasic,
            RandomMonstersBasic,
            RandomHumansRare,
            RandomNatureRare,
            RandomMonstersRare,
            RandomHumansUnique,
            RandomNatureUnique,
            RandomMonstersUnique,
            RandomHumansMythical,
            RandomNatureMythical,
            RandomMonstersMythical,
            RandomHumansNoBasics,
            RandomNatureNoBasics,
            RandomMonstersNoBasics,
            FilledWithOneID
        }
        #endregion

        #region Init.
        /// <summary>
        /// Publishes this component as instance so the static properties can read its inspector
        /// fields.
        /// </summary>
        void Awake()
        {
            instance = this;

            // In fast-game mode both toggles are cleared, so BSkipCarousel and
            // BDontShowNotifications return false outside single-player mode.
            if (BFastGame)
            {
                _bSkipCarousel = false;
                _bDontShowNotifications = false;
            }

            // Joins the custom update loop only in debug builds; OnDestroy removes it again.
            if (RWDebug.IsDebug)
            {
                RWUpateFuncitons.RWStartUpdating(this);
            }
        }

        /// <summary>
        /// Set from outside this class: the first makes BAIvsAI return true before any other check,
        /// and the second makes BDontShowSimulationSotry return true.
        /// </summary>
        public static bool BForceAIvsAIForMultipleDebuggingGame;
        public static bool BNetworkAutomaticDebuggingMode;

        public static void OnGotAIMatch(Ixvenex.Match match, bool startMatchAfter = false)
        {
            ZalteNiaSparksManager.instance.startAIMatchSucceededAction = null;

            GameManager.serverMatchData = match;
            if (GameManager.serverMatchData.Player1.PlayerId == ZalteNiaSparksManager.MyPlayerId)
            {
                RWNetworkManager.SetMyPlayer(UserObject.Owner.Player1);
                GameManager.Opponent = GameManager.serverMatchData.Player2;
            }
            else
            {
                RWNetworkManager.SetMyPlayer(UserObject.Owner.Player2);
                GameManager.Opponent = GameManager.serverMatchData.Player1;
            }

            // The scene load is optional so callers can store the match without starting it yet.
            if (startMatchAfter)
            {
                startMatch();
            }
        }

        /// <summary>
        /// Runs its body only once the version check invokes the callback: it flags single-player
        /// mode, fades game music in and menu music out, then loads the game scene behind the
        /// progress bar.
        /// </summary>
        static void startMatch()
        {
            ZalteNiaSparksCallbacksManager.CheckIfLatestVersion(() =>
            {
                GameManager.BSinglePlayerMode = true;
                GameMusic.Fade(true);
                SingleplayerMenuMusic.Fade(false);
                RWUtils.LoadSceneWhileInProgressBar(Constants.GetGameSceneName());
            });
        }

        /// <summary>
        /// True only when an instance exists, the toggle is set and debugging mode is on.
        /// </summary>
        public static bool BNoTimeLimit
        {
            get
            {
                return instance
                    && instance._bNoTimeLimit
                    && GameManager.BDebuggingMode;
            }
        }

        /// <summary>
        /// True in network automatic debugging mode even without an instance; otherwise it needs an
        /// instance with the toggle set.
        /// </summary>
        public static bool BDontShowSimulationSotry { get { return BNetworkAutomaticDebuggingMode || (instance && instance._bDontShowSimulationStory); } }

        /// <summary>
        /// The checks run in order: a single-player tutorial returns the size of that player's
        /// tutorial hand, debugging mode returns the inspector value, and anything else returns 10.
        /// </summary>
        public static int GetCardsToStartWithInHand(bool bForPlayer1_)
        {
            if (TutorialManager.InTutorialMode
                && GameManager.BSinglePlayerMode)
            {
                return TutorialManager.GetCardsForHand(bForPlayer1_).Count;
            }

            if (GameManager.BDebuggingMode)
            {
                return instance._cardToStartWithInHand;
            }

            return 10;
        }

        /// <summary>
        /// Reading this consumes the flag: the first read after it is set clears it and returns
        /// whether debugging or forced-debugger mode is on, and every later read returns false
        /// until the flag is set again.
        /// </summary>
        public static bool BForceAIPassOnlyNextTurn
        {
            get
            {
                if (instance)
                {
                    if (instance._bForceAIPassOnlyNextTurn)
                    {
                        instance._bForceAIPassOnlyNextTurn = false;
                        return GameManager.BDebuggingMode
                            || GameManager.BForceDebuggerInRealGame;
                    }
                    return false;
                }
                return false;
            }
        }
        public static int ForceAIPlayId { get { return instance._forceAIPlayId; } }
        /// <summary>
        /// Getter needs an instance, the toggle and either debugging or forced-debugger mode; the
        /// setter does nothing when there is no instance.
        /// </summary>
        public static bool BDontShowNotifications
        {
            get
            {
                return instance
                    && instance._bDontShowNotifications
                    && (GameManager.BDebuggingMode
                        || GameManager.BForceDebuggerInRealGame);
            }
            set
            {
                if (instance)
                {
                    instance._bDontShowNotifications = value;
                }
            }
        }
        /// <summary>
        /// In single-player mode the inspector toggle is ignored, and the carousel is skipped only
        /// during the tutorial.
        /// </summary>
        public static bool BSkipCarousel
        {
            get
            {
                if (GameManager.BSinglePlayerMode)
                {
                    return TutorialManager.InTutorialMode;
                }
                return (GameManager.BDebuggingMode || GameManager.BForceDebuggerInRealGame)
                    && instance._bSkipCarousel;
            }
        }
        /// <summary>
        /// Plain static flags not backed by inspector fields; Awake reads BFastGame.
        /// </summary>
        public static bool BGoStrightToDeckBuilder { get; set; }
        public static bool BFastGame { get; set; }
        public static string FastGameUserName { get; set; }
        /// <summary>
        /// Always false in single-player mode; otherwise the toggle counts only in debugging mode.
        /// </summary>
        public static bool BPreventAiFromPassing
        {
            get
            {
                if (GameManager.BSinglePlayerMode)
                {
                    return false;
                }

                return GameManager.BDebuggingMode && instance._bPreventAiFromPassing;
            }
        }
        /// <summary>
        /// Hot seat needs an instance, debugging mode and the inspector toggle.
        /// </summary>
        public static bool BHotSeat
        {
            get
            {
                return instance && GameManager.BDebuggingMode && instance._bHotSeat;
            }
        }
        /// <summary>
        /// Check order matters: the forced multi-game flag wins, then single-player mode always
        /// returns false, and only then is the inspector toggle read, gated on debugging mode.
        /// </summary>
        public static bool BAIvsAI
        {
            get
            {
                if (BForceAIvsAIForMultipleDebuggingGame)
                {
                    return true;
                }

                if (GameManager.BSinglePlayerMode)
                {
                    return false;
                }

                if (instance)
                {
                    return instance._b_AI_vs_AI && GameManager.BDebuggingMode;
                }
                return false;
            }
        }
        /// <summary>
        /// Single-player mode always plays against the AI; otherwise the inspector toggle counts
        /// only in debugging mode.
        /// </summary>
        public static bool BAgainstAI
        {
            get
            {
                if (GameManager.BSinglePlayerMode)
                {
                    return true;
                }

                if (instance)
                {
                    return instance._bAgainstAI && GameManager.BDebuggingMode;
                }
                return false;
            }
        }

        /// <summary>
        /// The inspector override applies only in debugging single-player mode; otherwise the
        /// profile's stored last match type is returned.
        /// </summary>
        public static Constants.MatchType GetLastMatchType
        {
            get
            {
                if (GameManager.BDebuggingMode
                    && GameManager.BSinglePlayerMode
                    && instance)
                {
                    return instance.setLastMatchType;
                }
                return UserProfile.CurrentData.MyPlayerParams.LastMatchType;
            }
        }

        /// <summary>
        /// Requires debugging mode, an instance and the toggle, in that order.
        /// </summary>
        public static bool BShowOpponentCards
        {
            get
            {
                return GameManager.BDebuggingMode
                   && instance
                   && instance._bShowOpponentCards;
            }
        }
        /// <summary>
        /// Only acts in offline mode. It creates an empty opponent first because InitiateDeckForAI
        /// writes GameManager.Opponent.Deck. The debugging path is asynchronous, while the other
        /// path builds decks at once; the local player is set to Player1 in both cases.
        /// </summary>
        void Start()
        {
            if (GameManager.BOfflineMode)
            {
                GameManager.Opponent = new GamePlayer();
                if (GameManager.BDebuggingMode)
                {
                    StartCoroutine(StartDebuggingCoroutine());
                }
                else
                {
                    InitiateOffLineGame();
                }
                RWNetworkManager.SetMyPlayer(UserObject.Owner.Player1);
            }
        }

        /// <summary>
        /// Deferred until the game begins. For every unit params entry it creates one card per
        /// player and places it directly in that player's graveyard without smoothing. For example,
        /// 40 unit entries and two players produce 80 graveyard cards.
        /// </summary>
        void FillGraveyards()
        {
            GameManager.GetInterfaceInstance().OnGameBeginAction += () =>
            {
                foreach (Card.Params currentParams in Card.CardsParamsCollection.Values)
                {
                    if (currentParams.IsUnit)
                    {
                        foreach (var player_ in RWUtils.GetPlayers())
                        {
                            var gameCard_ = GameCard.Create(currentParams.id, player_);
                            GameCardFunctions.SetDropZone(gameCard_, new GameCard.SetDropZoneParams
                            {
                                bSmoothDestinationGrid = false,
                                dropZoneID = OwnerTools.GetGraveyard(player_).ID
                            });
                            ((GameCard)gameCard_).FitCardToLocation();
                        }
                    }
                }
            };
        }

        IEnumerator StartDebuggingCoroutine()
        {
            // Debug runs load bundles locally, so the bundle manager is told not to use asset
            // bundles.
            RWAssetBundlesManager.BDontUseAssetBundles = true;

            // The string passed to IsValid is only a label for identifying which prefab check ran.
            if (RWUtils.IsValid(_rwDontDestroyOnLoad, "1 _rwDontDestroyOnLoad"))
            {
                if(_rwDontDestroyOnLoadInstance == null)
                {
                    _rwDontDestroyOnLoadInstance = Instantiate(_rwDontDestroyOnLoad);
                }
            }

            if (RWUtils.IsValid(_rwManagers, "2 _rwManagers"))
            {
                if(_rwManagersInstance == null)
                {
                    _rwManagersInstance = Instantiate(_rwManagers);
                }
            }

            if (RWUtils.IsValid(_multiplayerMusic, "3 _multiplayerMusic"))
            {
                if(_multiplayerMusicInstance == null)
                {
                    _multiplayerMusicInstance = Instantiate(_multiplayerMusic);
                }
            }

            // Local bundles are loaded and the storage UI is created only on the first run, while
            // the bundle manager is not yet initiated.
            if (RWAssetBundlesManager.IsInitiated == false)
            {
                RWAssetBundlesManager.SetDebugLocal();

                yield return StartCoroutine(RWAssetBundlesManager.Debugging_LoadLocalBundles());

                StorageManager.CreateProgressBar();
                StorageManager.CreateSettingsMenu();
                StorageManager.CreateLoadingCircle();
                StorageManager.CreateGeneric("Social", true);
            }
            
            // Only registers callbacks here; the cards themselves are created on game begin.
            FillLanesWithCardsForDebuggingIfNeeded();

            if (_bFillGraveyardsWithCards
             && GameManager.BDebuggingMode)
            {
                FillGraveyards();
            }            
            // Handler objects are created in code on each run of the coroutine.
            GameObject networkHandlerObject_ = new GameObject();
            networkHandlerObject_.AddComponent<NetworkHandler>();
            networkHandlerObject_.name = "NetworkHander";

            GameObject windowFocusHandler_ = new GameObject();
            windowFocusHandler_.AddComponent<WindowFocusHandler>();
            windowFocusHandler_.name = "WindowFocusHandler";

            // Each loop yields one frame per check, so login waits for GameSparks, and the next
            // step waits for profile data and at least one deck.
            while (GameSparks.Core.GS.Available == false)
            {
                yield return null;
            }

            // Logs in with a fixed debug account through the regular login path.
            UserProfile.Login(UserProfile.LoginType.Regular, "debugtester", "YOUR_PASSWORD");
            while (UserProfile.CurrentData == null)
            {
                yield return null;
            }
            while (UserProfile.CurrentData.Decks.Count == 0)
            {
                yield return null;
            }
            // The callback is registered before the collection is requested, so a fast response is
            // not missed; it then waits until asset bundles are initiated before starting the game
            // and creating the innkeeper hero.
            Card.AddOnCardsFetchedFromServer(() =>
            {
                RWUtils.ExecuteWhenConditionMet(this, () =>
                {
                    InitiateOffLineGame();
                    TutorialManager.CreateInnkeeperHero();
                }, () => RWAssetBundlesManager.IsInitiated);
            });
            Card.GetCardsCollectionFromServer();

        }

        #region Update
        /// <summary>
        /// Pairs with the registration made in Awake.
        /// </summary>
        void OnDestroy()
        {
            RWUpateFuncitons.RWStopUpdating(this);
        }

        /// <summary>
        /// Required by IRWUpdate; the custom update loop is expected to manage it.
        /// </summary>
        public bool IsUpdating { get; set; }

        /// <summary>
        /// While O and L are both held, logs the object under the mouse cursor on every update.
        /// </summary>
        public void RWUpdate()
        {
            if (Input.GetKey(KeyCode.O)
             && Input.GetKey(KeyCode.L))
            {
                Debug.LogWarning(RWUtils.GetGameObjectUnderMouseCursor());
            }
        }
        #endregion Update

        #endregion Init.

        #region Init: Debug
        /// <summary>
        /// Builds the AI deck and then the player's; in debugging mode either call can create
        /// serverMatchData. It rotates Player2's hand grid and schedules GManagerMB.InitiateGame
        /// 0.1 s later, so the decks are assigned before the game initiates.
        /// </summary>
        void InitiateOffLineGame()
        {
            InitiateDeckForAI();
            InitiateDeckForPlayer();

            var opponentHand_ = OwnerTools.GetHandMB(UserObject.Owner.Player2);
            if (RWUtils.IsValid(opponentHand_, "1"))
            {
                opponentHand_.HandGrid.Rotate();
            }

            if (RWUtils.IsValid(RWUtils.GManagerMB, "2"))
            {
                RWUtils.SetTimer(this, RWUtils.GManagerMB.InitiateGame, 0.1f);
            }
        }
        #region Fill Lane With Cards
        /// <summary>
        /// Registers a closure that runs on game begin and takes the first params entry passing
        /// every enabled filter plus the given affiliation; the filters combine with AND. For
        /// example, forcing 3 power points and Rare rarity accepts only Rare cards with 3 power
        /// points in that affiliation. It then finds the player's IsMB card and creates amount_
        /// copies through it.
        /// </summary>
        void FillLaneWithCards(UserObject.Owner player_, Card.Affiliation affiliation_, int amount_)
        {
            IGameManager manager_ = RWUtils.GManager;
            manager_.OnGameBeginAction += () =>
            {
                Card.Params myParams_ = RWUtils.Find(Card.CardsParamsCollection, (Card.Params dParams_) =>
                {
                    bool bGetCard = true;

                    if (_forcePowerPointsAmountForFillingCards != DONT_FORCE_POWER_POINTS_AMOUNT_FOR_FILLING_CARDS)
                    {
                        bGetCard = dParams_.powerPoints == _forcePowerPointsAmountForFillingCards;
                    }

                    if (_forcedRaceForFilingCards != Card.Race.Neutral
                        && bGetCard)
                    {
                        bGetCard = dParams_.race == _forcedRaceForFilingCards;
                    }

                    if (_forcedRarityForFillingCards != Card.Rarity.None)
                    {
                        bGetCard = bGetCard && dParams_.rarity == _forcedRarityForFillingCards;
                    }

                    if (_forcedInfluenceMethodForFilingCards != Ability.InfluenceMethod.None)
                    {
                        bGetCard = bGetCard && dParams_.abilityParams.influenceMethod == _forcedInfluenceMethodForFilingCards;
                    }

                    if (_forcedActivationMethodForFilingCards != Ability.ActivationMethod.None)
                    {
                        bGetCard = bGetCard && dParams_.abilityParams.activationMethod == _forcedActivationMethodForFilingCards;
                    }

                    if (_bForceNoAbilityForFilingCards)
                    {
                        bGetCard = bGetCard && dParams_.abilityParams.myDelegate == Ability.NoAbilityDelegate;
                    }

                    return dParams_.affiliation == affiliation_ && bGetCard;
                });
                // With no matching params it logs an error and creates nothing for this lane.
                if (myParams_ == null)
                {
                    Debug.LogError("No match found!");
                    return;
                }

                int id_ = myParams_.id;
                // The IsMB card for the player is passed to CreateCard as the source of the new
                // cards.
                IGameCard MBInstance_ = RWUtils.Find(GameManager.GetRealGameInstance().AllCardsInGame,
                                                     (IGameCard dCard_) =>
                                                     dCard_.Player == player_ && dCard_.IsMB());
                for (int i = 0; i < amount_; i++)
                {
                    Ability.Delegates.CreateCard(MBInstance_, id_);
                }

                // Power points and the display are recalculated once, after all copies have been
                // created.
                GameManagerFunctions.RecalculateCardsPowerPoints(GameManager.GetInterfaceInstance());
                GameManager.GetRealGameInstance().RefreshTotalPowerPointsDisplay(true);
            };
        }
        #endregion Fill Lane With Cards

        #region Init: DECK
        /// <summary>
        /// In debugging mode the debug deck is stored on Player1 and becomes Deck.Current; in the
        /// tutorial the tutorial deck is assigned the other way round. In any other mode nothing
        /// changes.
        /// </summary>
        void InitiateDeckForPlayer()
        {
            if (GameManager.BDebuggingMode)
            {
                if (GameManager.serverMatchData == null)
                {
                    GameManager.serverMatchData = new Ixvenex.Match();
                }
                GameManager.serverMatchData.Player1.Deck = GetDeckForDebugging(true);
                Deck.Current = GameManager.serverMatchData.Player1.Deck;
            }
            else if (TutorialManager.InTutorialMode)
            {
                Deck.Current = TutorialManager.CreateAndGetDeck(forPlayer1_: true);
                GameManager.serverMatchData.Player1.Deck = Deck.Current;
            }
        }

        /// <summary>
        /// Picks the AI deck source in order: debugging, then tutorial, then campaign; any other
        /// mode leaves the opponent deck unchanged.
        /// </summary>
        void InitiateDeckForAI()
        {
            if (GameManager.BDebuggingMode)
            {
                if (GameManager.serverMatchData == null)
                {
                    GameManager.serverMatchData = new Ixvenex.Match();
                }
                GameManager.Opponent.Deck = GetDeckForDebugging(false);
                GameManager.serverMatchData.Player2.Deck = GameManager.Opponent.Deck;
            }
            else if (TutorialManager.InTutorialMode)
            {
                GameManager.Opponent.Deck = TutorialManager.CreateAndGetDeck(forPlayer1_: false);
                GameManager.serverMatchData.Player2.Deck = GameManager.Opponent.Deck;
            }
            else if (Singleplayer.CampaignManager.InCampaign)
            {
                GameManager.Opponent.Deck = Singleplayer.CampaignManager.CreateAndGetDeckIDForAI();
                GameManager.serverMatchData.Player2.Deck = GameManager.Opponent.Deck;
            }
        }

        /// <summary>
        /// Six independent checks, one per player and lane, so any combination of lanes can be
        /// filled.
        /// </summary>
        private void FillLanesWithCardsForDebuggingIfNeeded()
        {
            if (_myStrengthLaneFillAmount > 0)
            {
                FillLaneWithCards(UserObject.Owner.Player1, Card.Affiliation.Strength, _myStrengthLaneFillAmount);
            }

            if (_myAgilityLaneFillAmount > 0)
            {
                FillLaneWithCards(UserObject.Owner.Player1, Card.Affiliation.Agility, _myAgilityLaneFillAmount);
            }

            if (_myIntellegenceLaneFillAmount > 0)
            {
                FillLaneWithCards(UserObject.Owner.Player1, Card.Affiliation.Intelligence, _myIntellegenceLaneFillAmount);
            }

            if (_opponentStrengthLaneFillAmount > 0)
            {
                FillLaneWithCards(UserObject.Owner.Player2, Card.Affiliation.Strength, _opponentStrengthLaneFillAmount);
            }

            if (_opponentAgilityLaneFillAmount > 0)
            {
                FillLaneWithCards(UserObject.Owner.Player2, Card.Affiliation.Agility, _opponentAgilityLaneFillAmount);
            }

            if (_opponentIntellegenceLaneFillAmount > 0)
            {
                FillLaneWithCards(UserObject.Owner.Player2, Card.Affiliation.Intelligence, _opponentIntellegenceLaneFillAmount);
            }
        }

        /// <summary>
        /// The same switch serves both sides; bPlayer_ picks which inspector deck type and custom
        /// id apply.
        /// </summary>
        Deck GetDeckForDebugging(bool bPlayer_)
        {
            DeckType deckType_ = bPlayer_ ? _deckType : _aIDeckType;
            switch (deckType_)
            {
                case DeckType.Custom:
                    if (bPlayer_)
                    {
                        return Deck.GetDeckById(_customDeckId);
                    }
                    else
                    {
                        return Deck.GetDeckById(_customDeckIdAI);
                    }
                // NoAbilities builds its deck from card params without abilities, as
                // CreateAndGetDeckWithNoAbilities does.
                case DeckType.NoAbilities:
                    return CreateAndGetDeckWithNoAbilities();
                case DeckType.Normal:
                    return Deck.GetDeckById(_normalDeck);
                case DeckType.RandomHumans:
                    return CreateAndGetRandomDeck(Card.Race.Humans);
                case DeckType.RandomNature:
                    return CreateAndGetRandomDeck(Card.Race.Nature);
                case DeckType.RandomMonsters:
                    return CreateAndGetRandomDeck(Card.Race.Monsters);
                case DeckType.RandomHumansBasic:
                    return CreateAndGetRandomDeck(Card.Race.Humans, Card.Rarity.Basic);
                case DeckType.RandomNatureBasic:
                    return CreateAndGetRandomDeck(Card.Race.Nature, Card.Rarity.Basic);
                case DeckType.RandomMonstersBasic:
                    return CreateAndGetRandomDeck(Card.Race.Monsters, Card.Rarity.Basic);
                case DeckType.RandomHumansRare:
                    return CreateAndGetRandomDeck(Card.Race.Humans, Card.Rarity.Rare);
                case DeckType.RandomNatureRare:
                    return CreateAndGetRandomDeck(Card.Race.Nature, Card.Rarity.Rare);
                case DeckType.RandomMonstersRare:
                    return CreateAndGetRandomDeck(Card.Race.Monsters, Card.Rarity.Rare);
                case DeckType.RandomHumansUnique:
                    return CreateAndGetRandomDeck(Card.Race.Humans, Card.Rarity.Unique);
                case DeckType.RandomNatureUnique:
                    return CreateAndGetRandomDeck(Card.Race.Nature, Card.Rarity.Unique);
                case DeckType.RandomMonstersUnique:
                    return CreateAndGetRandomDeck(Card.Race.Monsters, Card.Rarity.Unique);
                case DeckType.RandomHumansMythical:
                    return CreateAndGetRandomDeck(Card.Race.Humans, Card.Rarity.Mythical);
                case DeckType.RandomNatureMythical:
                    return CreateAndGetRandomDeck(Card.Race.Nature, Card.Rarity.Mythical);
                case DeckType.RandomMonstersMythical:
                    return CreateAndGetRandomDeck(Card.Race.Monsters, Card.Rarity.Mythical);
                // Passing Basic with bOnlyRace_ false makes the rarity predicate keep every rarity
                // except Basic.
                case DeckType.RandomHumansNoBasics:
                    return CreateAndGetRandomDeck(Card.Race.Humans, Card.Rarity.Basic, false);
                case DeckType.RandomNatureNoBasics:
                    return CreateAndGetRandomDeck(Card.Race.Nature, Card.Rarity.Basic, false);
                case DeckType.RandomMonstersNoBasics:
                    return CreateAndGetRandomDeck(Card.Race.Monsters, Card.Rarity.Basic, false);
                case DeckType.FilledWithOneID:
                    return CreateAndGetDeckFilledWithOneID(_IDToFillDeckWith, _forcedHeroID);
                // Any type without a case falls back to the normal deck id.
                default:
                    return Deck.GetDeckById(_normalDeck);
            }
        }

        /// <summary>
        /// Works on copies of the params. A missing unit id falls back to the params with id 8 and
        /// a missing hero id falls back to id 1, each after logging an error. The deck's name and
        /// race come from the unit's race.
        /// </summary>
        public Deck CreateAndGetDeckFilledWithOneID(int id_, int heroId_)
        {
            Deck deck_ = new Deck();
            deck_.ID = System.Guid.NewGuid().ToString();
            
            Card.Params unitCardParams_ = Card.Params.GetCopyByID(id_);
            Card.Params heroCardParams_ = Card.Params.GetCopyByID(heroId_);

            if (unitCardParams_ == null)
            {
                RWDebug.LogError("Unit ID: " + id_ + " dosn't exists!");
                unitCardParams_ = Card.Params.GetCopyByID(8);
            }

            if (heroCardParams_ == null)
            {
                RWDebug.LogError("Hero ID: " + heroId_ + " dosn't exists!");
                heroCardParams_ = Card.Params.GetCopyByID(1);
            }

            deck_.Name = unitCardParams_.race.ToString();
            deck_.HeroID = heroCardParams_.id;
            deck_.Race = unitCardParams_.race;
            
            // Fixed at 20 copies, independent of _unitsAmountInDeck.
            int amountOfCardsInDeck_ = 20;
            for (int i = 0; i < amountOfCardsInDeck_; i++)
            {
                deck_.CardsIDs.Add(unitCardParams_.id);
            }

            return deck_;
        }

        /// <summary>
        /// Collects every params entry whose ability delegate is NoAbilityDelegate; when there are
        /// none, it returns a deck holding only its new id.
        /// </summary>
        public Deck CreateAndGetDeckWithNoAbilities()
        {
            Deck deck_ = new Deck();
            deck_.ID = System.Guid.NewGuid().ToString();

            var cardParamsCollection_ = Card.CardsParamsCollection;
            var cardParamsCollectionWithNoAbilities_ = RWUtils.FindAll(cardParamsCollection_, (Card.Params dParams_) =>
            {
                return dParams_.abilityParams.myDelegate == Ability.NoAbilityDelegate;
            });

            if (cardParamsCollectionWithNoAbilities_.Count == 0)
            {
                return deck_;
            }

            // The name comes from the first match's race, but Race is always Humans.
            deck_.Name = cardParamsCollectionWithNoAbilities_[0].race.ToString();
            // A forced hero is used if set; otherwise hero id 1.
            deck_.HeroID = _forcedHeroID == DONT_FORCE_HERO_ID ? 1 : _forcedHeroID;

            deck_.Race = Card.Race.Humans;

            deck_.CardsIDs = new List<int>();
            int amountOfCardsInDeck_ = 20;
            // Takes the first matches in collection order, up to 20; for example, 12 matches give
            // a 12-card deck.
            for (int i = 0; i < amountOfCardsInDeck_; i++)
            {
                if (cardParamsCollectionWithNoAbilities_.Count <= i)
                {
                    break;
                }
                deck_.CardsIDs.Add(cardParamsCollectionWithNoAbilities_[i].id);
            }

            return deck_;
        }

        /// <summary>
        /// The pool is the given race plus Mercenaries, minus Constants.ExcludedIDs, shuffled so
        /// each call can give a different deck.
        /// </summary>
        public Deck CreateAndGetRandomDeck(Card.Race race_, Card.Rarity rarity_ = Card.Rarity.None, bool bOnlyRace_ = true)
        {
            Deck deck_ = new Deck();
            deck_.ID = System.Guid.NewGuid().ToString();

            deck_.Name = race_.ToString();

            List<Card.Params> cardParamsCollection_ = RWUtils.FindAll(Card.CardsParamsCollection, (Card.Params dParams_) =>
            {
                return (dParams_.race == race_
                     || dParams_.race == Card.Race.Mercenaries)
                        && Constants.ExcludedIDs.Contains(dParams_.id) == false;
            });
            RWUtils.Randomize(cardParamsCollection_);

            // Unless a hero is forced, the hero is the first Hero-affiliation entry below id 1000
            // in the shuffled pool.
            if (_forcedHeroID == DONT_FORCE_HERO_ID)
            {
                Card.Params heroParams_ = cardParamsCollection_.Find((Card.Params dParams_) => dParams_.affiliation == Card.Affiliation.Hero && dParams_.id < 1000);
                deck_.HeroID = heroParams_.id;
            }
            else
            {
                deck_.HeroID = _forcedHeroID;
            }

            deck_.Race = race_;
            // With rarity_ None every rarity passes; otherwise bOnlyRace_ true keeps only that
            // rarity and false keeps all others. For example, (Humans, Basic, false) accepts Rare
            // but rejects Basic.
            Predicate<Card.Rarity> _canRarityBeInDeck = (Card.Rarity dRarity_) =>
            {
                return ((bOnlyRace_
                    ? dRarity_ == rarity_
                    : dRarity_ != rarity_)
                        || rarity_ == Card.Rarity.None);
            };

            // Units are taken from the shuffled pool after the rarity filter, stopping once the
            // count passes _unitsAmountInDeck.
            int amountOfCardsInDeck_ = 0;
            foreach (Card.Params cardParams_ in cardParamsCollection_)
            {
                if (_canRarityBeInDeck(cardParams_.rarity) == false)
                {
                    continue;
                }

                if (cardParams_.IsUnit)
                {
                    deck_.CardsIDs.Add(cardParams_.id);
                    amountOfCardsInDeck_++;
                    if (amountOfCardsInDeck_ > _unitsAmountInDeck)
                    {
                        break;
                    }
                }
            }

            // The counter is reset so spells are counted separately against _spellsAmountInDeck
            // over the same pool.
            amountOfCardsInDeck_ = 0;
            foreach (Card.Params cardParams_ in cardParamsCollection_)
            {
                if (_canRarityBeInDeck(cardParams_.rarity) == false)
                {
                    continue;
                }


                if (cardParams_.affiliation == Card.Affiliation.Spell)
                {
                    deck_.CardsIDs.Add(cardParams_.id);
                    amountOfCardsInDeck_++;
                    if (amountOfCardsInDeck_ > _spellsAmountInDeck)
                    {
                        break;
                    }
                }
            }

            // The final shuffle mixes units and spells, which were added in two separate runs.
            RWUtils.Randomize(deck_.CardsIDs);
            return deck_;
        }

        /// <summary>
        /// Treats the first id as the hero, removes it, and uses the rest as the card list. The
        /// caller's list is changed and kept as the deck's list: [5, 12, 12, 30] gives HeroID 5 and
        /// cards [12, 12, 30]. An empty list logs an error and returns null.
        /// </summary>
        public static Deck CreateAndGetDeck(string name_, List<int> cardsIds_)
        {
            if (cardsIds_.Count == 0)
            {
                RWDebug.LogError("SingleplayerGameManager.CreateAndGetTempDeck.cardsIds_.Count == 0");
                return null;
            }

            Deck deck_ = new Deck();
            deck_.ID = System.Guid.NewGuid().ToString();
            deck_.Name = name_;
            deck_.HeroID = cardsIds_[0];
            cardsIds_.RemoveAt(0);
            deck_.CardsIDs = cardsIds_;

            return deck_;
        }
        #endregion INIT: DECK
        #endregion Init: Debug
    }
}
