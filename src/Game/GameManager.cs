/*
 * Runs one real two-player card match in the game scene: a scene singleton holds the live turn,
 * round, card and ability state, and static fields and the MatchData statistics outlive a single
 * scene. Start begins PrepareGame when online. PrepareGame records the player's stats before the
 * match, creates cards, waits for both players to load and then calls StartGame. The turn, round
 * and end-of-game view coroutines wait for animations, notifiers and holds, each with a safety
 * timer, before passing the rule logic to GameManagerFunctions. After FinishGame, WaitForEndClick
 * polls for clicks until the results sequence ends, then statics are reset and the next scene
 * loads. GetInterfaceInstance returns the simulation manager instead while OpponentAI is
 * simulating.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameSparks.Core;
using UnityEngine.SceneManagement;
using GSDataInterpreters;
using System;
using Facebook.Unity;

namespace Game
{
    /// <summary>
    /// Implements IGameManager so that GameManagerFunctions can run the same rules against this
    /// scene object or against the GameManagerSM simulation copy. Many instance members read the
    /// static instance rather than this, so they assume one live GameManager per scene.
    /// </summary>
    public class GameManager : MonoBehaviour, IGameManager
    {
        /// <summary>
        /// Describes one pending click ability: the unique ID of the card that raised it and the
        /// click permissions that apply while it waits. It stores the card as an ID, not a
        /// reference, and resolves it later through GameCard.GetByUniqueID.
        /// </summary>
        public class ClickAbilitiesParams
        {
            public int byCardUniqueID;
            public Ability.ClickPermissions clickPermissions;

            public ClickAbilitiesParams()
            {

            }
            /// <summary>
            /// Copies both fields. clickPermissions is assigned directly, so the copy shares the
            /// permissions object if Ability.ClickPermissions is a class and gets its own value if
            /// it is a struct.
            /// </summary>
            public ClickAbilitiesParams(ClickAbilitiesParams params_)
            {
                this.byCardUniqueID = params_.byCardUniqueID;
                this.clickPermissions = params_.clickPermissions;
            }

            /// <summary>
            /// Resolves the stored ID through the global card lookup each time it is called. An
            /// unknown ID is logged and null is returned, so callers must check the result.
            /// </summary>
            public IGameCard GetByCard()
            {
                IGameCard toReturn = GameCard.GetByUniqueID(this.byCardUniqueID);
                if (toReturn == null)
                {
                    RWDebug.LogError("GameManger.ClickAbilitiesParams.GetByCard: Card is null for unique id: " + byCardUniqueID);
                }
                return toReturn;
            }


            public ClickAbilitiesParams GetCopy()
            {
                return new ClickAbilitiesParams(this);
            }
        }




        //STATIC VARIABLES
        static GameManager instance = null;
        /// <summary>
        /// Stored on the scene instance but reached through the static SimulationGameManager
        /// property. That property dereferences instance directly, so it needs a live GameManager
        /// and throws NullReferenceException without one.
        /// </summary>
        private GameManagerSM _simulationGameManager = null;
        /// <summary>
        /// Separate component on this GameObject that runs simulation coroutines, kept apart from
        /// the real-game coroutines that run on this MonoBehaviour itself. Awake creates it,
        /// GetMBForSimulationCoroutinesInternal re-adds it if it was destroyed, and OnDestroy drops
        /// the reference.
        /// </summary>
        private MonoBehaviour _mbForSimulationCoroutines = null;

        /// <summary>
        /// Start runs this once and clears it straight away, and OnDestroy clears it too, so it
        /// fires at most once for each GameManager that reaches Start.
        /// </summary>
        public static System.Action OnNextGameManagerStartFunctionExecute; //needed to refresh user menus after retuning from a real game

        /// <summary>
        /// Only written and read through SetBReadyForGameImageSampling and
        /// GetBReadyForGameImageSampling.
        /// </summary>
        private bool _bReadyForGameImageSampling = false;
        /// <summary>
        /// Gate polled by PlayAutomaticallyWhenSyncCheckCompleted; the automatic move waits until
        /// something calls SetBSyncCheckCompleted(true).
        /// </summary>
        private bool _bSyncCheckCompleted = false;
        public int CurrentTurnMovesCounter;
        /// <summary>
        /// Changed only by the increment and reset methods below; the getter returns it widened to
        /// float.
        /// </summary>
        private int _syncCheckFailuesCounter = 0;


        /// <summary>
        /// Static access to the simulation manager. Both get and set go through the scene instance,
        /// so both need a GameManager to exist.
        /// </summary>
        public static GameManagerSM SimulationGameManager
        {
            get
            {
                return GameManager.instance._simulationGameManager;
            }
            set
            {
                GameManager.instance._simulationGameManager = value;
            }
        }

        /// <summary>
        /// True only while a scene GameManager is registered; it becomes false after OnDestroy
        /// clears the instance.
        /// </summary>
        public static bool IsValid
        {
            get
            {
                return (GameManager.GetRealGameInstance() != null);
            }
        }


        public static GameManager GetRealGameInstance()
        {
            return instance;
        }



        /// <summary>
        /// Schedules action_ after time_ seconds. It runs on the GameManager when there is one and
        /// otherwise on MBInstance.Instance, as chosen by GetMBForRealGameCoroutines.
        /// </summary>
        public static Coroutine GMSetTimer(System.Action action_, float time_)
        {
            return RWUtils.SetTimer(GameManager.GetMBForRealGameCoroutines(), action_, time_);
        }
        /// <summary>
        /// Polls condition_ every waitInterval_ seconds and runs action_ once it is true, using the
        /// same host-object fallback as GMSetTimer.
        /// </summary>
        public static Coroutine GMExecuteWhen(System.Action action_, System.Func<bool> condition_, float waitInterval_)
        {
            return RWUtils.ExecuteWhenConditionMet(GameManager.GetMBForRealGameCoroutines(), action_, condition_, null, null, waitInterval_);
        }


        /// <summary>
        /// Host for real-game coroutines. With no scene GameManager it logs an error and returns
        /// MBInstance.Instance, so coroutines started through it are not stopped when a GameManager
        /// is destroyed.
        /// </summary>
        public static MonoBehaviour GetMBForRealGameCoroutines()
        {
            if (GameManager.instance == null)
            {
                RWDebug.LogError("42 GameManager instance is null! using MBInstance.Instance instead...");
                return MBInstance.Instance;
            }
            return instance;
        }


        /// <summary>
        /// Same fallback as above. When a GameManager exists it returns the dedicated simulation
        /// holder instead of the GameManager itself.
        /// </summary>
        public static MonoBehaviour GetMBForSimulationCoroutines()
        {
            if (GameManager.instance == null)
            {
                RWDebug.LogError("63 GameManager instance is null! using MBInstance.Instance instead...");
                return MBInstance.Instance;
            }
            return instance.GetMBForSimulationCoroutinesInternal();
        }

        /// <summary>
        /// Uses Unity's overloaded bool test, which also treats a destroyed component as false, so
        /// a removed holder is added to the GameObject again here.
        /// </summary>
        MonoBehaviour GetMBForSimulationCoroutinesInternal()
        {
            if (!this._mbForSimulationCoroutines)
            {
                this._mbForSimulationCoroutines = this.gameObject.AddComponent<CoroutinesHolderForSimulations>();
            }
            return this._mbForSimulationCoroutines;
        }

        /// <summary>
        /// Both members are only stored here and never read inside this class.
        /// </summary>
        public System.Action OnPreventedTurnFromEnding { get; set; }
        public bool BPreventTurnFromEnding { get; set; }

        /// <summary>
        /// Cards currently showing the selectable effect. It is replaced by
        /// enableEffectOnSelectableCards and emptied by DisableEffectOnSelectedCards.
        /// </summary>
        public List<IGameCard> SelectableCards { get; set; }

        /// <summary>
        /// The sync-check failure count is only incremented, reset to zero and read back here.
        /// </summary>
        public void IncrementSyncCheckFailuesCounter()
        {
            this._syncCheckFailuesCounter += 1;
        }
        public void ResetSyncCheckFailuesCounter()
        {
            this._syncCheckFailuesCounter = 0;
        }
        public float GetSyncCheckFailuesCounterValue()
        {
            return _syncCheckFailuesCounter;
        }

        /// <summary>
        /// Releases or re-arms the wait in PlayAutomaticallyWhenSyncCheckCompleted.
        /// </summary>
        public void SetBSyncCheckCompleted(bool value_)
        {
            this._bSyncCheckCompleted = value_;
        }
        public void SetBReadyForGameImageSampling(bool value_)
        {
            this._bReadyForGameImageSampling = value_;
        }
        public bool GetBReadyForGameImageSampling()
        {
            return this._bReadyForGameImageSampling;
        }

        /// <summary>
        /// Polls every 0.5 s, logging on each poll, until the sync check is marked complete, then
        /// plays automatically for board_. The move is skipped if the current player has already
        /// moved by then, so a move made during the wait is not doubled. It reads the flag through
        /// GetRealGameInstance, so it needs a live scene instance when the condition is met.
        /// </summary>
        public void PlayAutomaticallyWhenSyncCheckCompleted(IUserBoard board_)
        {
            RWUtils.ExecuteWhenConditionMet(this, delegate ()
            {
                if (GameManager.GetRealGameInstance().BCurrentPlayerAlreadyMadeAMove == false)
                {
                    UserBoardFunctions.PlayAutomatically(board_);
                }
            }, delegate ()
            {
                Debug.Log("Waiting for sync operation to complete...");
                return _bSyncCheckCompleted;
            }, null, null, 0.5f);
        }


        //General

        public static IGameManager GetInterfaceInstance()
        {
            if (OpponentAI.InSimulatingMode)
            {
                return GameManager.SimulationGameManager;
            }
            return GameManager.instance;
        }


        //runtime variables
        public System.Action ExtraActionForNextAbilityOnClick { get; set; }


        /// <summary>
        /// Queue of click abilities waiting to be resolved, as ClickAbilitiesParams entries that
        /// hold card IDs rather than card references.
        /// </summary>
        List<ClickAbilitiesParams> _pendingClickingAbilities = new List<ClickAbilitiesParams>();
        public List<ClickAbilitiesParams> PendingClickingAbilities
        {
            get
            {
                return this._pendingClickingAbilities;
            }
            set
            {
                this._pendingClickingAbilities = value;
            }
        }
        //variables
        public static bool BSinglePlayerMode { get; set; }
        /// <summary>
        /// Checked in LoadNextSceneAfterGameEnd to send battle-mode players back to the main menu.
        /// </summary>
        public static bool BBattlePlayerMode { get; set; }
        /// <summary>
        /// Only stored and exposed here.
        /// </summary>
        public static bool BMatchMakerGame { get; set; } //battle, custom, adventrue XP game, 4v4, maybe even friendly challenge
        /// <summary>
        /// BDebuggingMode starts as true, so by default the game counts as offline, and BOnlineMode
        /// is false, until something sets both BSinglePlayerMode and BDebuggingMode to false.
        /// </summary>
        public static bool BOfflineMode
        {
            get
            {
                return BSinglePlayerMode || BDebuggingMode;
            }
        }
        /// <summary>
        /// Start only calls InitiateGame automatically when this is true.
        /// </summary>
        public static bool BOnlineMode
        {
            get
            {
                return !BOfflineMode;
            }
        }
        /// <summary>
        /// Only stored and exposed here.
        /// </summary>
        public static bool BForceDebuggerInRealGame { get; set; }

        /// <summary>
        /// Whose turn it is, starting as None. SetFirstTurnPlayer writes the field directly, which
        /// skips the property setter.
        /// </summary>
        UserObject.Owner _currentPlayerTurn = UserObject.Owner.None;
        public UserObject.Owner CurrentPlayerTurn
        {
            get
            {
                return _currentPlayerTurn;
            }
            set
            {
                this._currentPlayerTurn = value;
            }
        }
        /// <summary>
        /// Compares the turn owner with the local player from RWNetworkManager. In hot-seat play
        /// that local player is swapped each turn, so the result follows the swap.
        /// </summary>
        public bool IsMyTurn { get { return CurrentPlayerTurn == RWNetworkManager.GetMyPlayer(); } }

        /// <summary>
        /// Unique IDs of the cards clicked during the current turn, kept as ints rather than card
        /// references.
        /// </summary>
        List<int> _clickedCardsForCurrentTurn = new List<int>();
        public List<int> CurrentTurnClickedCardsUniqueIDs
        {
            get
            {
                return _clickedCardsForCurrentTurn;
            }
            set
            {
                this._clickedCardsForCurrentTurn = value;
            }
        }

        /// <summary>
        /// Next free unique ID for an AppliedAbility; this class stores it but does not advance it.
        /// </summary>
        public int AvailableAppliedAbilityUniqueID { get; set; }
        /// <summary>
        /// Abilities currently in effect. RefreshAfterApplyingGameImage reads their IDs to rebuild
        /// the board effects each of them shows.
        /// </summary>
        List<AppliedAbility> _appliedAbilities = new List<AppliedAbility>();
        public List<AppliedAbility> AppliedAbilities
        {
            get
            {
                return _appliedAbilities;
            }
            set
            {
                this._appliedAbilities = value;
            }
        }

        /// <summary>
        /// Click permissions in force. Each ClickAbilitiesParams keeps its own permissions next to
        /// this current set.
        /// </summary>
        Ability.ClickPermissions _clickPermissions = new Ability.ClickPermissions();
        public Ability.ClickPermissions CurrentClickPermissions
        {
            get
            {
                return _clickPermissions;
            }
            set
            {
                this._clickPermissions = value;
            }
        }
        // Abilities related
        public static bool BInCampaign { get { return Singleplayer.CampaignManager.InCampaign; } }
        public IGameCard LastPlayedCard { get; set; }

        /// <summary>
        /// Scene reference exposed through SpawningCardParent, which reads it from the static
        /// instance.
        /// </summary>
        [SerializeField] GameObject _spawningCardParent = null;



        /// <summary>
        /// The two boards are serialized as the concrete UserBoard type; the IUserBoard properties
        /// below cast to it.
        /// </summary>
        [SerializeField] UserBoard _player1Board = null;
        [SerializeField] UserBoard _player2Board = null;

        /// <summary>
        /// Filled by the "Get All Scene Objects" context-menu command and walked by
        /// LoadPlayer2Positions to apply player 2's layout.
        /// </summary>
        [SerializeField] UserSceneObject[] _all_scene_onjects = null;

        /// <summary>
        /// Exposed as IGameMiddleGrid; GetRealGameMiddleGrid casts it back to the concrete type.
        /// </summary>
        [SerializeField] GameMiddleGrid _middleGrid = null;


        /// <summary>
        /// One-based round number while a game runs, and 0 before the first round.
        /// GetPowerPointsOfEachPlayerForEndGameResultsTable uses it as CurrentRound - 1 into arrays
        /// of three.
        /// </summary>
        int _currentRound;
        public int CurrentRound
        {
            get
            {
                return this._currentRound;
            }
            set
            {
                this._currentRound = value;
            }
        }
        /// <summary>
        /// Ability delegates that stay registered for the whole game, as opposed to the per-round
        /// list below.
        /// </summary>
        List<Ability.GlobalRegisteredDelegateObject> _globalRegisteredDelegateObjects = new List<Ability.GlobalRegisteredDelegateObject>();
        public List<Ability.GlobalRegisteredDelegateObject> GlobalRegisteredDelegateObjects
        {
            get
            {
                return _globalRegisteredDelegateObjects;
            }
            set
            {
                this._globalRegisteredDelegateObjects = value;
            }
        }

        /// <summary>
        /// Ability delegates registered for the current round only.
        /// </summary>
        List<Ability.RoundRegisteredDelegateObject> _roundRegisteredDelegateObjects = new List<Ability.RoundRegisteredDelegateObject>();
        public List<Ability.RoundRegisteredDelegateObject> RoundRegisteredDelegateObjects
        {
            get
            {
                return _roundRegisteredDelegateObjects;
            }
            set
            {
                this._roundRegisteredDelegateObjects = value;
            }
        }
        /// <summary>
        /// Every card by unique ID. The property reads it through the static instance, so it needs
        /// a live scene instance even when called on a specific object.
        /// GetBGameCardsAnimationsInProgress, GetBGameCardsTweensInProgress and
        /// RefreshAfterApplyingGameImage loop over it.
        /// </summary>
        Dictionary<int, IGameCard> _allCardsInGame = new Dictionary<int, IGameCard>();
        public Dictionary<int, IGameCard> AllCardsInGame
        {
            get
            {
                return GameManager.instance._allCardsInGame;
            }
        }
        /// <summary>
        /// Drop zones by ID, read through the static instance in the same way as AllCardsInGame.
        /// </summary>
        Dictionary<int, IDropZone> _allDropZonesInGame = new Dictionary<int, IDropZone>();
        public Dictionary<int, IDropZone> AllDropZonesInGame
        {
            get
            {
                return GameManager.instance._allDropZonesInGame;
            }
        }

        /// <summary>
        /// Owner who passed most recently. StartNewRoundView uses it to decide whether to show the
        /// enemy-pass notifier before the new round starts.
        /// </summary>
        UserObject.Owner _lastPlayerPassed = UserObject.Owner.None;
        public UserObject.Owner LastPlayerPassed
        {
            get
            {
                return this._lastPlayerPassed;
            }
            set
            {
                this._lastPlayerPassed = value;
            }
        }
        /// <summary>
        /// Created in Awake by GameManagerFunctions.InitiateRandomNumbersGenerator.
        /// </summary>
        public System.Random RandomNumbersGenerator { get; set; }

        /// <summary>
        /// Both arrays are created in Awake with three slots, one for each round, and
        /// GetPowerPointsOfEachPlayerForEndGameResultsTable fills them.
        /// </summary>
        public int[] Player1RoundsPoints { get; set; }
        public int[] Player2RoundsPoints { get; set; }

        public int RandomNumbersGeneratedCounter { get; set; }

        /// <summary>
        /// Public field and property share the same list. GameManagerFunctions.RemoveOptionCards
        /// clears it at turn end, and ShowChoosingTargetArrowIfNeededForClickAbility does nothing
        /// while it is non-empty.
        /// </summary>
        public List<IGameCard> _optionCards = new List<IGameCard>();
        public List<IGameCard> OptionCards
        {
            get
            {
                return _optionCards;
            }
            set
            {
                this._optionCards = value;
            }
        }

        /// <summary>
        /// Public field backing CardsPool; either one can replace the list.
        /// </summary>
        public List<IGameCard> _cardsPool = new List<IGameCard>();
        public List<IGameCard> CardsPool
        {
            get
            {
                return this._cardsPool;
            }
            set
            {
                this._cardsPool = value;
            }
        }


        /// <summary>
        /// Next unique ID to give a game card. It starts at 1, so 0 is never handed out from this
        /// counter as it starts.
        /// </summary>
        int _availableGameCardUniqueID = 1;
        public int AvailableGameCardUniqueID
        {
            get
            {
                return _availableGameCardUniqueID;
            }
            set
            {
                this._availableGameCardUniqueID = value;
            }
        }



        //game realted variables
        private bool _bHoldGame = false;
        /// <summary>
        /// The getter returns false and the setter is silently ignored when there is no scene
        /// instance. HoldGameIfNeeded waits while it is true and forces it back to false after its
        /// timeout.
        /// </summary>
        public static bool BHoldGame
        {
            get
            {
                return GameManager.instance != null && GameManager.instance._bHoldGame;
            }
            set
            {
                if (GameManager.instance != null)
                {
                    GameManager.instance._bHoldGame = value;
                    RWDebug.Log("_bHoldGame was set to: " + GameManager.instance._bHoldGame);
                }
            }
        }

        /// <summary>
        /// The setter casts to UserBoard, so assigning any other IUserBoard implementation throws
        /// InvalidCastException.
        /// </summary>
        public IUserBoard Player1Board
        {
            get
            {
                return this._player1Board;
            }
            set
            {
                this._player1Board = (UserBoard)value;
            }
        }
        public IUserBoard Player2Board
        {
            get
            {
                return this._player2Board;
            }
            set
            {
                this._player2Board = (UserBoard)value;
            }
        }


        /// <summary>
        /// Read from the static instance; null until the context-menu command or the serialized
        /// scene data fills it.
        /// </summary>
        public UserSceneObject[] SceneObjects
        {
            get
            {
                return GameManager.instance._all_scene_onjects;
            }
        }

        /// <summary>
        /// EndCurrentTurnView waits on this flag and on the next one, for up to about 10 seconds.
        /// RefreshAfterApplyingGameImage clears both.
        /// </summary>
        public bool BRoundChangingInProgress { get; set; } //dirty fix for extra clicks, when proper lifecycle aren't yet done ia6e9 for example
        public bool BTurnChangingInProgress { get; set; } //dirty fix for extra clicks, when proper lifecycle aren't yet done ia6e9 for example

        /// <summary>
        /// When true, OnTurnBeginView does not auto-pass a player who has no cards, and the delayed
        /// automatic play is skipped.
        /// </summary>
        public bool BCurrentPlayerAlreadyMadeAMove { get; set; }

        /// <summary>
        /// InitiateNotificationsForNewTurn treats turn 1 as the first turn of a round and uses the
        /// longer round-to-turn delay then.
        /// </summary>
        public int CurrentTurn { get; set; }




        /// <summary>
        /// Parent object for spawned cards, read through the static instance.
        /// </summary>
        public GameObject SpawningCardParent
        {
            get
            {
                return GameManager.instance._spawningCardParent;
            }
        }



        /// <summary>
        /// Set once by EndGameRealGame, which makes a repeated end call do nothing. StartGame
        /// aborts the match if it is already true.
        /// </summary>
        public bool BGameHasEnded { get; set; }

        public IGameMiddleGrid MiddleGrid
        {
            get
            {
                return this._middleGrid;
            }
        }


        /// <summary>
        /// Only stored and exposed here.
        /// </summary>
        public bool BGameHasBegan { get; set; }

        /// <summary>
        /// True until the first StartNewRoundView finishes. Only that first round can show player
        /// 2's pass before round setup.
        /// </summary>
        private bool _isFirst = true;
        public bool IsFirst
        {
            get
            {
                return this._isFirst;
            }
            set
            {
                this._isFirst = value;
            }
        }

        /// <summary>
        /// Set together with the current turn in SetFirstTurnPlayer.
        /// </summary>
        UserObject.Owner _coinTossingWinner = UserObject.Owner.None;
        public UserObject.Owner CoinTossingWinner
        {
            get
            {
                return this._coinTossingWinner;
            }
            set
            {
                this._coinTossingWinner = value;
            }
        }

        /// <summary>
        /// InitiateTimerForNewTurn compares it with CurrentPlayerTurn to decide whether the turn
        /// timer waits for the turn-change notifier. UpdateTurnFireEffect turns off this player's
        /// fire effect.
        /// </summary>
        UserObject.Owner _previousPlayerTurn = UserObject.Owner.None;
        public UserObject.Owner PreviousPlayerTurn
        {
            get
            {
                return _previousPlayerTurn;
            }
            set
            {
                _previousPlayerTurn = value;
            }
        }



        /// <summary>
        /// One-shot callback: SetInitialPositions invokes it and then sets it to null.
        /// </summary>
        public System.Action OnSetInitialPositionsFinished { get; set; }
        /// <summary>
        /// Lifecycle hooks that other code adds to. Awake adds OpponentAI.OnTurnEnd to
        /// OnTurnEndAction, and with RWDebug.IsDebug it also adds a self-removing recorder to
        /// OnTurnBeginAction. Start appends the end-game results display to OnGameEndAction.
        /// </summary>
        public System.Action OnGameBeginAction { get; set; }
        public System.Action OnGameEndAction { get; set; }
        public System.Action OnTurnBeginAction { get; set; }
        public System.Action OnTurnEndAction { get; set; }
        public System.Action OnRoundBeginAction { get; set; }

        //this part of onRoundEnd is done without any animation
        public System.Action OnRoundEndAction { get; set; }

        /// <summary>
        /// One-shot: StartNewRoundView invokes it at its start and then clears it.
        /// </summary>
        public System.Action OnNextRoundBeginViewAction { get; set; }
        public System.Action OnOtherPlayerDoneRedrawingMessage;

        /// <summary>
        /// Non-null only while WaitForEndClick is running. OnEndGameResultsDisplayClick ignores
        /// clicks when it is null and clears it when it stops the coroutine.
        /// </summary>
        Coroutine _waitForEndClickCoroutine;
        /// <summary>
        /// Set by a click that arrives before user data has refreshed. OnRefreshedUserData then
        /// replays that click once the data arrives.
        /// </summary>
        bool _bAlreadyClickedOnceWheneEndGameResultsDisplay = false;

        /// <summary>
        /// Both must be true before PrepareGame stops waiting. PrepareGame forces both to true
        /// after its 20-second cutoff.
        /// </summary>
        public static bool BPlayer1LoadedGameSceneSuccessfully { get; set; }
        public static bool BPlayer2LoadedGameSceneSuccessfully { get; set; }

        /// <summary>
        /// Set by InitiateGame. Start checks it so that a match already started is not prepared
        /// again. ResetStaticVariables clears it.
        /// </summary>
        public static bool BStartedMatch { get; set; }

        /// <summary>
        /// Move tracking and send counters for the session; all of them are recreated or zeroed in
        /// ResetStaticVariables.
        /// </summary>
        public static Dictionary<int, ZalteNiaSparksManager.Move> SentToOpponentMoves = new Dictionary<int, ZalteNiaSparksManager.Move>();
        public static List<int> ReceivedByOpponentMoves = new List<int>();

        public static int SendDataCounter = 0;
        public static int SendDurableDataCounter = 0;

        /// <summary>
        /// Set to DateTime.Now in InitiateGame. FinishGame subtracts it from the current time to
        /// store minutesPlayed.
        /// </summary>
        public DateTime startedGame;
        /// <summary>
        /// Player stats recorded in PrepareGame before the match.
        /// InitiateEndGameDisplayExtraDetails passes each one next to its current value so the
        /// results screen can show the change.
        /// </summary>
        public int rankBeforeMatch = 0;
        public int leaderboardRankBeforeMatch = 0;
        public int wardsBeforeMatch = 0;
        public int xpBeforeMatch = 0;
        public int xpToNextLevelBeforeMatch = 0;
        public int xpToLastLevelBeforeMatch = 0;
        public int levelBeforeMatch = 0;
        public int lastRoundMyplayerPowerPoints = 0;
        public int lastRoundOpponentplayer2PowerPoints = 0;

        public static Ixvenex.Match serverMatchData;

        public static GamePlayer Opponent;

        /// <summary>
        /// True while either player has not reported loading the game scene; PrepareGame loops on
        /// it.
        /// </summary>
        public static bool BWaitingForPlayersToConnect
        {
            get
            {
                return !BPlayer1LoadedGameSceneSuccessfully || !BPlayer2LoadedGameSceneSuccessfully;
            }
        }



        /// <summary>
        /// Defaults to true. It makes BOfflineMode true, silences MatchData null errors, and in
        /// Start makes the game wait for the user profile before loading asset bundles.
        /// </summary>
        public static bool BDebuggingMode = true;
        /// <summary>
        /// Null until InitiateMatchData runs. Keys are Constants.MatchDataKeys names and values are
        /// boxed ints, enums or doubles, which FinishGame reports through
        /// UserProfile.ReportMatchResult.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> MatchData = null;
        public static  Dictionary<UserObject.Owner, bool> ReadyPlayers = new Dictionary<UserObject.Owner, bool>();
        public static UserObject.Owner ForcedWinner = UserObject.Owner.None;

        public static int lastMove = 0;

        /// <summary>
        /// Walks only the direct children of this transform, skipping null entries, and deactivates
        /// each of them; deeper descendants are hidden through their parents.
        /// </summary>
        public void DeactivateAllGameOBjectsUnderGameManager()
        {
            foreach (Transform child_ in this.transform)
            {
                if (RWUtils.IsNull(child_, "1") == true)
                {
                    continue;
                }
                child_.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Returns all static match state to a fresh-match baseline and resets the related classes'
        /// statics. It sets _bUserDataRefreshed to false, so the next end-game screen waits for
        /// OnRefreshedUserData. It also rebuilds MatchData with zeroed counters. It runs in
        /// OnDestroy and again when the final end-game fade finishes.
        /// </summary>
        public static void ResetStaticVariables()
        {
            GameManager.lastMove = 0;
            GameManager.serverMatchData = new Ixvenex.Match();
            GameManager.Opponent = new GamePlayer();
            GameManager._bUserDataRefreshed = false;
            GameManager.SendDataCounter = 0;
            GameManager.SendDurableDataCounter = 0;

            InitiateMatchData();
            BStartedMatch = false;
            GameManager.BPlayer1LoadedGameSceneSuccessfully = false;
            GameManager.BPlayer2LoadedGameSceneSuccessfully = false;
            GameManager.ForcedWinner = UserObject.Owner.None;
            GameManager.ReadyPlayers = new Dictionary<UserObject.Owner, bool>();
            GameManager.SentToOpponentMoves = new Dictionary<int, ZalteNiaSparksManager.Move>();
            GameManager.ReceivedByOpponentMoves = new List<int>();
            AbilityEffectHistoryTicket.ResetStaticVariables();
            Carousel3DGrid.ResetStaticVariables();
            RoundChangeNotifierDisplay.ResetStaticVariables();
            MatchHistoryPiece.ResetStaticVariables();
            Card.ResetStaticVariables();
            OpponentAI.ResetStaticVariables();
            GameRecorder.ResetStaticVariables();
            GameCard.ResetStaticVariables();
        }




        /// <summary>
        /// Clears the singleton only if it still points at this object, so a newer GameManager
        /// registered in Awake is left in place. It then unloads textures, sounds and VFX
        /// references, resets statics and drops the pending Start hook.
        /// </summary>
        void OnDestroy()
        {
            if (GameManager.instance == this)
            {
                GameManager.instance = null;
            }
            this._mbForSimulationCoroutines = null;



            TexturesStorageManager.UnloadAllTextures();
            SoundsStorageManager.UnloadAllUnitPlaceOnBattleFieldSounds();
            GameVFXStorageManager.ClearEffectsReferences();

            GameManager.ResetStaticVariables();
            GameManager.OnNextGameManagerStartFunctionExecute = null;
        }


        /// <summary>
        /// Starts as true, but ResetStaticVariables sets it to false, and OnRefreshedUserData sets
        /// it back to true when the server returns refreshed user data after a match.
        /// </summary>
        private static bool _bUserDataRefreshed = true;

        /// <summary>
        /// Replaces MatchData with a new dictionary and seeds the counters through UpdateValue.
        /// UpdateValue ignores every call in tutorial mode, so during a tutorial MatchData stays
        /// empty. singlePlayerDifficulty is seeded as an enum value here, and StartGame later
        /// overwrites it with an int.
        /// </summary>
        public static void InitiateMatchData()
        {
            GameManager.MatchData = new Dictionary<string, object>();




            GameManager.UpdateValue(Constants.MatchDataKeys.Player1Wins.ToString(), 0);
            GameManager.UpdateValue(Constants.MatchDataKeys.Player2Wins.ToString(), 0);

            GameManager.UpdateValue(Constants.MatchDataKeys.cardsPlayed.ToString(), 0);
            GameManager.UpdateValue(Constants.MatchDataKeys.humanCardsPlayed.ToString(), 0);
            GameManager.UpdateValue(Constants.MatchDataKeys.monsterCardsPlayed.ToString(), 0);
            GameManager.UpdateValue(Constants.MatchDataKeys.natureCardsPlayed.ToString(), 0);
            GameManager.UpdateValue(Constants.MatchDataKeys.mercenaryCardsPlayed.ToString(), 0);
            GameManager.UpdateValue(Constants.MatchDataKeys.roundsPlayed.ToString(), 0);
            GameManager.UpdateValue(Constants.MatchDataKeys.singlePlayerDifficulty.ToString(), Constants.Difficulty.Easy);
            GameManager.UpdateValue(Constants.MatchDataKeys.playUnits.ToString(), 0);


        }


        #region UpdateValue
        /// <summary>
        /// Inserts the key or overwrites its value, whatever type it is. Calls are dropped in
        /// tutorial mode. When MatchData is null the call is dropped too, and it is logged only
        /// outside fast games, debugging mode and tutorials.
        /// </summary>
        public static void UpdateValue(string key, object value)
        {
            if (TutorialManager.InTutorialMode == true)
            {
                return;
            }
            if (GameManager.MatchData == null)
            {
                if (SingleplayerGameManager.BFastGame == false && GameManager.BDebuggingMode == false && TutorialManager.InTutorialMode == false)
                {
                    RWDebug.LogError("GameManager.UpdateValue: MatchData is null!");
                }
                return;
            }
            if (!GameManager.MatchData.ContainsKey(key))
            {
                GameManager.MatchData.Add(key, value);
            }
            else
            {
                GameManager.MatchData[key] = value;
            }
        }

        /// <summary>
        /// Missing keys start at 0. The stored value is converted with ToString and int.Parse and
        /// then amount is added; for example, a stored 3 plus amount 2 becomes 5. A value whose
        /// text is not a whole number, such as a fractional minutesPlayed, makes int.Parse throw
        /// FormatException.
        /// </summary>
        public static void AddToValue(string key, int amount)
        {
            if (GameManager.MatchData == null)
            {
                if (SingleplayerGameManager.BFastGame == false && GameManager.BDebuggingMode == false)
                {
                    RWDebug.LogError("GameManager.IncrementValue: MatchData is null!");
                }
                return;
            }
            if (GameManager.MatchData.ContainsKey(key) == false)
            {
                GameManager.MatchData.Add(key, 0);
            }
            GameManager.MatchData[key] = int.Parse(GameManager.MatchData[key].ToString()) + amount;
        }
        /// <summary>
        /// Same parse-and-store path as AddToValue with amount subtracted; a missing key becomes
        /// -amount.
        /// </summary>
        public static void SubtractFromValue(string key, int amount)
        {
            if (GameManager.MatchData == null)
            {
                if (SingleplayerGameManager.BFastGame == false && GameManager.BDebuggingMode == false)
                {
                    RWDebug.LogError("GameManager.IncrementValue: MatchData is null!");
                }
                return;
            }
            if (GameManager.MatchData.ContainsKey(key) == false)
            {
                GameManager.MatchData.Add(key, 0);
            }
            GameManager.MatchData[key] = int.Parse(GameManager.MatchData[key].ToString()) - amount;
        }

        /// <summary>
        /// AddToValue with a fixed step of 1; the same int.Parse rules apply to the stored value.
        /// </summary>
        public static void IncrementValue(string key)
        {
            if (GameManager.MatchData == null)
            {
                if (SingleplayerGameManager.BFastGame == false && GameManager.BDebuggingMode == false)
                {
                    RWDebug.LogError("GameManager.IncrementValue: MatchData is null!");
                }
                return;
            }
            if (GameManager.MatchData.ContainsKey(key) == false)
            {
                GameManager.MatchData.Add(key, 0);
            }
            GameManager.MatchData[key] = int.Parse(GameManager.MatchData[key].ToString()) + 1;
        }
        /// <summary>
        /// Subtracts 1 the same way; a missing key ends at -1.
        /// </summary>
        public static void DecrementValue(string key)
        {
            if (GameManager.MatchData == null)
            {
                if (SingleplayerGameManager.BFastGame == false && GameManager.BDebuggingMode == false)
                {
                    RWDebug.LogError("GameManager.IncrementValue: MatchData is null!");
                }
                return;
            }
            if (GameManager.MatchData.ContainsKey(key) == false)
            {
                GameManager.MatchData.Add(key, 0);
            }
            GameManager.MatchData[key] = int.Parse(GameManager.MatchData[key].ToString()) - 1;
        }
        #endregion




        /// <summary>
        /// Runs once per scene: from Awake when not debugging, or from Start after the user profile
        /// loads when debugging.
        /// </summary>
        void InstantiateAssetBundles()
        {
            StorageManager.InstantiateMeshesAndEffectsStorageGlobal();
            StorageManager.InstantiateGameAssetBundles();
        }

        /// <summary>
        /// Registers the singleton first, so the static accessors work for everything that follows.
        /// It then creates the round-points arrays with one slot per round, three in all, and seeds
        /// the random generator. The simulation objects are built only when offline or in network
        /// auto-debugging. The simulation coroutine holder is added, and OpponentAI.OnTurnEnd is
        /// attached to every turn end.
        /// </summary>
        private void Awake()
        {
            RWDebug.Log("GameManager.Awake()");
            instance = this;
            this.SelectableCards = new List<IGameCard>();
            if (GameManager.BDebuggingMode == false)
            {
                this.InstantiateAssetBundles();
            }
            GameManagerFunctions.InitiateRandomNumbersGenerator(this);
            this.Player1RoundsPoints = new int[3];
            this.Player2RoundsPoints = new int[3];
            if (GameManager.BOfflineMode == true || SingleplayerGameManager.BNetworkAutomaticDebuggingMode == true)
            {
                OpponentAI.CreateSimulationObjects();
            }
            this._mbForSimulationCoroutines = this.gameObject.AddComponent<CoroutinesHolderForSimulations>();
            this.OnTurnEndAction += OpponentAI.OnTurnEnd;
            if (RWDebug.IsDebug == true)
            {
                this.AddActionToStartRecordingGame();
            }
        }

        /// <summary>
        /// The delegate captures the variable action_, not its value at creation. By the time it
        /// runs, action_ holds the delegate itself, so -= removes it and the game recorder snapshot
        /// is taken only at the first turn begin.
        /// </summary>
        private void AddActionToStartRecordingGame()
        {
            System.Action action_ = null;
            action_ += delegate ()
            {
                GameRecorder.CreateNewFromCurrentGameState();
                this.OnTurnBeginAction -= action_;
            };
            this.OnTurnBeginAction += action_;
        }

        /// <summary>
        /// Records both players' power points into the slot for the current round, so round 2
        /// writes index 1. CurrentRound 0 is skipped, and a value above 3 would index past the
        /// three-slot arrays. It then builds the results table only when asked to.
        /// </summary>
        public void GetPowerPointsOfEachPlayerForEndGameResultsTable(bool bShowTable_)
        {
            if (this.CurrentRound > 0)
            {
                this.Player1RoundsPoints[this.CurrentRound - 1] = OwnerTools.GetPowerPoints(UserObject.Owner.Player1);
                this.Player2RoundsPoints[this.CurrentRound - 1] = OwnerTools.GetPowerPoints(UserObject.Owner.Player2);

            }

            if (bShowTable_)
            {
                EndGameResultsTable.Initiate();
            }
        }

        public void ShowPlayerEndGameDetails()
        {
            EndGameResultsPlayerStatus.Activate();
        }
        /// <summary>
        /// In tutorial or campaign it first waits for any game hold, then runs the turn-begin
        /// rules. If the current player has no cards to play it waits 0.3 s and then passes for
        /// them, unless they already moved, or it is the local player's turn and they clicked pass
        /// themselves. In the tutorial this auto-pass happens only in round 2. Otherwise it
        /// refreshes card interactivity, section glow and card visuals for the new turn.
        /// </summary>
        public IEnumerator OnTurnBeginView()
        {
            if (TutorialManager.InTutorialMode == true)
            {
                TutorialManager.OnTurnBeginHandler();
            }

            if (TutorialManager.InTutorialMode == true || GameManager.BInCampaign == true)
            {
                yield return StartCoroutine(HoldGameIfNeeded());
            }
            GameManagerFunctions.OnTurnBeginImplement(this);

            if (UserBoardFunctions.GetBPlayerHaveCardsToPlay(OwnerTools.GetBoard(this.CurrentPlayerTurn)) == false)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
                if (this.BCurrentPlayerAlreadyMadeAMove == false)
                {
                    if (GameManagerFunctions.GetIsMyTurn(this) == true && PassButton.GetBPassClickedByHumanThisTurn() == true)
                    {
                        //do nothing - because player clicked on pass, and by doing so, began an automatic interaction
                    }
                    else if (TutorialManager.InTutorialMode == true)
                    {
                        if (CurrentRound == 2)
                        {
                            PassButton.PassImplement(this.CurrentPlayerTurn, false);
                        }
                    }
                    else
                    {
                        PassButton.PassImplement(this.CurrentPlayerTurn, false);
                    }
                }
            }
            else
            {
                GameCard.RefreshInteractionPermissions();
                BattleFieldSection.MarkAsNeedToGlowOrNotForAllSections();

                GameCard.RefreshVisualEffects(true);
            }
        }


        /// <summary>
        /// With notifications off, the current player's timer starts at once. When the turn changed
        /// hands, the timer start is attached to the next show tween of the turn-change notifier,
        /// so the countdown begins when that banner appears. A repeated turn for the same player
        /// starts the timer straight away.
        /// </summary>
        public void InitiateTimerForNewTurn()
        {
            if (SingleplayerGameManager.BDontShowNotifications == true)
            {
                OwnerTools.GetGameTimer(this.CurrentPlayerTurn).StartTimer();
                return;
            }

            if (PreviousPlayerTurn != CurrentPlayerTurn)
            {
                TurnChangeNotifierDisplay.AddToOnFinishForNextShowTween(OwnerTools.GetGameTimer(this.CurrentPlayerTurn).StartTimer);
            }
            else
            {
                OwnerTools.GetGameTimer(this.CurrentPlayerTurn).StartTimer();
            }
        }

        /// <summary>
        /// Works out winOrLose as 1 when the local player won, -1 when the opponent won and 0 for
        /// no winner. It then passes the current profile values next to the values recorded before
        /// the match to the status panel. The race entry is read directly for the current deck's
        /// race, so that race must be in PlayerRaces.
        /// </summary>
        public void InitiateEndGameDisplayExtraDetails()
        {
            Person.RaceInfo raceInfo = UserProfile.CurrentData.MyPlayerParams.PlayerRaces[Deck.Current.Race];
            GameWinner gameWinner = GameManagerFunctions.GetGameWinner(this);
            int winOrLose = 0;
            if (OwnerTools.IsMe(gameWinner.player) == true)
            {
                winOrLose = 1;
            }
            else if (OwnerTools.IsOpponent(gameWinner.player) == true)
            {
                winOrLose = -1;
            }
            else if (OwnerTools.IsNone(gameWinner.player))
            {
                winOrLose = 0;
            }
            EndGameResultsPlayerStatus.Initiate(UserProfile.CurrentData.MyPlayerParams.DisplayName, winOrLose, leaderboardRankBeforeMatch, UserProfile.CurrentData.MyPlayerParams.LeaderboardRank, rankBeforeMatch, UserProfile.CurrentData.MyPlayerParams.Rank, UserProfile.CurrentData.MyPlayerParams.Wards, wardsBeforeMatch, (int)raceInfo.Experience, xpBeforeMatch, (int)raceInfo.xpToLastLevel, xpToLastLevelBeforeMatch, (int)raceInfo.xpToNextLevel, xpToNextLevelBeforeMatch, (int)raceInfo.level, levelBeforeMatch);
        }

        /// <summary>
        /// Assigned in Start as ZalteNiaSparksManager's AfterGameMatchRefreshedUserDataAction. If the
        /// player already clicked while waiting, that pending click is replayed here.
        /// </summary>
        public void OnRefreshedUserData(MatchEnded matchEndedData)
        {
            Debug.Log("userDataRefreshed");
            _bUserDataRefreshed = true;
            if (_bAlreadyClickedOnceWheneEndGameResultsDisplay == true)
            {
                LoadingCircle.Hide();
                this.OnEndGameResultsDisplayClick();
            }
        }

        /// <summary>
        /// Fetches the unit-activated effect once so later uses find it already loaded.
        /// </summary>
        void LoadVastlyUsedEffectsFromResources()
        {
            GameVFXStorageManager.GetVFX(VisualEffectsManager.VisualEffectType.UnitActivated);
        }

        /// <summary>
        /// Coroutine entry for the scene. It stops early when there is no RWPlayer. It runs and
        /// clears the one-shot start hook, waits one frame before loading shared effects, and then
        /// starts the game if online and not already started. Last it registers the
        /// refreshed-user-data callback and the end-game display, and in single player it moves
        /// onboarding status forward.
        /// </summary>
        IEnumerator Start()
        {
            if (GameManager.BDebuggingMode == true)
            {
                // In debugging mode the asset bundles depend on profile data, so loading waits a
                // frame at a time until UserProfile.CurrentData exists.
                while (UserProfile.CurrentData == null)
                {
                    yield return null;
                }
                this.InstantiateAssetBundles();
            }
            if (RWUtils.IsNull(RWPlayer.Get(), "1") == true)
            {
                yield break;//possibly scene loaded from edit and not by sending player back to login scene
            }

            RWDeltaDNA.SendMatchStarted(RWPlayer.Get().LastMatchType);

            RWDebug.Log("GameManager.Start()");
            if (OnBoardingSPGameManager.IsOnboarding == true)
            {
                StorageManager.CreateGenericMultiPlatform("OnBoardingSPGame");
            }

            if (GameManager.OnNextGameManagerStartFunctionExecute != null)
            {
                GameManager.OnNextGameManagerStartFunctionExecute();
                GameManager.OnNextGameManagerStartFunctionExecute = null;
            }

            RWDebug.Story = new List<RWDebug.StoryInfo>();
            yield return null;
            this.LoadVastlyUsedEffectsFromResources();

            if (BStartedMatch == false && BOnlineMode == true)
            {
                this.InitiateGame();
            }

            ZalteNiaSparksManager.instance.AfterGameMatchRefreshedUserDataAction = OnRefreshedUserData;
            // Uses + so delegates that other code added to OnGameEndAction are kept. The results
            // table and player details then run after them when FinishGame invokes the hook.
            this.OnGameEndAction = (this.OnGameEndAction + delegate () {
                this.GetPowerPointsOfEachPlayerForEndGameResultsTable(true);
                this.ShowPlayerEndGameDetails();
            });
            if (GameManager.BSinglePlayerMode == true)
            {
                if (TutorialManager.InTutorialMode == true)
                {
                    // Tutorial games mark the tutorial as started. Other single-player games only
                    // move onboarding forward while the status is still below
                    // AchievementTutorialWatched.
                    UserProfile.UpdateUserOnBoardingStatus(Constants.UserOnBoardingStatus.StartedTutorial);
                }
                else if (UserProfile.OnBoardingStatus < Constants.UserOnBoardingStatus.AchievementTutorialWatched)
                {
                    UserProfile.UpdateUserOnBoardingStatus(Constants.UserOnBoardingStatus.Singleplayer_StartedGame);
                }
            }
        }

        /// <summary>
        /// Marks the match as started so Start does not run this again, records the start time for
        /// minutesPlayed, and runs PrepareGame on the scene instance.
        /// </summary>
        public void InitiateGame()
        {
            BStartedMatch = true;
            startedGame = DateTime.Now;
            GameManager.instance.StartCoroutine(PrepareGame());
        }

        /// <summary>
        /// Records rank, leaderboard rank, wards and race XP and level before the match, when the
        /// profile and deck are available. It then reports the local player as loaded and creates
        /// the cards. Between setup steps it yields single frames, waits for both players to load
        /// and finally calls StartGame.
        /// </summary>
        public IEnumerator PrepareGame()
        {
            if (UserProfile.CurrentData != null && Deck.Current != null && Deck.Current.Race != Card.Race.None)
            {
                var raceInfo = UserProfile.CurrentData.MyPlayerParams.PlayerRaces;
                if(RWUtils.IsKeyValid(raceInfo, Deck.Current.Race) == true)
                {
                    var race = raceInfo[Deck.Current.Race];
                    xpBeforeMatch = (int)race.Experience;
                    xpToLastLevelBeforeMatch = (int)race.xpToLastLevel;
                    xpToNextLevelBeforeMatch = (int)race.xpToNextLevel;
                    levelBeforeMatch = (int)race.level;
                }
                rankBeforeMatch = UserProfile.CurrentData.MyPlayerParams.Rank;
                leaderboardRankBeforeMatch = UserProfile.CurrentData.MyPlayerParams.LeaderboardRank;
                wardsBeforeMatch = UserProfile.CurrentData.MyPlayerParams.Wards;
            }
            //while data is stil refreshing - reset last refresh time
            UserProfile.CurrentData.MyPlayerParams.UserRefreshedData.Reset();

            RWDebug.Log("GameManager.PrepareGame()");

            RWNetworkManager.SetPlayerLoadedGameSceneSuccessfully(RWNetworkManager.GetMyPlayer());

            GameManagerFunctions.CreateCards(this);
            yield return null;
            SetPlayersDisplayInfo();

            SetInitialPositions();
            yield return null;
            yield return null;
            yield return null;

            // Counts seconds through Time.deltaTime. After more than 3 s the waiting window is
            // shown once. After more than 20 s both loaded flags are forced to true and the loop
            // ends, so the match starts even if one report never arrived.
            float safeCounter_ = 0;
            bool _bShowingWaitingforPlayerWindow = false;
            while (GameManager.BWaitingForPlayersToConnect)
            {
                if (_bShowingWaitingforPlayerWindow == false)
                {
                    if (safeCounter_ > 3)
                    {
                        WaitingForOtherPlayerBeforeGameStarted.Show(true);
                        _bShowingWaitingforPlayerWindow = true;
                    }
                }
                if(safeCounter_ > 20)
                {
                    GameManager.BPlayer1LoadedGameSceneSuccessfully = true;
                    GameManager.BPlayer2LoadedGameSceneSuccessfully = true;
                    RWDebug.LogError("813 GameManager Waiting for too long (20 seconds), Starting game and hoping for good...");
                    break;
                }
                safeCounter_ += Time.deltaTime;
                yield return null;
            }
            // Hidden whether or not it was shown, so both the normal exit and the timeout exit
            // leave no waiting window.
            WaitingForOtherPlayerBeforeGameStarted.Show(false);
            RWDebug.Log("I'm " + RWNetworkManager.GetMyPlayer());

            this.StartGame();
        }

        /// <summary>
        /// Stores the last difficulty as an int over the enum seeded in InitiateMatchData. If the
        /// game is already marked as ended, the match is cancelled and the multiplayer menu loads
        /// with the opponent-left message instead of the VS announcement.
        /// </summary>
        public void StartGame()
        {
            UpdateValue(Constants.MatchDataKeys.singlePlayerDifficulty.ToString(), (int)UserProfile.CurrentData.MyPlayerParams.LastDifficulty);

            if(GameManager.GetInterfaceInstance().BGameHasEnded == false)
            {
                VSDisplay.Announce();
            }
            else
            {
                RWDebug.LogError("NetworkActionsImplementations.StartGame: GameManager.GetInterfaceInstance().BGameHasEnded is true!");
                ZalteNiaSparksManager.CancelCurrentMatch(false);

                RWSceneEventsManager.LoadMultiplayerMenuWithOpponentLeftMessage();

            }
        }


        /// <summary>
        /// Editor context-menu tool: serializes the current state through
        /// GameManagerFunctions.GetImage and stores the JSON under the PlayerPrefs key "GameImage".
        /// </summary>
        [ContextMenu("Create Game Image From Current State")]
        void CreateGameImageFromCurrentState()
        {
            JSONObject jsonObject = GameManagerFunctions.GetImage(this).GetJson();
            Debug.LogWarning("Saving game image... \n" + jsonObject);
            PlayerPrefs.SetString("GameImage", jsonObject.ToString());
            Debug.LogWarning("Game Image Saved!");
        }


        /// <summary>
        /// Editor tool that reverses the save: it parses the stored "GameImage" JSON into a
        /// GameManagerImage and applies it to this manager.
        /// </summary>
        [ContextMenu("Apply Last Created Game Image")]
        void ApplyLastCreatedGameImage()
        {
            Debug.LogWarning("Loading Game Image...");
            GameManagerImage gameManagerImage = new GameManagerImage();
            JSONObject jsonObject = new JSONObject(PlayerPrefs.GetString("GameImage"));

            gameManagerImage.SetFromJson(jsonObject);
            Debug.LogWarning("Loading game image... \n" + jsonObject);

            GameManagerFunctions.ApplyImage(this, gameManagerImage);
            Debug.LogWarning("Game Image Applied!");
        }



        /// <summary>
        /// Editor tool that fills the scene-object array with every UserSceneObject found in the
        /// scene.
        /// </summary>
        [ContextMenu("Get All Scene Objects")]
        void Get_All_Scene_Objects()
        {
            this._all_scene_onjects = UnityEngine.Object.FindObjectsOfType<UserSceneObject>() as UserSceneObject[];
        }

        /// <summary>
        /// Editor version of LoadPlayer2Positions; it acts on this object's own array.
        /// </summary>
        [ContextMenu("Load Player 2 Positions")]
        void LoadPlayer2Positions_Debug()
        {
            foreach (UserSceneObject sceneObject in this._all_scene_onjects)
            {
                if (RWUtils.IsNull(sceneObject, "1") == true)
                {
                    continue;
                }
                sceneObject.LoadPlayer2Position();
            }
        }


        /// <summary>
        /// Switches every registered scene object to its player 2 position, skipping null entries.
        /// Without a scene instance it logs and does nothing.
        /// </summary>
        public static void LoadPlayer2Positions()
        {
            if(GameManager.instance == null)
            {
                Debug.LogError("GameManager.Load_Player2_Position: instance is null!");
                return;
            }
            foreach (UserSceneObject sceneObject in GameManager.instance._all_scene_onjects)
            {
                if (RWUtils.IsNull(sceneObject, "1") == true)
                {
                    continue;
                }
                sceneObject.LoadPlayer2Position();
            }
        }

        /// <summary>
        /// Only the client playing as player 2 switches layouts; player 1 keeps the positions as
        /// authored.
        /// </summary>
        private void FixPlayersPositons()
        {
            if (RWNetworkManager.GetMyPlayer() == RWUtils.P2)
            {
                LoadPlayer2Positions();
            }
        }

        /// <summary>
        /// Sets the local name from the profile. The opponent's name is chosen in order from
        /// tutorial, campaign, against-AI and adventure; in adventure it is "Adventure Stage "
        /// followed by the stage. If none of these apply, the Opponent.DisplayName already stored
        /// is shown unchanged.
        /// </summary>
        public void SetPlayersDisplayInfo()
        {
            UserNameDisplay.SetName(RWNetworkManager.GetMyPlayer(), UserProfile.CurrentData.MyPlayerParams.DisplayName);
            if (TutorialManager.InTutorialMode == true)
            {
                Opponent.DisplayName = TutorialManager.GetNameForAIForCurrentStage();
            }
            else if (Singleplayer.CampaignManager.InCampaign == true)
            {
                Opponent.DisplayName = Singleplayer.CampaignGameTexts.GetNameForAIForCurrentStage(Singleplayer.CampaignManager.CurrentStage);
            }
            else if (Singleplayer.AgainstAIManager.BInAgainstAI == true)
            {
                Opponent.DisplayName = Singleplayer.AgainstAIManager.GetNameForAIForCurrentDifficilty();
            }
            else if (Adventure.AdventureManager.InAdventure == true)
            {
                Opponent.DisplayName = "Adventure Stage " + Adventure.AdventureManager.CurrentStage;
            }

            UserNameDisplay.SetName(OwnerTools.GetOpponent(RWNetworkManager.GetMyPlayer()), Opponent.DisplayName);
        }

        /// <summary>
        /// Records the board's current position as the shake default before the player 2 layout
        /// moves scene objects. It then runs the one-shot positions callback, if any, and clears
        /// it.
        /// </summary>
        private void SetInitialPositions()
        {
            BoardShake.SetCurrentPositionAsDefault();
            FixPlayersPositons();

            if (this.OnSetInitialPositionsFinished != null)
            {
                this.OnSetInitialPositionsFinished();
                this.OnSetInitialPositionsFinished = null;
            }
        }

        /// <summary>
        /// True as soon as any visible card is still playing its placing-on-battlefield animation.
        /// Each visible card is cast to GameCard.
        /// </summary>
        public bool CardIsAnimatingDropOnBattlefield()
        {
            foreach (GameCard card in GameManagerFunctions.GetAllVisibleCards(this))
            {
                if (card.BPlacingOnBattleFieldAnimationInProgress == true)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies only when the card's ability is chosen by clicking and no option cards are
        /// showing. It collects the clickable battlefield cards, and only if there are none it
        /// looks for the first valid clickable section. With either target available the arrow is
        /// shown. On mobile, clickable cards also get the selectable effect, plus the select-a-card
        /// message on the local player's turn.
        /// </summary>
        public void ShowChoosingTargetArrowIfNeededForClickAbility(GameCard byCard_)
        {
            if (byCard_.MyAbility != null)
            {
                if (byCard_.MyAbility.IsByChoosing == true)
                {
                    if (GameManager.GetInterfaceInstance().OptionCards.Count == 0)
                    {
                        List<IGameCard> clickableCards = new List<IGameCard>();
                        IBattleFieldSection clickableSection = null;
                        clickableCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(this).FindAll(delegate (IGameCard dCard_)
                        {
                            return ((GameCard)dCard_).GetCanBeClicked();
                        });

                        if (clickableCards.Count == 0)
                        {
                            clickableSection = GameManagerFunctions.GetAllBattleFieldSections(this).Find(delegate (IBattleFieldSection dSection_)
                            {
                                if(RWUtils.IsValid(dSection_, "dSection_ 861") == true)
                                {                               
                                    BattleFieldSection mbSection_ = RWUtils.GetAsMB(dSection_);
                                    if(RWUtils.IsValid(mbSection_, "864 mbSection_") == true)
                                    {
                                        return mbSection_.GetCanBeClicked();
                                    }

                                }
                                return false;
                            });
                        }

                        if (clickableCards.Count > 0 || clickableSection != null)
                        {
                            if(RWUtils.IsMobile == true)
                            {
                                if (clickableCards.Count > 0)
                                {
                                    if (this.IsMyTurn == true)
                                    {
                                        GameSelectACardMessage.Show();
                                    }
                                    enableEffectOnSelectableCards(clickableCards);
                                }

                            }
                            byCard_.ShowChoosingTargetArrow();
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Keeps the caller's list object as SelectableCards rather than a copy, then turns on each
        /// card's selectable effect.
        /// </summary>
        void enableEffectOnSelectableCards(List<IGameCard> clickableCards)
        {
            this.SelectableCards = clickableCards;
            for (int i = 0; i < this.SelectableCards.Count; i++)
            {
                this.SelectableCards[i].EnableSelectableEffect();
            }
        }
        /// <summary>
        /// Turns off each card's effect and empties the list in place. Because the list object is
        /// shared with the one passed to enableEffectOnSelectableCards, that list is emptied too.
        /// </summary>
        public void DisableEffectOnSelectedCards()
        {
            for (int i = 0; i < this.SelectableCards.Count; i++)
            {
                this.SelectableCards[i].DisableSelectableEffect();
            }
            this.SelectableCards.Clear();
        }


        /// <summary>
        /// AI-versus-AI and against-AI games change nothing here. Hot-seat swaps which player is
        /// local unless turns are forced or the other player passed. Other modes switch the turn
        /// owner unless turns are forced.
        /// </summary>
        public void DealWithDebuggingForEndCurrentTurn(bool bHaveForcedTruns_, bool bOtherPlayerPassed_)
        {
            if (SingleplayerGameManager.BAIvsAI == true)
            {
                return;
            }
            if (SingleplayerGameManager.BAgainstAI == false)
            {
                if (SingleplayerGameManager.BHotSeat == true)
                {
                    if (bHaveForcedTruns_ == false && bOtherPlayerPassed_ == false)
                    {
                        RWNetworkManager.SetMyPlayer(OwnerTools.GetOpponent(RWNetworkManager.GetMyPlayer()));
                    }
                }
                else
                {
                    if (bHaveForcedTruns_ == false)
                    {
                        GameManagerFunctions.SwitchOwnerTurn(this);
                    }
                }
            }
        }
        /// <summary>
        /// Waits one frame plus about five frames of time, then removes option cards, then waits
        /// for round and turn changes to finish. Against AI it also waits for card animations,
        /// tweens and the turn notifier. After that it waits for the show-before-go area, pauses
        /// 0.1 s, plus 1 s more with notifications off, and finally runs the turn-end rules.
        /// </summary>
        public IEnumerator EndCurrentTurnView()
        {
            yield return null;
            yield return CoroutinesYieldsCollection.GetForDuration(Time.deltaTime * 5);
            GameManagerFunctions.RemoveOptionCards(this);

            //wait until round change is completed
            //if we don't do that we will run into problems, as the next rounds function will reset everything,
            //right now we are doing it on thread but in the future we may want to handle this with
            //additional function PlayCurrentRoundOverride which will be called once round is changed, so the
            //message display will be done before any round logic is being started

            float waitDuration_ = 0.1f;
            // One cached 0.1 s wait is reused for every loop pass. safeTimer_ grows by 0.1 each
            // pass, so either loop gives up after about 100 passes, near 10 seconds, and logs.
            WaitForSeconds wait_ = CoroutinesYieldsCollection.GetForDuration(waitDuration_);
            float safeTimer_ = 0;
            if (SingleplayerGameManager.BAgainstAI == true)
            {
                while (this.BRoundChangingInProgress == true || this.BTurnChangingInProgress == true || GetBGameCardsAnimationsInProgress() == true || GetBGameCardsTweensInProgress() == true || TurnChangeNotifierDisplay.GetIsVisible() == true)
                {
                    if(safeTimer_ > 10)
                    {
                        RWDebug.LogSafeTimerError("1057 safeTimer was needed!");
                        break;
                    }
                    safeTimer_ += waitDuration_;
                    yield return wait_;
                }
            }
            else
            {
                while (this.BRoundChangingInProgress == true || this.BTurnChangingInProgress == true)
                {
                    if (safeTimer_ > 10)
                    {
                        RWDebug.LogSafeTimerError("1075 safeTimer was needed!");
                        break;
                    }
                    safeTimer_ += waitDuration_;
                    yield return wait_;
                }
            }

            safeTimer_ = 0;
            // This cap counts real frame time instead of fixed steps, so it also ends after about
            // 10 seconds.
            while (ShowBeforeGoArea.GetMinDurationBeforeNextCard() > 0)
            {
                if(safeTimer_ > 10)
                {
                    RWDebug.LogSafeTimerError("1091 safeTimer was needed!");
                    break;
                }
                safeTimer_ += Time.deltaTime;
                yield return null;
            }
            yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
            if (SingleplayerGameManager.BDontShowNotifications == true)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1);
            }


            yield return this.StartCoroutine(GameManagerFunctions.EndCurrentTurnImplement(this));
        }

        /// <summary>
        /// Runs once per game, guarded by BGameHasEnded. On mobile it shrinks the enlarged hand. If
        /// a tween window is showing, FinishGame waits until that window has hidden; otherwise
        /// FinishGame runs at once.
        /// </summary>
        public void EndGameRealGame()
        {
            RWDebug.Log("EndGame");
            if (this.BGameHasEnded == false)
            {
                this.BGameHasEnded = true;


                if (RWUtils.IsMobile == true)
                {
                    UserHand myHand = OwnerTools.GetHandMB(RWNetworkManager.GetMyPlayer());
                    if (myHand.IsEnlargedForMobile == true)
                    {
                        myHand.EnlargeHandForMobile(false);
                    }
                }

                if (TweenWindow.BTweenInProgressOrVisible == true)
                {
                    if (TweenWindow.Current != null)
                    {
                        TweenWindow.Current.Hide(null, FinishGame);
                    }
                    else
                    {
                        FinishGame();
                    }
                }
                else
                {
                    FinishGame();
                }

            }

        }





        /// <summary>
        /// Clears click-ability state from the view: it refreshes interactivity, glow and visuals
        /// without animating power points and hides the targeting arrow if it is on.
        /// </summary>
        public void EndClickAbilitiesView()
        {
            GameCard.RefreshInteractionPermissions();
            BattleFieldSection.MarkAsNeedToGlowOrNotForAllSections();
            this.RefreshVisualEffects(false);
            if (ChoosingTargetArrow.Enabled == true)
            {
                ChoosingTargetArrow.Deactivate();
            }
        }


        /// <summary>
        /// Shows every player middle grid of the concrete UserMiddleGrid type, then shows the
        /// game's own middle grid when it is valid.
        /// </summary>
        public static void ResetGridsPositions()
        {
            foreach (var item in RWUtils.GetPlayers())
            {
                IUserMiddleGrid userMiddleGrid_ = OwnerTools.GetMiddleGrid(item);
                if (userMiddleGrid_ is UserMiddleGrid)
                {
                    (((UserMiddleGrid)userMiddleGrid_)).Show(true);
                }
            }
            GameMiddleGrid grid_ = GameManager.GetRealGameMiddleGrid();
            if (RWUtils.IsValid(grid_, "117 grid_") == true)
            {
                grid_.Show(true);
            }
        }



        /// <summary>
        /// Runs the end-game hooks, blocks clicks and works out the winner, recording a forced
        /// winner with the network manager. It stores minutesPlayed as a double, for example 90 s
        /// gives 1.5, and reports MatchData when results should be reported. It advances
        /// single-player onboarding. Last it shows the results through OnWin, which campaign games
        /// pass through CampaignManager.OnEndGameHundler.
        /// </summary>
        public void FinishGame()
        {
            FriendlyChallengeMenu.CurrentStatus = FriendlyChallengeMenu.Status.None;

            //we check if gameManager instance is null only becuae we might be previewing from edit mode
            if (RWUtils.IsNull(GameManager.instance, "1227") == true)
            {
                return;
            }
            if(this.OnGameEndAction != null)
            {
                this.OnGameEndAction();
            }
            ClickBlocker.Enabled = true;
            GameWinner winner = GameManagerFunctions.GetGameWinner(this);

            if(winner.type == WinnerType.Forced)
            {
                RWNetworkManager.SetForcedwinner(winner.player);
            }

            if (Carousel3DGrid.IsValid && Carousel3DGrid.Instance.IsOnScreen == true)
            {
                Carousel3DGrid.DoneRedrawing();
            }

            UpdateValue(Constants.MatchDataKeys.minutesPlayed.ToString(), (System.DateTime.Now - startedGame).TotalMinutes);

            if(UserProfile.BShouldReportMatchResults)
            {
                RWUtils.IsNull(Deck.Current, "1254");
                if (Deck.Current != null && MatchData != null)
                {
                    if (UserProfile.OnBoardingStatus < Constants.UserOnBoardingStatus.LeagueAppearence)
                    {
                        OnBoardingSPGameSmallMessage.Show(OnBoardingSPGameSmallMessage.Type.XP);
                    }
                    UserProfile.ReportMatchResult(MatchData);
                }
            }
            // True only when the winner is the local player; a draw or a None winner gives false.
            // The campaign handler receives it.
            bool playerWonFirstMatch = winner.player == RWNetworkManager.GetMyPlayer();
            if(GameManager.BSinglePlayerMode == true && TutorialManager.InTutorialMode == false && UserProfile.OnBoardingStatus < Constants.UserOnBoardingStatus.LeagueAppearence)
            {
                UserProfile.UpdateUserOnBoardingStatus(Constants.UserOnBoardingStatus.LeagueAppearence, delegate ()
                {
                    Constants.UserOnBoardingQuests nextQuest = Constants.UserOnBoardingQuests.None;
                    
                    UserProfile.UpdateOnBoardiengAchievemnt(nextQuest, delegate (GSTypedResponse x) {
                        UserProfile.GetUserData();
                    });

                });
            }

            // Shows the win, lose or draw screen. In debugging AI-versus-AI it reloads the game
            // scene after 3 s, or 30 s if Time.timeScale is not 1. Network auto-debugging returns
            // to the multiplayer scene on the same timer. Normal play starts waiting for the
            // player's click.
            System.Action OnWin = delegate () {
                RWDebug.Log("GameManager.EndGame: Action showGameResults_()");
                this.ShowGameOverScreen(winner.player);

                if (GameManager.instance == null)
                {
                    RWDebug.LogError("GameManager.EndGame. Action showGameResults_: Instance is null!");
                    return;
                }
                if (GameManager.BDebuggingMode == true && SingleplayerGameManager.BAIvsAI == true)
                {
                    SingleplayerGameManager.BForceAIvsAIForMultipleDebuggingGame = true;
                    GameManager.GMSetTimer(delegate ()
                    {
                        SceneManager.LoadSceneAsync(Constants.GetGameSceneName());
                    }, (Time.timeScale != 1.0f) ? 30 : 3);
                }
                else if (SingleplayerGameManager.BNetworkAutomaticDebuggingMode == true)
                {
                    GameManager.GMSetTimer(delegate ()
                    {
                        SceneManager.LoadSceneAsync(Constants.GetMultiplayerSceneName());
                    }, (Time.timeScale != 1.0f) ? 30 : 3);
                }
                else
                {
                    this._waitForEndClickCoroutine = StartCoroutine(WaitForEndClick());
                }

            };

            if (Singleplayer.CampaignManager.InCampaign == true)
            {
                Singleplayer.CampaignManager.OnEndGameHundler(playerWonFirstMatch, OnWin);
            }
            else
            {
                OnWin();
            }
        }

        /// <summary>
        /// Destroys the turn and round notifiers only when they are not visible and the carousel
        /// only when it is off screen, so anything still showing is left alone.
        /// </summary>
        public void StopAllGameOperations()
        {
            if (TurnChangeNotifierDisplay.GetIsVisible() == false)
            {
                TurnChangeNotifierDisplay.DestroyMe();
            }
            if (RoundChangeNotifierDisplay.GetIsVisible() == false)
            {
                RoundChangeNotifierDisplay.DestroyMe();
            }
            if (Carousel3DGrid.IsValid == true && Carousel3DGrid.Instance.IsOnScreen == false)
            {
                Carousel3DGrid.DestroyMe();
            }
        }

        /// <summary>
        /// Waits 2 s before accepting input, so a click left over from play does not dismiss the
        /// results. Each frame it builds the player status panel once, as soon as user data has
        /// refreshed or in debugging mode, and only when results are reported or debugging.
        /// </summary>
        public IEnumerator WaitForEndClick()
        {
            RWDebug.Log("WaitForEndClick");
            yield return CoroutinesYieldsCollection.GetForDuration(2f);
            // Loops until OnEndGameResultsDisplayClick stops this coroutine. Input is polled every
            // frame, and a touch counts as a click only in the frame the finger lifts, so a held
            // touch delivers a single click.
            while (true)
            {
                if (GameManager.BDebuggingMode == true|| UserProfile.BShouldReportMatchResults == true)
                {
                    //If we disconnected and don't expect any refresh from the server - ignore this
                    if ( GameManager.BDebuggingMode == true || GameManager._bUserDataRefreshed == true)
                    {   
                            if (EndGameResultsPlayerStatus.BAlreadyInitialized == false)
                            {
                                this.InitiateEndGameDisplayExtraDetails();
                            }
                        
                    }
                }

                if (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
                {
                    OnEndGameResultsDisplayClick();
                }
                yield return null;
            }
        }

        /// <summary>
        /// With data ready, or in the tutorial, the first click rotates the status panel. Clicks
        /// are ignored during a league-up sequence. Later clicks go to the panel. Once clicking is
        /// finished, or results are not reported, the screen fades, statics reset, the next scene
        /// loads and the coroutine stops. Before the data is ready, the first click only shows the
        /// loading circle and is remembered so it can be replayed.
        /// </summary>
        private void OnEndGameResultsDisplayClick()
        {
            if (_waitForEndClickCoroutine == null)
            {
                return;//should never happen
            }


            if (TutorialManager.InTutorialMode == true || GameManager._bUserDataRefreshed == true)
            {
                if (UserProfile.BShouldReportMatchResults == true || GameManager.BDebuggingMode == true)
                {
                    if (EndGameResultsPlayerStatus.BAlreadyRotated == false)
                    {
                        EndGameResultsPlayerStatus.PlayRotatingAnimation();
                        return;
                    }
                }

                if(EndGameResultsPlayerStatus.BLeagueUpSequenceInProgress == true)
                {
                    return;
                }

                if (EndGameResultsPlayerStatus.BAlreadyRotated == true)
                {
                    EndGameResultsPlayerStatus.Click();
                }

                if (UserProfile.BShouldReportMatchResults == false || EndGameResultsPlayerStatus.BFinishedClicks == true)
                {
                    if (SceneInfo.InSingleplayer == false)
                    {
                        BlackSpriteCoverCamera.SetAboveAll();
                    }

                    BlackSpriteCover.Fade(true, 0.25f, delegate ()
                    {
                        GameManager.ResetStaticVariables();
                        this.LoadNextSceneAfterGameEnd();
                    });

                    // Stopped and cleared after the fade starts, so any later click returns at the
                    // null check and cannot start a second fade.
                    RWUtils.Stop(_waitForEndClickCoroutine, this);
                    _waitForEndClickCoroutine = null;

                }
            }
            else
            {
                if (_bAlreadyClickedOnceWheneEndGameResultsDisplay == false)
                {
                    _bAlreadyClickedOnceWheneEndGameResultsDisplay = true;
                    LoadingCircle.Show();
                }
            }
        }

        /// <summary>
        /// The tutorial goes to the main menu, first marking the tutorial finished if onboarding is
        /// not complete. Single player goes to adventure or single-player by the last match type
        /// once onboarding is finished, and to the main menu before that. Battle mode marks
        /// resources for a full unload and goes to the main menu. Every other case goes to the
        /// multiplayer scene.
        /// </summary>
        public void LoadNextSceneAfterGameEnd()
        {
            if (TutorialManager.InTutorialMode == true)
            {
                if (UserProfile.OnBoardingStatus < Constants.UserOnBoardingStatus.Finished)
                {
                    System.Action action = delegate ()
                    {
                        SceneManager.LoadSceneAsync(Constants.GetMainMenuSceneName());
                    };
                    UserProfile.UpdateUserOnBoardingStatus(Constants.UserOnBoardingStatus.FinishedTutorial, action);//because we can't lose in tutorial
                }
                else
                {
                    SceneManager.LoadSceneAsync(Constants.GetMainMenuSceneName());
                }
            }
            else if (GameManager.BSinglePlayerMode == true)
            {
                if(UserProfile.BFinishedOnBoarding == true)
                {
                    if(UserProfile.CurrentData.MyPlayerParams.LastMatchType == Constants.MatchType.Adventure)
                    {
                        SceneManager.LoadSceneAsync(Constants.GetAdventureSceneName());
                    }
                    else
                    {
                        SceneManager.LoadSceneAsync(Constants.GetSingleplayerSceneName());
                    }
                }
                else
                {
                    SceneManager.LoadSceneAsync(Constants.GetMainMenuSceneName());
                }
            }
            else if (GameManager.BBattlePlayerMode == true)
            {
                StorageManager.BUnloadAllResourcesNextCallOfFreeResourcesFunction = true;
                SceneManager.LoadSceneAsync(Constants.GetMainMenuSceneName());
            }
            else
            {
                SceneManager.LoadSceneAsync(Constants.GetMultiplayerSceneName());
            }
        }


        /// <summary>
        /// A winner that is neither the local player nor their opponent, such as None, is shown as
        /// a draw.
        /// </summary>
        void ShowGameOverScreen(UserObject.Owner winner_)
        {
            RWDebug.Log("Game has ended! The winner is: " + winner_);
            if (RWNetworkManager.GetMyPlayer() == winner_)
            {
                EndGameResultsDisplay.Show(EndGameResultsDisplay.Results.Win);
            }
            else if (winner_ == OwnerTools.GetOpponent(RWNetworkManager.GetMyPlayer()))
            {
                EndGameResultsDisplay.Show(EndGameResultsDisplay.Results.Lose);
            }
            else
            {
                EndGameResultsDisplay.Show(EndGameResultsDisplay.Results.Draw);
            }
        }



        /// <summary>
        /// Refreshes each player's power-points display from their board, with or without
        /// animation.
        /// </summary>
        public void RefreshTotalPowerPointsDisplay(bool bAnimate_)
        {
            foreach (var item in RWUtils.GetPlayers())
            {
                OwnerTools.GetBoardMB(item).PowerPointsDisplay.RefreshBoardDisplayPowerPoints(bAnimate_);
            }

        }

        /// <summary>
        /// Loops over owner values 0 and 1, cast to UserObject.Owner, and resets each board's
        /// display through the concrete UserBoard type.
        /// </summary>
        public void ResetPowerPointsDisplay()
        {
            for (int i = 0; i < 2; ++i)
            {
                ((UserBoard)GameManagerFunctions.GetUserBoard(this, (UserObject.Owner)i)).ResetPowerPointsDisplay();
            }
        }

        public void RefreshEverythingView()
        {
            RefreshTotalPowerPointsDisplay(true);
            GameCard.RefreshVisualEffects(true);

        }


        /// <summary>
        /// Runs and clears the one-shot round hook and waits for a hold in tutorial or campaign.
        /// Displays are reset, except in tutorial round 1, and every board is reset for the new
        /// round. The round rules then start, possibly after enemy-pass notifiers: first in the
        /// opening round when player 2 passed last, then when the local player passed and the
        /// opponent passed last. With notifications off the rules start at once.
        /// </summary>
        public IEnumerator StartNewRoundView()
        {
            if (this.OnNextRoundBeginViewAction != null)
            {
                this.OnNextRoundBeginViewAction();
                this.OnNextRoundBeginViewAction = null;
            }

            if (TutorialManager.InTutorialMode == true || GameManager.BInCampaign == true)
            {
                yield return StartCoroutine(GameManager.HoldGameIfNeeded());
            }

            if (TutorialManager.InTutorialMode == true && this.CurrentRound == 1)
            {
                //this hack has been done to avoid creation of an additional condition and/or a function - so be careful if you'd change stuff, because this line of code must never be executed!
            }
            else
            {
                this.ResetPowerPointsDisplay();
                this.RefreshTotalPowerPointsDisplay(false);
            }
            foreach (UserObject.Owner player in RWUtils.GetPlayers())
            {
                UserBoardFunctions.ResetForNewRound(OwnerTools.GetBoard(player));
            }

            if (SingleplayerGameManager.BDontShowNotifications == true)
            {
                GameManagerFunctions.StartNewRoundImplement(this);
            }
            else
            {

                System.Action OnFinishBeforeRoundNotify = delegate ()
                {

                    // Wraps the round start so it can run either now or when the enemy-pass
                    // notifier's hide tween ends.
                    System.Action implement = delegate ()
                    {
                        GameManagerFunctions.StartNewRoundImplement(this);
                    };
                    if (OwnerTools.GetBPassed(RWNetworkManager.GetMyPlayer()) == true)
                    {
                        if (this.LastPlayerPassed == OwnerTools.GetOpponent(RWNetworkManager.GetMyPlayer()))
                        {
                            TurnChangeNotifierDisplay.AddToOnFinishForNextHideTween(implement);
                            TurnChangeNotifierDisplay.Show(TurnChangeNotifierDisplay.Type.EnemyPass);
                        }
                        else
                        {
                            implement();
                        }
                    }
                    else
                    {
                        implement();
                    }
                };



                if (this.IsFirst == true)
                {
                    if (LastPlayerPassed == UserObject.Owner.Player2)
                    {
                        TurnChangeNotifierDisplay.AddToOnFinishForNextHideTween(OnFinishBeforeRoundNotify);

                        TurnChangeNotifierDisplay.Show(TurnChangeNotifierDisplay.Type.EnemyPass);
                    }
                    else
                    {
                        OnFinishBeforeRoundNotify();
                    }

                }
                else
                {
                    OnFinishBeforeRoundNotify();
                }
            }
            // Cleared on every call, so the player 2 pass check above runs only in the first
            // round.
            this.IsFirst = false;

            yield return null;

        }


        /// <summary>
        /// Rebuilds the view after a saved game image is applied. It clears the change-in-progress
        /// flags and refreshes every card. Interactivity, glow and effects follow. For each player
        /// it sets turn fire, first- and second-win effects from Wins above 0 and above 1, power
        /// points recalculated before display, the pass effect and the avatar. Zone effects are
        /// cleared and then built again from the applied abilities.
        /// </summary>
        public void RefreshAfterApplyingGameImage()
        {
            this.BTurnChangingInProgress = false;
            this.BRoundChangingInProgress = false;

            RWUtils.ForEachValue(this.AllCardsInGame, delegate (IGameCard item_)
            {
                GameCard gameCard_ = (GameCard)item_;
                gameCard_.RefreshAfterApplyingGameImage();

            });
            GameCard.RefreshInteractionPermissions();
            BattleFieldSection.MarkAsNeedToGlowOrNotForAllSections();
            GameCard.RefreshVisualEffects(false);
            BattleFieldSection.RefreshVisualEffects();

            foreach (UserObject.Owner item in RWUtils.GetPlayers())
            {
                
                OwnerTools.ShowTurnFireEffect(item, this.CurrentPlayerTurn == item);
                OwnerTools.ShowWinOneEffect(item, OwnerTools.GetBoard(item).Wins > 0);
                OwnerTools.ShowWinTwoEffect(item, OwnerTools.GetBoard(item).Wins > 1);
                UserBoardFunctions.RecalculateCardsPowerPoints(OwnerTools.GetBoard(item));
                OwnerTools.GetPowerPointsDisplay(item).RefreshBoardDisplayPowerPoints(false);
                OwnerTools.ShowPassEffect(item, OwnerTools.GetBoard(item).BPlayerPressedPass);
                ((UserActiveHero)OwnerTools.GetActiveHero(item)).RefreshAvatarAppearance();
            }
            PassButton.RefreshAfterApplyingGameImage();

            ResetBoardEffects();
            foreach (AppliedAbility item in this.AppliedAbilities)
            {
                // HoldArea shows Firewall on the Strength section, CumulativeAttack shows Blizzard
                // on Agility and CumulativeDefense shows Thunderstorm on Intelligence. Each is
                // activated for a player when a battlefield card sits in a section flagged with a
                // weather ability. The already-applied check stops a second card in the same
                // section from adding the effect twice.
                if (item.MyAbility.ID == ID.HoldArea)
                {
                    foreach (UserObject.Owner player_ in RWUtils.GetPlayers())
                    {
                        foreach (var card_ in UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(player_), Card.Affiliation.Strength).Cards)
                        {
                            if (GameCardFunctions.GetInBattleField(card_) == true &&
                              ((IBattleFieldSection)card_.CurrentDropZone).BHaveWeatherAbilityOnMe == true && VisualEffectsManager.Instance.GetIsEffectAppliedToZone(VisualEffectsManager.VisualEffectType.Firewall, Card.Affiliation.Strength, player_) == false)
                            {
                                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Firewall, null, null, player_, Card.Affiliation.None);
                            }
                        }
                    }
                }
                else if (item.MyAbility.ID == ID.CumulativeAttack)
                {
                    foreach (UserObject.Owner player_ in RWUtils.GetPlayers())
                    {
                        foreach (var card_ in UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(player_), Card.Affiliation.Agility).Cards)
                        {
                            if (GameCardFunctions.GetInBattleField(card_) == true &&
                              ((IBattleFieldSection)card_.CurrentDropZone).BHaveWeatherAbilityOnMe == true && VisualEffectsManager.Instance.GetIsEffectAppliedToZone(VisualEffectsManager.VisualEffectType.Blizzard, Card.Affiliation.Agility, player_) == false)
                            {
                                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Blizzard, null, null, player_, Card.Affiliation.None);
                            }
                        }
                    }
                }
                else if (item.MyAbility.ID == ID.CumulativeDefense)
                {
                    foreach (UserObject.Owner player_ in RWUtils.GetPlayers())
                    {
                        foreach (var card_ in UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(player_), Card.Affiliation.Intelligence).Cards)
                        {
                            if (GameCardFunctions.GetInBattleField(card_) == true &&
                                ((IBattleFieldSection)card_.CurrentDropZone).BHaveWeatherAbilityOnMe == true && VisualEffectsManager.Instance.GetIsEffectAppliedToZone(VisualEffectsManager.VisualEffectType.Thunderstorm, Card.Affiliation.Intelligence, player_) == false)
                            {
                                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Thunderstorm, null, null, player_, Card.Affiliation.None);
                            }
                        }
                    }
                }
                else if (item.MyAbility.ID == ID.UnhallowedGround)
                {
                    // UnhallowedGround is checked per section rather than per card: every section
                    // flagged for it that lacks the effect gets it with that section's own
                    // affiliation.
                    foreach (UserObject.Owner player_ in RWUtils.GetPlayers())
                    {
                        var elements_ = UserBattleFieldFunctions.GetSections(OwnerTools.GetBattleField(player_)).Values;
                        foreach (var element_ in elements_)
                        {
                            if (((IBattleFieldSection)element_).BHaveUnhallowedGroundOnMe == true && VisualEffectsManager.Instance.GetIsEffectAppliedToZone(VisualEffectsManager.VisualEffectType.UnhallowedGround, ((IBattleFieldSection)element_).MyAffiliation, player_) == false)
                            {

                                Card.Affiliation affiliation_ = ((IBattleFieldSection)element_).MyAffiliation;
                                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.UnhallowedGround, null, null, player_, affiliation_);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Turns the previous player's fire off before turning the current one on. When both are
        /// the same player, the effect therefore ends up on.
        /// </summary>
        public void UpdateTurnFireEffect()
        {
            OwnerTools.ShowTurnFireEffect(_previousPlayerTurn, false);
            OwnerTools.ShowTurnFireEffect(_currentPlayerTurn, true);
        }
        /// <summary>
        /// Only MonoBehaviour-backed cards are checked, through GameCardFunctions.IsMB. It stops at
        /// the first card still animating.
        /// </summary>
        public bool GetBGameCardsAnimationsInProgress()
        {
            foreach (var item in this.AllCardsInGame.Values)
            {
                if (GameCardFunctions.IsMB(item) == true)
                {
                    if(((GameCard)item).BAnimationInProgress == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Same scan as above for running tweens.
        /// </summary>
        public bool GetBGameCardsTweensInProgress()
        {
            foreach (var item in this.AllCardsInGame.Values)
            {
                if (GameCardFunctions.IsMB(item) == true)
                {
                    if (((GameCard)item).BTweensInProgress == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Does nothing unless a hold is active. While a tutorial message is visible it waits
        /// without advancing the timer, so the hold can last as long as the message stays up.
        /// Otherwise, after more than 15 s of accumulated frame time it logs, clears BHoldGame and
        /// continues.
        /// </summary>
        public static IEnumerator HoldGameIfNeeded()
        {
            if (GameManager.BHoldGame == true)
            {
                float safeTimer_ = 0;

                RWDebug.Log("Game is holding...");
                float maxTimeToWait_ = 15;
                while (GameManager.BHoldGame == true)
                {
                    if ((TutorialManager.InTutorialMode == true) && (TutorialMessage.IsVisible == true))
                    {
                        yield return null;
                        continue;
                    }
                    if (safeTimer_ > maxTimeToWait_)
                    {
                        RWDebug.LogError("1643 Safe timer was needed! (passed " + maxTimeToWait_ + " seconds)");
                        GameManager.BHoldGame = false;
                        break;
                    }
                    safeTimer_ += Time.deltaTime;

                    yield return null;
                }
                RWDebug.Log("Game done holding!");
            }
        }




        /// <summary>
        /// Waits up to about 10 s for any turn notifier to close and, on timeout, ends without
        /// showing anything or registering onShow_. On the local player's turn the delay is 0 when
        /// the opponent has passed, the round-to-turn delay on turn 1 and the normal delay
        /// otherwise. On the opponent's turn the delay is always 0. onStartShowing_ then runs and
        /// the matching notifier is shown.
        /// </summary>
        public IEnumerator InitiateNotificationsForNewTurn(System.Action onStartShowing_, System.Action onShow_)
        {
            float safeTimer_ = 0;
            while (TurnChangeNotifierDisplay.GetIsVisible() == true)
            {
                yield return null;
                safeTimer_ += Time.deltaTime;
                if(safeTimer_ > 10)
                {
                    yield break;
                }
            }
            TurnChangeNotifierDisplay.AddToOnFinishForNextShowTween(onShow_);
            float delay_ = 0;

            // Read from the opponent of the current turn owner, so it is the other side's pass
            // that produces the enemy-pass banner. It is only used when it is the local player's
            // turn.
            bool bShowEnemyPass_ = OwnerTools.GetBoard(OwnerTools.GetOpponent(_currentPlayerTurn)).BPlayerPressedPass;
                bool bMyTurn_ = GameManagerFunctions.GetIsMyTurn(this);
                if (bMyTurn_ == true)
                {
                    if (bShowEnemyPass_ == true)
                    {
                        delay_ = 0;
                    }
                    else if (CurrentTurn == 1)
                    {
                        delay_ = Constants.DELAY_BETWEEN_ROUND_AND_TURN_CHANGE_NOTIFIER;
                    }
                    else
                    {
                        delay_ = Constants.DELAY_BEFORE_TURN_CHANGE_NOTIFIER;
                    }
                }
                yield return CoroutinesYieldsCollection.GetForDuration(delay_);
                if (onStartShowing_ != null)
                {
                    onStartShowing_();
                }

                if (bMyTurn_ == true)
                {
                    if (bShowEnemyPass_ == true)
                    {
                        TurnChangeNotifierDisplay.Show(TurnChangeNotifierDisplay.Type.EnemyPass);

                        // Shown with the enemy-pass notifier, so the opponent's pass label fades
                        // in at the same moment.
                        OpponentPassLabel.FadeIn();



                    }
                    else
                    {
                        TurnChangeNotifierDisplay.Show(TurnChangeNotifierDisplay.Type.YourTurn);
                    }
                }
                else
                {

                    
                        TurnChangeNotifierDisplay.Show(TurnChangeNotifierDisplay.Type.EnemyTurn);


                }


            yield break;
        }
        /// <summary>
        /// Refreshes card visuals, animating power points if asked, and then section visuals.
        /// </summary>
        public void RefreshVisualEffects(bool bAnimatePowerPoints_)
        {
            GameCard.RefreshVisualEffects(bAnimatePowerPoints_);
            BattleFieldSection.RefreshVisualEffects();
        }

        /// <summary>
        /// Passes None for both affiliation and owner to DestroyEffectZone. Without a
        /// VisualEffectsManager it returns without doing anything.
        /// </summary>
        public void ResetBoardEffects()
        {
            if(RWUtils.IsNull(VisualEffectsManager.Instance, "1764") == true)
            {
                return;
            }
            VisualEffectsManager.Instance.DestroyEffectZone(Card.Affiliation.None, UserObject.Owner.None);
        }


        /// <summary>
        /// Returns the scene instance's transform whatever object it is called on, and null when
        /// there is none.
        /// </summary>
        public Transform GetTransform()
        {
            if(RWUtils.IsNull(GameManager.instance, "1770") == true)
            {
                return null;
            }
            return GameManager.instance.transform;
        }
        /// <summary>
        /// Writes the backing fields directly, so the starting player also becomes the coin-toss
        /// winner.
        /// </summary>
        public void SetFirstTurnPlayer(UserObject.Owner player_)
        {
            RWDebug.LogWarning("SetFirstTurnPlayer: " + player_);
            this._currentPlayerTurn = player_;
            this._coinTossingWinner = player_;
        }


        /// <summary>
        /// Plays player 1's announcing emote first and starts player 2's from its completion
        /// callback, so the two never overlap. Player 2 uses animation index 1 when both players
        /// have the same hero ID and 0 otherwise. A missing panel for either player ends the
        /// sequence.
        /// </summary>
        public static void PlayHeroesEmotesAnnouncing()
        {

            HeroPlayEmotesPanel firstPlayerEmotePannel = HeroPlayEmotesPanel.Get(RWUtils.P1);
            
            if (RWUtils.IsNull(firstPlayerEmotePannel, "1") == true)
            {
                return;
            }
            firstPlayerEmotePannel.PlayEmote(HeroEmoteType.Announcing, delegate ()
            {
                HeroPlayEmotesPanel secondPlayerEmotePannel = HeroPlayEmotesPanel.Get(RWUtils.P2);
                if (RWUtils.IsNull(secondPlayerEmotePannel, "2") == true)
                {
                    return;
                }
                int animationIndexBeforeCapacityReset = OwnerTools.GetHeroID(RWUtils.P1) != OwnerTools.GetHeroID(RWUtils.P2) ? 0 : 1;
                secondPlayerEmotePannel.PlayEmote(HeroEmoteType.Announcing, null, animationIndexBeforeCapacityReset);
            }, 0);
        }



        /// <summary>
        /// Checks the game's middle grid first, then each player's grid, and returns true at the
        /// first valid grid that is visible.
        /// </summary>
        public static bool GetIsThereAnyMiddleGridVisible()
        {
            GameMiddleGrid grid_ = GameManager.GetRealGameMiddleGrid();
            if (RWUtils.IsValid(grid_, "1783") == true && GameManager.GetRealGameMiddleGrid().IsVisible)
            {
                return true;
            }
            foreach (var player_ in RWUtils.GetPlayers())
            {
                UserMiddleGrid userMiddleGrid_ = OwnerTools.GetMiddleGridMB(player_);
                if (RWUtils.IsValid(userMiddleGrid_, "1795") == true)
                {
                    if (userMiddleGrid_.IsVisible)
                    {
                        return true;
                    }
                }
            }
            return false;
        }



        /// <summary>
        /// Reads the grid from RWUtils.GManager. It returns null when that manager or its grid is
        /// missing, or when the grid is any IGameMiddleGrid other than the concrete GameMiddleGrid.
        /// </summary>
        public static GameMiddleGrid GetRealGameMiddleGrid()
        {
            if(RWUtils.IsNull(RWUtils.GManager, "1") == true)
            {
                return null;
            }
            IGameMiddleGrid grid_ = RWUtils.GManager.MiddleGrid;
            if(RWUtils.IsNull(grid_, "1718 grid_") == true)
            {
                return null;
            }
            if (grid_ is GameMiddleGrid)
            {
                return (GameMiddleGrid)grid_;
            }
            return null;
        }
    }
}
