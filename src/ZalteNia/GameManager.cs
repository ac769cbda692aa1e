/*
 * Runs one card match in a Unity scene. The component stored in the static instance field holds
 * turn, round, card-registry and display state, while static members hold per-match flags, move
 * counters, spectator data and analytics match data; ResetStaticVariables renews these when the
 * component is destroyed. Awake seeds the shared random generator, and Start begins online matches
 * through InitiateGameCoroutine, which waits for both players to load, creates cards and announces
 * the match. Turn and round view coroutines wait on hold flags, card animations and queued actions
 * before handing off to GameManagerFunctions, and the nested SyncOperationsHandler and
 * RedrawHandler keep readiness dictionaries that both players must fill before a paused flow
 * continues. EndGameRealGame and FinishGameCoroutine close the match, report results and show the
 * end screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameSparks.Core;
using UnityEngine;
using Random = UnityEngine.Random;
using GameSparks.Api.Messages;
using UnityEngine.SceneManagement;
using ZalteNia.UserControllers.UserAvatars;

namespace  ZalteNia
{
    /// <summary>
    /// Implements IGameManager for the real, visible match. While the opponent AI simulates,
    /// GetInterfaceInstance returns the simulation manager instead, so code that goes through Me
    /// works on both.
    /// </summary>
    public class GameManager : MonoBehaviour, IGameManager
    {
        /// <summary>
        /// Set in Awake. OnDestroy clears it only when it still points at the destroyed object, and
        /// GetRealGameInstance refills it through a scene search while in game.
        /// </summary>
        private static GameManager instance;
        
        
        /// <summary>
        /// Simulation counterpart that GetInterfaceInstance returns during AI simulation; read and
        /// written through the static SimulationGameManager property.
        /// </summary>
        GameManagerSM _simulationGameManager;
        public bool BWaitingForEndTurnMessage;
        /// <summary>
        /// While true, EndCurrentTurnView pauses before ending the turn. It waits on this flag
        /// through RWUtils.WaitWhile and then clears it, so a flag left set does not hold the next
        /// turn as well.
        /// </summary>
        public bool BHoldTurnEnd;
        public static GameManagerImage GameImageForSpectate;
        /// <summary>
        /// One-shot hook: OnTurnBeginView runs it at the start of the next turn view and then drops
        /// it.
        /// </summary>
        public Action OnNextPreBeginTurnAction;
        /// <summary>
        /// Static one-shot hook run once in Start. OnDestroy also clears it, so it cannot carry
        /// over into the next match scene.
        /// </summary>
        public static Action OnNextGameManagerStartFunctionExecute;
        public Action OnOtherPlayerDoneRedrawing;

        /// <summary>
        /// EndCurrentTurnView copies and clears this list before running it, so actions added while
        /// the list runs wait for the following turn end. Each entry runs its action and then holds
        /// the turn end for its own duration.
        /// </summary>
        public List<DelayAction> OnNextPreEndTurnActions = new List<DelayAction>();
        /// <summary>
        /// Turns whose timer ran out, identified by round and turn. GetBCurrentTurnEndedByTime
        /// searches it for the current round and turn.
        /// </summary>
        public List<TurnInfo> TurnsTimeEnded = new List<TurnInfo>();
        /// <summary>
        /// HandleTimeUp records each round/turn pair here, so time-up handling runs at most once
        /// per turn even though CheckMatchStatus polls every few seconds.
        /// </summary>
        public List<TurnInfo> CalledTimeUpForTurns = new List<TurnInfo>();
        /// <summary>
        /// Sent to analytics just before the match result is reported in FinishGameCoroutine.
        /// </summary>
        public List<int> PlayedCardsIds = new List<int>();
        public static List<NetworkHandler.DataType> DurableNetworkActionsInProgress = new List<NetworkHandler.DataType>();
        /// <summary>
        /// Filled by GenerateCurrentMatchDetailsForGameAnalytics before SendGameAnalytics passes it
        /// to SendMatchStarted.
        /// </summary>
        public static string LastMatchDetailsForGameAnalyticsGenerated = string.Empty;
        
         public static bool BMuteOpponentEmotes = false;
        /// <summary>
        /// Static gate for PerformActionInQueue: one queued action and its wait run at a time
        /// across all GameManager objects. EndCurrentTurnView and ResetStaticVariables force it
        /// back to false.
        /// </summary>
        private static bool BQueueActionInProgress = false;

        public static string WaitingForGameImageFromPlayerId = string.Empty;
        /// <summary>
        /// Move numbers the opponent has confirmed. WaitForOpponentToAproveLastMove waits until
        /// lastMoveToOpponent shows up here.
        /// </summary>
        public static List<int> ReceivedByOpponentMoves = new List<int>();
        public static List<int> ReceivedByPlayerMoves = new List<int>();
        
        
        private bool _bReadyForGameImageSampling = false;
        
        //for turn sync message
        private bool _bSyncCheckCompleted = false;
        public int CurrentTurnMovesCounter;
        /// <summary>
        /// Counted up and reset through the methods below; GetSyncCheckFailuesCounterValue returns
        /// it as a float.
        /// </summary>
        private int _syncCheckFailuesCounter = 0;
        
        public static int SendDataCounter = 0;
        
        
        /// <summary>
        /// Takes effect only when RWDebug.IsDebug is also on (see BDebuggingMode). Its true default
        /// makes such sessions count as offline through BOfflineMode unless something sets it to
        /// false.
        /// </summary>
        private static bool _bDebuggingMode = true;
        private static bool _bForceDebuggerInRealGame = false;
        public static string SpectateModeMatchId;
        public static List<string> SpectatingFriendsIDs = new List<string>();
        private bool _bHoldGame;
        /// <summary>
        /// Replaced with a new dictionary in ResetStaticVariables. Inside SyncOperationsHandler,
        /// the name ReadyPlayers refers to that class's own per-state dictionary, which hides this
        /// one.
        /// </summary>
        public static Dictionary<UserObject.Owner, bool> ReadyPlayers = new Dictionary<UserObject.Owner, bool>();

        public DateTime startedGame;
        /// <summary>
        /// These before-match values are captured in InitiateGameCoroutine before cards are
        /// created. The race values are skipped in the tutorial, and also when the deck's race has
        /// no entry in the player's races.
        /// </summary>
        public long ratingBeforeMatch;
        public long xpBeforeMatch;
        public long xpToNextLevelBeforeMatch;
        public long xpToLastLevelBeforeMatch;
        public long levelBeforeMatch;
        public int lastRoundMyplayerPowerPoints;
        public int lastRoundOpponentplayer2PowerPoints;
        [NonSerialized]
        public bool BEndGameDueToOpponentDisconnection;
        /// <summary>
        /// Server-side match record. InitSpectateModeData builds it from match data, and
        /// SendMatchImageToSpectator needs its SourceGSData before it can send.
        /// </summary>
        public static RWMatch serverMatchData;
        /// <summary>
        /// Per-match counters and texts that are reported with the result. InitiateMatchData
        /// creates them, and they are written through the Update/Add helpers below, which do
        /// nothing in tutorial or debugging mode.
        /// </summary>
        public static Dictionary<Constants.MatchDataKeys, double> MatchDataNumbers;
        public static Dictionary<Constants.MatchDataKeys, string> MatchDataStrings;

        /// <summary>
        /// The first match of a run has its match data too; ResetStaticVariables renews it after each match.
        /// </summary>
        static GameManager()
        {
            InitiateMatchData();
        }

        /// <summary>
        /// Pairs an action with the pause that follows it; used for queued pre-end-turn steps.
        /// </summary>
        public class DelayAction
        {
            private Action _action;
            private float _duration;

            public DelayAction(Action action_, float duration_)
            {
                _action = action_;
                _duration = duration_;
            }

            /// <summary>
            /// Runs the action through RWUtils.Run first, then yields the wait, so a caller that
            /// yields this coroutine resumes duration seconds after the action ran.
            /// </summary>
            public IEnumerator Execute()
            {
                RWUtils.Run(_action);
                yield return CoroutinesYieldsCollection.GetForDuration(_duration);
            }
        }

        /// <summary>
        /// Identifies a turn by round and turn number plus the player concerned. The lookups in
        /// this class match on round and turn only.
        /// </summary>
        public class TurnInfo
        {
            public int round;
            public int turn;
            public UserObject.Owner player;
        }

        /// <summary>
        /// Records which card triggered a pending click ability, together with its click
        /// permissions. It keeps the card's unique id rather than the card, and GetByCard resolves
        /// the id when the card is needed.
        /// </summary>
        public class ClickAbilitiesParams
        {
            public int byCardUniqueID;
            public Ability.ClickPermissions clickPermissions;

            public ClickAbilitiesParams()
            {
            }

            /// <summary>
            /// Copies both fields from the source; GetCopy builds its result through this
            /// constructor.
            /// </summary>
            public ClickAbilitiesParams(ClickAbilitiesParams params_)
            {
                byCardUniqueID = params_.byCardUniqueID;
                clickPermissions = params_.clickPermissions;
            }

            /// <summary>
            /// Looks the card up by unique id on each call. If no card has that id, it logs an
            /// error and returns null, so callers must handle null.
            /// </summary>
            public IGameCard GetByCard()
            {
                IGameCard card_ = GameCard.GetByUniqueID(byCardUniqueID);
                if (card_ == null) {
                    RWDebug.LogError("GameManger.ClickAbilitiesParams.GetByCard: Card is null for unique id: " + byCardUniqueID);
                }
                return card_;
            }

            public ClickAbilitiesParams GetCopy()
            {
                return new ClickAbilitiesParams(this);
            }
        }

        public enum CardType
        {
            Logic = 0,
            Option = 1,
            Dummy = 2,
            Presentor = 3,
        }

        /// <summary>
        /// Holds a flow until both players report the same state. Each side marks itself ready
        /// under the string from GetMD5ForCurrentState, and the wait ends when both owners are
        /// marked under the local state's key. Readiness recorded under any other key does not
        /// satisfy the wait.
        /// </summary>
        public class SyncOperationsHandler    {
            /// <summary>
            /// Clears only this class's per-state dictionary, not GameManager.ReadyPlayers.
            /// </summary>
            public static void ResetStaticVariables() {
                ReadyPlayers.Clear();
            }

            /// <summary>
            /// Online, the state string goes to the opponent; offline, the opponent is marked ready
            /// locally so the condition passes on the first poll. The local player is marked in
            /// both cases before polling starts. Example from SyncBeforeContinueIfNeeded: a limit
            /// of 60 and a message delay of 3 show the waiting message after 3 seconds with 57
            /// seconds left.
            /// </summary>
            public static void Start(Action onFinish_, int timeLimit_, Action onTimeUp_, int timeBeforeShowWaitMssage_)
            {
                string state_ = NetworkHandler.GameState.GetMD5ForCurrentState();

                if (GameManager.BOnlineMode) {
                    RWNetworkManager.TellOpponentIAmReadyGeneric(state_);
                } else {
                    AddToReady(RWUtils.Opponent, state_);
                }
                AddToReady(RWUtils.Me, state_);

                // Evaluated again on every poll until it returns true or the time limit passes.
                Func<bool> conditionFunc = () =>  {
                    if (!GetBAreBothPlayersReady(state_)) {
                        if (RWDebug.IsDebug) {
                            RWDebug.Log("Waiting for other player...");
                        }
                        return false;
                    }

                    return true;
                };

                ContinueRedrawRoutineWhenPossible(conditionFunc, onFinish_, timeLimit_, onTimeUp_, timeBeforeShowWaitMssage_);
            }

            /// <summary>
            /// Starts a timer that shows the waiting message, with the remaining time, after
            /// timeBeforeShowWaitMssage_ seconds, and polls the condition every 0.5 s up to
            /// timeLimit_. On success it stops the timer, hides the message if it appeared, and
            /// runs the continuation 0.5 s later; onTimeUp_ goes to the wait helper for the
            /// time-limit case.
            /// </summary>
            static void ContinueRedrawRoutineWhenPossible(Func<bool> condition_, Action continueAction_, 
                    int timeLimit_, Action onTimeUp_, int timeBeforeShowWaitMssage_)
            {
                // Captured by both lambdas, so the success path hides the message only when the
                // timer actually showed it.
                bool bTimerFired_ = false;
                Coroutine timer_ =  RWUtils.SetTimer(GameManager.MB, timeBeforeShowWaitMssage_, () => { 
                    bTimerFired_ = true;
                    WaitingForOtherPlayerMessage.Show(timeLimit_ - timeBeforeShowWaitMssage_);
                });

                RWUtils.WaitForConditionBeforeExecute(GameManager.MB, 
                       () =>
                {
                    RWUtils.Stop(timer_, GameManager.MB);
                    if (bTimerFired_) {
                        WaitingForOtherPlayerMessage.Hide();
                    }
                    RWUtils.SetTimer(GameManager.MB, continueAction_, 0.5f);
                },
                condition_,
                0.5f, 
                timeLimit_,
                "GM2224",
                onTimeUp_);
            }


            /// <summary>
            /// Maps a state string to the owners marked ready for it. Marking an owner twice just
            /// overwrites its true entry.
            /// </summary>
            public static Dictionary<string, Dictionary<UserObject.Owner, bool>> ReadyPlayers =
                new Dictionary<string, Dictionary<UserObject.Owner, bool>>();

            /// <summary>
            /// Checks only the given state's entry, which must hold both Me and Opponent. A missing
            /// or null entry gives false.
            /// </summary>
            public static bool GetBAreBothPlayersReady(string state_)
            {
                return RWUtils.Get(ReadyPlayers, x => {
                    if (!x.ContainsKey(state_) || x[state_] == null) {
                        return false;
                    } else {
                        return x[state_].ContainsKey(RWUtils.Me) && x[state_].ContainsKey(RWUtils.Opponent);
                    }
                });
            }

            /// <summary>
            /// A null or empty state is filed under the key Generic, so the dictionary is never
            /// given a null key, which it would reject with an exception.
            /// </summary>
            public static void AddToReady(UserObject.Owner player_, string state_)
            {
                if (state_.GetIsNullOrEmpty("1")) {
                    state_ = "Generic";
                }
                
                RWUtils.Do(ReadyPlayers, x => {
                    if (!x.ContainsKey(state_) || x[state_] == null) {
                        x[state_] = new Dictionary<UserObject.Owner, bool>();
                    }
                    x[state_][player_] = true;
                });
            }
        }

        /// <summary>
        /// Coordinates the start-of-round redraw in two phases keyed by round number. First both
        /// players are marked ready to redraw and the local player redraws through the carousel;
        /// then both must be marked finished before onFinish_ runs. Each phase also waits for card
        /// movements to settle. Offline, the local side marks the opponent itself; online, the
        /// opponent's finish is added by OnOpponentDoneRedraw.
        /// </summary>
        public class RedrawHandler
        {
            public static Dictionary<int, Dictionary<UserObject.Owner, bool>> ReadyToRedrawPlayersForRounds =
                new Dictionary<int, Dictionary<UserObject.Owner, bool>>();
            public static Dictionary<int, Dictionary<UserObject.Owner, bool>> FinishedRedrawPlayersForRounds =
                new Dictionary<int, Dictionary<UserObject.Owner, bool>>();
            /// <summary>
            /// Game states the opponent reported when finishing a redraw, appended by
            /// OnOpponentDoneRedraw.
            /// </summary>
            public static List<NetworkHandler.GameState> OpponentDoneRedrawsGameStates = new List<NetworkHandler.GameState>();

            /// <summary>
            /// Clears the per-round dictionaries and the opponent state list, keeping the same
            /// collection objects.
            /// </summary>
            public static void ResetStaticVariables()
            {
                ReadyToRedrawPlayersForRounds.Clear();
                FinishedRedrawPlayersForRounds.Clear();
                OpponentDoneRedrawsGameStates.Clear();
            }

            /// <summary>
            /// Online and not spectating, this tells the opponent the client is ready. In every
            /// other case (offline or spectating) it marks the opponent ready locally. It then
            /// waits for both ready marks for the current round and for card movements to end, and
            /// only then calls ImplementRedrawForNewRound.
            /// </summary>
            public static void StartRedrawForCurrentRoundRoutine(Action onFinish_)
            {
                if (GameManager.BOnlineMode && !GameManager.BSpectateMode) {
                    RWNetworkManager.TellOpponentIAmReadyToRedrawForNewRound(GameManager.MeMB.CurrentRound);
                } else {
                    AddToReadyToRedrawForRound(RWUtils.Opponent, GameManager.MeMB.CurrentRound);
                }
                AddToReadyToRedrawForRound(RWUtils.Me, GameManager.MeMB.CurrentRound);

                // Reads CurrentRound on each poll, so if the round changes during the wait, the
                // key being checked changes with it.
                Func<bool> conditionFunc_ = () => {
                    if (!GetBAreBothPlayersReadyForRedrawForRound(GameManager.MeMB.CurrentRound)) {
                        if (RWDebug.IsDebug) {
                            RWDebug.Log("Waiting for other player to be ready for redraw...");
                        }
                        return false;
                    }
                    if (!GetBCanRedrawRoutineContinue()) {
                        return false;
                    }
                    return true;
                };

                ContinueRedrawRoutineWhenPossible(conditionFunc_, () => {
                    ImplementRedrawForNewRound(onFinish_);
                });
            }

            /// <summary>
            /// Follows the same pattern as the sync helper but with fixed values: the message
            /// appears after 5 seconds, polling runs every 0.5 s up to 10, there is no time-up
            /// action, and the continuation runs 0.5 s after success.
            /// </summary>
            static void ContinueRedrawRoutineWhenPossible(Func<bool> condition_, Action continueAction_)
            {
                bool bTimerFired_ = false;
                Coroutine timer_ = RWUtils.SetTimer(GameManager.MB, 5f, () => {
                    bTimerFired_ = true;
                    WaitingForOtherPlayerToFinishRedrawMessage.Show();
                });

                RWUtils.WaitForConditionBeforeExecute(GameManager.MB,
                    () => {
                        RWUtils.Stop(timer_, GameManager.MB);
                        if (bTimerFired_) {
                            WaitingForOtherPlayerToFinishRedrawMessage.Hide();
                        }
                        RWUtils.SetTimer(GameManager.MB, continueAction_, 0.5f);
                    },
                    condition_,
                    0.5f,
                    10f,
                    "GM516",
                    null);
            }

            /// <summary>
            /// A player with an empty hand or an empty deck skips the carousel and goes straight to
            /// the finished phase. Otherwise, finishing waits for the carousel's done callback.
            /// </summary>
            static void ImplementRedrawForNewRound(Action onFinish_)
            {
                if (OwnerTools.GetHand(RWUtils.Me).Cards.Count == 0 || OwnerTools.GetDeck(RWUtils.Me).Cards.Count == 0) {
                    FinishRedrawForNewRound(onFinish_);
                } else {
                    RedrawCardsCarousel.Show(OwnerTools.GetHand(RWUtils.Me).Cards, () => {
                        FinishRedrawForNewRound(onFinish_);
                    });
                }
            }

            /// <summary>
            /// The local side marks the opponent as finished only in offline mode. Online,
            /// including spectate mode, the opponent's finish mark is left to OnOpponentDoneRedraw.
            /// </summary>
            static void FinishRedrawForNewRound(Action onFinish_)
            {
                if (GameManager.BOfflineMode) {
                    AddToFinishedRedrawPlayersForRounds(RWUtils.Opponent, GameManager.MeMB.CurrentRound);
                }
                AddToFinishedRedrawPlayersForRounds(RWUtils.Me, GameManager.MeMB.CurrentRound);

                Func<bool> conditionFunc_ = () => {
                    if (!GetBAreBothPlayersFinishedRedrawPlayersForRounds(GameManager.MeMB.CurrentRound)) {
                        if (RWDebug.IsDebug) {
                            RWDebug.Log("Waiting for other player to finish redraw...");
                        }
                        return false;
                    }
                    if (!GetBCanRedrawRoutineContinue()) {
                        return false;
                    }
                    return true;
                };

                ContinueRedrawRoutineWhenPossible(conditionFunc_, onFinish_);
            }

            /// <summary>
            /// Returns false while any card is animating, returning to hand or moving from deck to
            /// hand. GetBAreAllCardsFitCondition returns true as soon as one card matches.
            /// </summary>
            static bool GetBCanRedrawRoutineContinue()
            {
                bool bCardsInProgress_ = GameManager.MeMB.GetBAreAllCardsFitCondition(lCard_ => {
                    if (lCard_.BAnimationInProgress) {
                        return true;
                    }
                    if (lCard_.BReturningToHandInProgress) {
                        return true;
                    }
                    if (lCard_.BDeckToHandInProgress) {
                        return true;
                    }
                    return false;
                });

                if (bCardsInProgress_) {
                    if (RWDebug.IsDebug) {
                        RWDebug.Log("Waiting for cards to finish their progresses...");
                    }
                    return false;
                }

                return true;
            }

            public static bool GetBAreBothPlayersReadyForRedrawForRound(int round_)
            {
                return GetBAreBothPlayersForRounds_Helper(ReadyToRedrawPlayersForRounds, round_);
            }

            public static void AddToReadyToRedrawForRound(UserObject.Owner player_, int round_)
            {
                AddToPlayersForRounds_Helper(ReadyToRedrawPlayersForRounds, player_, round_);
            }

            public static bool GetBAreBothPlayersFinishedRedrawPlayersForRounds(int round_)
            {
                return GetBAreBothPlayersForRounds_Helper(FinishedRedrawPlayersForRounds, round_);
            }

            public static void AddToFinishedRedrawPlayersForRounds(UserObject.Owner player_, int round_)
            {
                AddToPlayersForRounds_Helper(FinishedRedrawPlayersForRounds, player_, round_);
            }

            /// <summary>
            /// Uses the round carried in the opponent's state rather than CurrentRound, so a
            /// message about another round marks that round.
            /// </summary>
            public static void OnOpponentDoneRedraw(NetworkHandler.GameState gameState_)
            {
                AddToFinishedRedrawPlayersForRounds(RWUtils.Opponent, gameState_.round);
                OpponentDoneRedrawsGameStates.Add(gameState_);
            }

            /// <summary>
            /// Returns true only when the round's entry holds both Me and Opponent; a missing round
            /// or a null entry gives false.
            /// </summary>
            public static bool GetBAreBothPlayersForRounds_Helper(Dictionary<int, Dictionary<UserObject.Owner, bool>> dic_, int round_)
            {
                return RWUtils.Get(dic_, x => {
                    if (!x.ContainsKey(round_) || x[round_] == null) {
                        return false;
                    }
                    return x[round_].ContainsKey(RWUtils.Me) && x[round_].ContainsKey(RWUtils.Opponent);
                });
            }

            /// <summary>
            /// Creates the round's entry on first use and then marks the player, so repeated calls
            /// for the same player change nothing.
            /// </summary>
            public static void AddToPlayersForRounds_Helper(Dictionary<int, Dictionary<UserObject.Owner, bool>> dic_, UserObject.Owner player_, int round_)
            {
                RWUtils.Do(dic_, x => {
                    if (!x.ContainsKey(round_) || x[round_] == null) {
                        x[round_] = new Dictionary<UserObject.Owner, bool>();
                    }
                    x[round_][player_] = true;
                });
            }
        }
        
        public bool BTimeUpCalledForCurrentTurn { get; set; }

        /// <summary>
        /// False while the opponent AI simulates or runs on another thread. The view coroutines
        /// check it before HoldGameIfNeeded, so simulated turns do not wait on the hold flag.
        /// </summary>
        public static bool BNorm {
            get {
                return !OpponentAI.InSimulatingModeOrOtherThread;
            }
        }

        /// <summary>
        /// The card id of the dummy cards that stand in for cards not yet known.
        /// </summary>
        public const int DUMMY_IGAMECARD_ID = Constants.DUMMY_CARD_ID;

        public static bool IsMainThread {
            get {
                return MBInstance.IsMainThread;
            }
        }

        /// <summary>
        /// False when no instance exists; otherwise true only during the AI's turn while
        /// IsTurnInProgress holds.
        /// </summary>
        public static bool IsAIThinking {
            get {
                if (instance.IsNull(string.Empty)) {
                    return false;
                }

                return GameManagerFunctions.IsAITurn(instance) && IsTurnInProgress;
            }
        }

        public static bool IsValid {
            get {
                return GetRealGameInstance() != null;
            }
        }
        
        /// <summary>
        /// A round or turn of 0 means no turn has begun, so nothing can have timed out. Otherwise
        /// it finds the time-out entry for the current round and turn and reports its player
        /// through player_, which stays None when no entry is found.
        /// </summary>
        public bool GetBCurrentTurnEndedByTime(out UserObject.Owner player_)
        {
            player_ = UserObject.Owner.None;
            if (CurrentRound == 0) {
                return false;
            }
            if (CurrentTurn == 0) {
                return false;
            }
            TurnInfo info_ = TurnsTimeEnded.Find(x => x.turn == CurrentTurn && x.round == CurrentRound);
            if (info_ == null) {
                return false;
            }
            player_ = info_.player;
            return info_.turn == CurrentTurn;
        }

        /// <summary>
        /// Falls back to a scene search only while SceneInfo.InGame and caches what it finds.
        /// Outside the game scene a missing instance gives null.
        /// </summary>
        public static GameManager GetRealGameInstance()
        {
            if (instance.IsNull(string.Empty) && SceneInfo.InGame) {
                instance = FindObjectOfType<GameManager>();
            }

            if (instance.IsNull(string.Empty)) {
                return null;
            }

            return instance;
        }
        
        public int GeneralUniqueIDAvailable { get; set; }

        /// <summary>
        /// Runs the timer on the real GameManager or, when there is none, on MBInstance.Instance,
        /// through GetMBForRealGameCoroutines.
        /// </summary>
        public static Coroutine GMSetTimer(Action action_, float time_)
        {
            return RWUtils.SetTimer(GetMBForRealGameCoroutines(), action_, time_);
        }

        /// <summary>
        /// Resolves to the simulation manager during AI simulation and to the real instance
        /// otherwise; MeMB always returns the real component.
        /// </summary>
        public static IGameManager Me {
            get {
                return GetInterfaceInstance();
            }
        }

        public static GameManager MeMB {
            get {
                return GetRealGameInstance();
            }
        }

        public UserObject.Owner? ConstraintWeatherToPlayer { get; set; }

        public List<IGameCard> SelectableCards { get; set; }

        public void IncrementSyncCheckFailuesCounter()
        {
            _syncCheckFailuesCounter++;
        }

        public void ResetSyncCheckFailuesCounter()
        {
            _syncCheckFailuesCounter = 0;
        }

        public float GetSyncCheckFailuesCounterValue()
        {
            return _syncCheckFailuesCounter;
        }

        public void SetBSyncCheckCompleted(bool value_)
        {
            _bSyncCheckCompleted = value_;
        }

        public void SetBReadyForGameImageSampling(bool value_)
        {
            _bReadyForGameImageSampling = value_;
        }

        public bool GetBReadyForGameImageSampling()
        {
            return _bReadyForGameImageSampling;
        }

        /// <summary>
        /// Polls every 0.5 s until the sync check flag is set. It then plays automatically for the
        /// board only if the current player still has not moved, so a move made during the wait is
        /// not followed by an automatic one.
        /// </summary>
        public void PlayAutomaticallyWhenSyncCheckCompleted(IUserBoard board_)
        {
            RWUtils.ExecuteWhenConditionMet(this, () => {
                if (!GetRealGameInstance().BCurrentPlayerAlreadyMadeAMove) {
                    UserBoardFunctions.PlayAutomatically(board_);
                }
            }, () => {
                Debug.Log("Waiting for sync operation to complete...");
                return _bSyncCheckCompleted;
            }, null, null, 0.5f);
        }

        /// <summary>
        /// Checked on every access, so the same caller gets different managers while the AI
        /// simulates and while it does not.
        /// </summary>
        public static IGameManager GetInterfaceInstance()
        {
            if (OpponentAI.InSimulatingModeOrOtherThread) {
                return SimulationGameManager;
            }
            return instance;
        }

        public Action ExtraActionForNextAbilityOnClick { get; set; }

        List<ClickAbilitiesParams> _pendingClickingAbilities = new List<ClickAbilitiesParams>();
        public List<ClickAbilitiesParams> PendingClickingAbilities
        {
            get { return _pendingClickingAbilities; }
            set { _pendingClickingAbilities = value; }
        }
    
        /// <summary>
        /// Both RWDebug.IsDebug and the backing flag must be true. With RWDebug.IsDebug false the
        /// getter returns false whatever was set.
        /// </summary>
        public static bool BDebuggingMode
        {
            get { return RWDebug.IsDebug && _bDebuggingMode; }
            set { _bDebuggingMode = value; }
        }
        
        public static bool BForceDebuggerInRealGame
        {
            get { return RWDebug.IsDebug && _bForceDebuggerInRealGame; }
            set { _bForceDebuggerInRealGame = value; }
        }
        
        public static bool BSinglePlayerMode { get; set; }
        public static bool BBattlePlayerMode { get; set; }
        
        
        /// <summary>
        /// Single-player or debugging mode counts as offline, and everything else is online through
        /// BOnlineMode. Example: with RWDebug.IsDebug on and the debugging flag left at its true
        /// default, a session is offline even when the match type is multiplayer.
        /// </summary>
        public static bool BOfflineMode
        {
            get { return BSinglePlayerMode || BDebuggingMode; }
        }
        
        public static bool BBotOpponentMode
        {
            get { return RWUtils.IsBot(RWPlayer.Me.LastMatchType); }
        }
        
        public static bool BOnlineMode
        {
            get { return !BOfflineMode; }
        }
        
        /// <summary>
        /// Spectating is signalled by a non-empty CurrentlySpectatingOn alone; ResetStaticVariables
        /// sets it back to empty.
        /// </summary>
        public static bool BSpectateMode
        {
            get { return !string.IsNullOrEmpty(CurrentlySpectatingOn); }
        }
        
        public static string CurrentlySpectatingOn { get; set; }
        
        /// <summary>
        /// A spectator never sends. Otherwise data goes out when online, or offline when friends
        /// are watching. Example: a single-player match with one friend in SpectatingFriendsIDs
        /// sends data; the same match with nobody watching does not.
        /// </summary>
        public static bool BShouldSendData {
            get { return !BSpectateMode && (BOnlineMode || BBeingSpectatedOn); }
        }
        
        public static bool BBeingSpectatedOn
        {
            get { return SpectatingFriendsIDs.Count > 0 && !BSpectateMode; }
        }
    
    
        UserObject.Owner _currentPlayerTurn = UserObject.Owner.None;
        public UserObject.Owner CurrentPlayerTurn {
            get { return _currentPlayerTurn; }
            set { _currentPlayerTurn = value; }
        }
    
        /// <summary>
        /// Compares against the network manager's own player, which hot-seat debugging swaps at
        /// each turn end.
        /// </summary>
        public bool IsMyTurn {
            get {
                return CurrentPlayerTurn == RWNetworkManager.GetMyPlayer();
            }
        }
    
        private List<int> _clickedCardsForCurrentTurn = new List<int>();
        public List<int> CurrentTurnClickedCardsUniqueIDs
        {
            get { return _clickedCardsForCurrentTurn; }
            set { _clickedCardsForCurrentTurn = value; }
        }
    
        public int AvailableAppliedAbilityUniqueID { get; set; }
    
        List<AppliedAbility> _appliedAbilities = new List<AppliedAbility>();
        public List<AppliedAbility> AppliedAbilities
        {
            get { return _appliedAbilities; }
            set { _appliedAbilities = value; }
        }
    
        Ability.ClickPermissions _clickPermissions = new Ability.ClickPermissions();
        public Ability.ClickPermissions CurrentClickPermissions 
        {
            get { return _clickPermissions; }
            set { _clickPermissions = value; }
        }
    
        public IGameCard LastPlayedCard
        {
            get; set;
        }
    
        public bool BShouldEndTurn { get; set; }
        
        public bool BAbilityDelegatesInProgress { get; set; }

        /// <summary>
        /// A turn counts as in progress after the game began and before it ended, while no round or
        /// turn change is running and the current player has not yet moved. It is false when there
        /// is no instance.
        /// </summary>
        public static bool IsTurnInProgress {
            get {
                if (!instance) {
                    return false;
                }
                return !instance.BCurrentPlayerAlreadyMadeAMove && !instance.BRoundChangingInProgress && !instance.BTurnChangingInProgress
                       && instance.BGameHasBegan && !instance.BGameHasEnded;
            }
        }

        public static bool BInCampaign
        {
            get { return Singleplayer.CampaignManager.InCampaign; }
        }
        
        public static bool BInEventCampaign
        {
            get { return EventCampaign.ECManager.InEventCampaign; }
        }


        /// <summary>
        /// Coroutine host for static helpers. It logs a warning and uses MBInstance.Instance when
        /// no host is returned.
        /// </summary>
        public static MonoBehaviour MB {
            get {
                var mb = GetMBForRealGameCoroutines();
                if (mb == null) {
                    RWDebug.LogWError("90 used return MBInstance.Instance instead of GameManager for coroutine MB");
                    return MBInstance.Instance;
                }

                return mb;
            }
        }
    
        int _currentRound;
        public int CurrentRound {
            get { return _currentRound; }
            set { _currentRound = value; }
        }

        public static Coroutine GMExecuteWhen(Action action_, Func<bool> condition_, float waitInterval_)
        {
            return RWUtils.ExecuteWhenConditionMet(GetMBForRealGameCoroutines(), action_, condition_, null, null, waitInterval_);
        }

        /// <summary>
        /// With a GameManager present, coroutines run on it and stop when its object is destroyed.
        /// Without one, a warning is logged and they run on MBInstance.Instance.
        /// </summary>
        public static MonoBehaviour GetMBForRealGameCoroutines()
        {
            if (instance.IsNull(string.Empty)) {
                RWDebug.LogWError("42 GameManager instance is null! using MBInstance.Instance instead...");
                return MBInstance.Instance;
            }
            return instance;
        }
        
        public Action OnPreventedTurnFromEnding { get; set; }
    
        public bool BPreventTurnFromEnding { get; set; }
    
        List<GlobalAbilityRegisteredObject> _globalRegisteredDelegateObjects = new List<GlobalAbilityRegisteredObject>();
        public List<GlobalAbilityRegisteredObject> GlobalRegisteredDelegateObjects
        {
            get { return _globalRegisteredDelegateObjects; }
            set { _globalRegisteredDelegateObjects = value; }
        }
    
        List<RoundAbilityRegisteredObject> _roundRegisteredDelegateObjects = new List<RoundAbilityRegisteredObject>();
        public List<RoundAbilityRegisteredObject> RoundRegisteredDelegateObjects
        {
            get { return _roundRegisteredDelegateObjects; }
            set { _roundRegisteredDelegateObjects = value; }
        }
    
        /// <summary>
        /// The getter reads the static instance's dictionary, not this object's. Calls on any
        /// GameManager object therefore see the registered instance's cards, and they need instance
        /// to be set; AllDropZonesInGame below works the same way.
        /// </summary>
        private  readonly Dictionary<int, IGameCard> _allCardsInGame = new Dictionary<int, IGameCard>();
        public  Dictionary<int, IGameCard> AllCardsInGame {
            get { return instance._allCardsInGame; }
        }
    
        private readonly Dictionary<int, IDropZone> _allDropZonesInGame = new Dictionary<int, IDropZone>();
        public Dictionary<int, IDropZone> AllDropZonesInGame {
            get { return instance._allDropZonesInGame; }
        }
    
        UserObject.Owner _lastPlayerPassed = UserObject.Owner.None;
        public UserObject.Owner LastPlayerPassed {
            get { return _lastPlayerPassed; }
            set { _lastPlayerPassed = value; }
        }
    
        /// <summary>
        /// Created in Awake through GameManagerFunctions.InitiateRandomNumbersGenerator, using the
        /// seed worked out there.
        /// </summary>
        public System.Random RandomNumbersGenerator { get; set; }
        /// <summary>
        /// Three slots, one per round, at index round - 1. They are allocated in Awake and filled
        /// at game end by GetPowerPointsOfEachPlayerForEndGameResultsTable.
        /// </summary>
        public int[] Player1RoundsPoints { get; set; }
        public int[] Player2RoundsPoints { get; set; }
        public int RandomNumbersGeneratedCounter { get; set; }
    
        public List<IGameCard> _optionCards = new List<IGameCard>();
        public List<IGameCard> OptionCards {
            get { return _optionCards; }
            set { _optionCards = value; }
        }
    
        public List<IGameCard> _cardsPool = new List<IGameCard>();
        public List<IGameCard> CardsPool {
            get { return _cardsPool; }
            set { _cardsPool = value; }
        }
    
        /// <summary>
        /// Separate starting values keep the three id kinds apart: logic ids start at 1, option ids
        /// at 1,000,000 and dummy ids at 2,000,000. The kinds stay disjoint as long as each issues
        /// fewer than a million ids.
        /// </summary>
        int _availableLogicCardUniqueID = 1;
        public int AvailableLogicCardUniqueID {
            get { return _availableLogicCardUniqueID; }
            set { _availableLogicCardUniqueID = value; }
        }
    
        int _availableOptionCardUniqueID = 1000000;
        public int AvailableOptionCardUniqueID {
            get { return _availableOptionCardUniqueID; }
            set { _availableOptionCardUniqueID = value; }
        }
    
        int _availableDummyCardUniqueID = 2000000;
        public int AvailableDummyCardUniqueID {
            get { return _availableDummyCardUniqueID; }
            set { _availableDummyCardUniqueID = value; }
        }
    
    
        /// <summary>
        /// Reads false and ignores writes when no instance exists. HoldGameIfNeeded waits on this
        /// flag and force-clears it after about 15 seconds.
        /// </summary>
        public static bool BHoldGame {
            get {
                return instance != null && instance._bHoldGame;
            }
            set {
                if (instance != null) {
                    instance._bHoldGame = value;

                    if (RWDebug.IsDebug) {
                        RWDebug.Log("_bHoldGame was set to: " + instance._bHoldGame);
                    }
                }
            }
        }
    
        /// <summary>
        /// The setter casts to UserBoard, so assigning any other IUserBoard implementation throws
        /// InvalidCastException; null is accepted. Player2Board works the same way.
        /// </summary>
        public IUserBoard Player1Board
        {
            get { return _player1Board; }
            set { _player1Board = (UserBoard)value; }
        }
        [SerializeField]
        private UserBoard _player1Board;
        
        public IUserBoard Player2Board
        {
            get { return _player2Board; }
            set { _player2Board = (UserBoard)value; }
        }
        [SerializeField]
        private UserBoard _player2Board;
        [SerializeField]
        private GameObject _spawningCardParent;
        /// <summary>
        /// Read through the static instance. In the editor, the Get_All_Scene_Objects context menu
        /// fills the backing array.
        /// </summary>
        public UserSceneObject[] SceneObjects
        {
            get { return instance._all_scene_onjects; }
        }
        [SerializeField]
        private UserSceneObject[] _all_scene_onjects;

        [SerializeField] private GameMiddleGrid _middleGrid;
        
        
        
        public bool BRoundChangingInProgress { get; set; }
        public bool BTurnChangingInProgress { get; set; }
        public bool BCurrentPlayerAlreadyMadeAMove { get; set; }
        public bool BCurrentPlayerGotTimeUp { get; set; }
        public int CurrentTurn { get; set; }
        public GameObject SpawningCardParent {
            get{ return instance._spawningCardParent; }
        }

        public bool BGameHasEnded { get; set; }
        public IGameMiddleGrid MiddleGrid
        {
            get { return _middleGrid; }
        }

        public bool BGameHasBegan { get; set; }

        bool _isFirst = true;
        public bool IsFirst {
            get { return _isFirst; }
            set { _isFirst = value; }
        }
    
        /// <summary>
        /// SetFirstTurnPlayer sets this together with CurrentPlayerTurn.
        /// </summary>
        UserObject.Owner _coinTossingWinner = UserObject.Owner.None;
        public UserObject.Owner CoinTossingWinner {
            get { return _coinTossingWinner; }
            set { _coinTossingWinner = value; }
        }

        /// <summary>
        /// InitiateTimerForNewTurn compares this with CurrentPlayerTurn, and UpdateTurnFireEffect
        /// turns its fire effect off.
        /// </summary>
        UserObject.Owner _previousPlayerTurn = UserObject.Owner.None;
        public UserObject.Owner PreviousPlayerTurn {
            get { return _previousPlayerTurn; }
            set { _previousPlayerTurn = value; }
        }
    
        /// <summary>
        /// OnSetInitialPositionsFinished is one-shot: SetInitialPositions runs it and then drops
        /// it. Start adds the round-points capture to OnGameEndAction.
        /// </summary>
        public Action OnSetInitialPositionsFinished { get; set; }
        public Action OnGameBeginAction { get; set; }
        public Action OnGameEndAction { get; set; }
        public Action OnTurnBeginAction { get; set; }
        public Action OnTurnEndAction { get; set; }
        public Action OnRoundBeginAction { get; set; }
        public Action OnRoundEndAction { get; set; }
        public Action OnNextRoundBeginViewAction { get; set; }
    
        private UserObject.Owner _forcedWinner = UserObject.Owner.None;
        /// <summary>
        /// Static access through the instance's Get/Do helpers. SyncBeforeContinueIfNeeded sets it
        /// to the local player when the sync wait times out.
        /// </summary>
        public static UserObject.Owner ForcedWinner {
            get { return instance.Get("get", x => x._forcedWinner); }
            set { instance.Do("set", x => x._forcedWinner = value); }
        }
    
        public static bool BPlayer1LoadedGameSceneSuccessfully { get; set; }
        public static bool BPlayer2LoadedGameSceneSuccessfully { get; set; }
    
        public static bool BStartedMatch { get; set; }

        /// <summary>
        /// Stays true until both players have reported a loaded game scene; InitiateGameCoroutine
        /// loops on it.
        /// </summary>
        public static bool BWaitingForPlayersToConnect {
            get {
                return (!BPlayer1LoadedGameSceneSuccessfully || !BPlayer2LoadedGameSceneSuccessfully);
            }
        }

        /// <summary>
        /// -1 means no move yet. WaitForOpponentToAproveLastMove skips its wait while
        /// lastMoveToOpponent is -1.
        /// </summary>
        public static int lastMoveFromOpponent = -1;
        public static int lastMoveToOpponent = -1;
        public static List<int> MovesFromOpponent = new List<int>();
        public static List<int> MovesFromPlayer = new List<int>();
    
        public static List<int> FinishedMovesFromOpponent = new List<int>();
        public static List<int> FinishedMovesFromPlayer = new List<int>();
    
        /// <summary>
        /// Replaced with fresh objects on reset, and with the server match players by
        /// InitSpectateModeData.
        /// </summary>
        public static GamePlayer Opponent = new GamePlayer();
        public static GamePlayer MyPlayer = new GamePlayer();

        /// <summary>
        /// Returns per-match static state to its starting values and resets other systems' statics.
        /// OnDestroy calls it, so the next match scene starts from fresh values. Most lists here
        /// are replaced with new instances rather than cleared, so code still holding an old list
        /// keeps its contents.
        /// </summary>
        public static void ResetStaticVariables()
        {
            lastMoveFromOpponent = -1;
            lastMoveToOpponent = -1;

            MovesFromOpponent = new List<int>();
            MovesFromPlayer = new List<int>();

            AbilityOnPostDeath.ResetStaticVariables();

            BMuteOpponentEmotes = false;
            serverMatchData = new RWMatch();
            CurrentlySpectatingOn = string.Empty;
            GameImageForSpectate = null;
            SpectatingFriendsIDs = new List<string>();

            Opponent = new GamePlayer();
            MyPlayer = new GamePlayer();

            SendDataCounter = 0;
        
            // Rebuilds both dictionaries. In tutorial or debugging mode the update calls inside
            // return early, so the dictionaries stay empty.
            InitiateMatchData();

            BStartedMatch = false;
            BPlayer1LoadedGameSceneSuccessfully = false;
            BPlayer2LoadedGameSceneSuccessfully = false;
            ReadyPlayers = new Dictionary<UserObject.Owner, bool>();

            RedrawHandler          .ResetStaticVariables();
            SyncOperationsHandler.ResetStaticVariables();

            ReceivedByOpponentMoves = new List<int>();
            BQueueActionInProgress = false;
            DurableNetworkActionsInProgress = new List<NetworkHandler.DataType>();
            AbilityEffectHistoryTicket.ResetStaticVariables();
            RedrawCardsCarousel.ResetStaticVariables();
            RoundChangeNotifierDisplay.ResetStaticVariables();
            MatchHistoryPiece.ResetStaticVariables();
            Card.ResetStaticVariables();
            OpponentAI.ResetStaticVariables();
            GameRecorder.ResetStaticVariables();
            GameCard.ResetStaticVariables();
            UserDeckFunctions.ResetStaticVariables();
            RWMatchManager.ResetStaticVariables();
        }

        
        /// <summary>
        /// Reports liveness every 30 seconds while this component runs coroutines. Start launches
        /// it only when BShouldSendData is true.
        /// </summary>
        IEnumerator UpdateLastAlive()
        {
            WaitForSeconds wait_ = new WaitForSeconds(30);
            
            while (true) {
                ZalteNiaSparksManager.UpdateLastAlive();
                yield return wait_;
            }
        }

        /// <summary>
        /// Adds the friend locally only after RWMatchManager reports success, the id belongs to a
        /// known friend, and the id is not already listed. A duplicate is logged and ignored.
        /// </summary>
        public static void AddFriendToSpectatingList(string playerId_)
        {
            RWMatchManager.AddSpectatorToMe(playerId_, bSuccess_ => {
                if (!bSuccess_) {
                    return;
                }
                Friend friendWithID = UserProfile.CurrentData.GetFriendWithID(playerId_);
                if (friendWithID.IsNull("511 No friend found with this playerId: " + playerId_)) {
                    return;
                }

                if (SpectatingFriendsIDs.Contains(playerId_)) {
                    RWDebug.LogError("Friend is already in the list " + friendWithID.DisplayName);
                    return;
                }

                SpectatingFriendsIDs.Add(playerId_);
            });
        }
        
         /// <summary>
         /// Removes the id in the callback when it belongs to a known friend and is listed;
         /// otherwise it logs and leaves the list unchanged.
         /// </summary>
         public static void RemoveFriendFromSpectatingList(string playerId_)
        {
            RWMatchManager.RemoveSpectatorFromMe(playerId_, bSuccess_ => {
                Friend friendWithID = UserProfile.CurrentData.GetFriendWithID(playerId_);
                if (friendWithID.IsNull("527 No friend found with this playerId: " + playerId_)) {
                    return;
                }

                if (!SpectatingFriendsIDs.Contains(playerId_)) {
                    RWDebug.LogError("Friend is not in the list " + friendWithID.DisplayName);
                    return;
                }

                SpectatingFriendsIDs.Remove(playerId_);
            });
        }
        
        /// <summary>
        /// Clears the static instance only if it still points here, so a newer GameManager that
        /// already registered in its Awake keeps its registration. It then releases textures,
        /// sounds and effect references and resets the statics.
        /// </summary>
        void OnDestroy()
        {
            if (instance == this) {
                instance = null;
            }
        
            if (RWAutoTester.IsOn) {
                GamePlaySettingsManager.BNetworkAutomaticDebuggingMode = false;
            }
        
            
            TexturesStorageManager.UnloadAllTextures();
            SoundsStorageManager.UnloadAllUnitPlaceOnBattleFieldSounds();
            GameVFXStorageManager.ClearEffectsReferences();

            ResetStaticVariables();

            OnNextGameManagerStartFunctionExecute = null;
        }


        /// <summary>
        /// The static constructor calls this once, and ResetStaticVariables calls it again at every
        /// reset. It seeds every tracked key with 0, or with an empty string for the event campaign
        /// type.
        /// </summary>
        public static void InitiateMatchData()
        {
            MatchDataNumbers = new Dictionary<Constants.MatchDataKeys, double>();
            MatchDataStrings = new Dictionary<Constants.MatchDataKeys, string>();

            UpdateMatchDataValue(Constants.MatchDataKeys.Player1Wins, 0);
            UpdateMatchDataValue(Constants.MatchDataKeys.Player2Wins, 0);
            UpdateMatchDataValue(Constants.MatchDataKeys.cardsPlayed, 0);
            UpdateMatchDataValue(Constants.MatchDataKeys.humanCardsPlayed, 0);
            UpdateMatchDataValue(Constants.MatchDataKeys.monsterCardsPlayed, 0);
            UpdateMatchDataValue(Constants.MatchDataKeys.natureCardsPlayed, 0);
            UpdateMatchDataValue(Constants.MatchDataKeys.mercenaryCardsPlayed, 0);
            UpdateMatchDataValue(Constants.MatchDataKeys.roundsPlayed, 0);
            UpdateMatchDataValue(Constants.MatchDataKeys.singlePlayerDifficulty, 0);
            UpdateMatchDataValue(Constants.MatchDataKeys.playUnits, 0);
            UpdateMatchDataValue(Constants.MatchDataKeys.campaignStage, 0); 
            UpdateMatchDataValue(Constants.MatchDataKeys.eventCampaignStage, 0); 
            UpdateMatchDataValue(Constants.MatchDataKeys.eventCampaignType, string.Empty);
        }

        /// <summary>
        /// Overwrites the stored number. In tutorial or debugging mode, or when the dictionary is
        /// missing, the call does nothing.
        /// </summary>
        public static void UpdateMatchDataValue(Constants.MatchDataKeys key, double value)
        {
            if (TutorialManager.InTutorialMode) {
                return;
            }
            if (BDebuggingMode) {
                return;
            }
            if (MatchDataNumbers.IsNull("1")) {
                return;
            }

            MatchDataNumbers[key] = value;
        }

        /// <summary>
        /// A missing key starts at 0 before the value is added. Example: roundsPlayed at 2 plus 1
        /// gives 3, and an absent key plus 1 gives 1.
        /// </summary>
        public static void AddToMatchDataValue(Constants.MatchDataKeys key, double value)
        {
            if (TutorialManager.InTutorialMode) {
                return;
            }
            if (BDebuggingMode) {
                return;
            }
            if (MatchDataNumbers.IsNull("1")) {
                return;
            }
            
            if (!MatchDataNumbers.ContainsKey(key)) {
                MatchDataNumbers[key] = 0;
            }
            
            MatchDataNumbers[key] += value;
        }

        /// <summary>
        /// Adds 1 through AddToMatchDataValue, so it is skipped under the same conditions.
        /// </summary>
        public static void IncrementMatchDataValue(Constants.MatchDataKeys key)
        {
            AddToMatchDataValue(key, 1);
        }

        public static void UpdateMatchDataValue(Constants.MatchDataKeys key, string value)
        {
            if (TutorialManager.InTutorialMode) {
                return;
            }
            
            if (BDebuggingMode) {
                return;
            }
            if (MatchDataStrings.IsNull("1")) {
                return;
            }
            
            MatchDataStrings[key] = value;
        }
        
        /// <summary>
        /// Awake calls this outside debugging mode. In debugging mode, Start calls it after waiting
        /// for the profile, the storage manager and the asset bundle manager.
        /// </summary>
        void InstantiateAssetBundles()
        {
            StorageManager.InstantiateMeshesAndEffectsStorageGlobal();

            StorageManager.InstantiateGameAssetBundles();
        }

        /// <summary>
        /// Builds extra analytics text by match type: the difficulty for Single, "Stage" plus the
        /// stage for Campaign, the adventure type plus "_Stage" plus the stage for Adventure, and
        /// "NoExtraInfo" otherwise. Example: a campaign match at stage 4 gives "Stage4".
        /// </summary>
        void GenerateCurrentMatchDetailsForGameAnalytics()
        {
            string extraInfo_ = string.Empty;
            switch (RWPlayer.Me.LastMatchType) {
                case Constants.MatchType.Single:
                    extraInfo_ = RWPlayer.Me.LastDifficulty.ToString();
                    break;
                case Constants.MatchType.Campaign:
                    extraInfo_ = "Stage" + Singleplayer.CampaignManager.CurrentStage;
                    break;
                case Constants.MatchType.Adventure:
                    extraInfo_ = RWPlayer.Me.GetAdventureType() + "_Stage" + Adventure.AdventureManager.CurrentStage;
                    break;
                case Constants.MatchType.Tutorial:
                case Constants.MatchType.None:
                default:
                    extraInfo_ = "NoExtraInfo";
                    break;
            }
            
            LastMatchDetailsForGameAnalyticsGenerated = extraInfo_;
        }

        /// <summary>
        /// Outside debugging mode, this sends match-start analytics before registering the
        /// instance. It then seeds randomness, allocates three rounds of points, and creates AI
        /// simulation objects when offline or in network automatic debugging mode.
        /// </summary>
        void Awake()
        {
            RWDebug.Log("GameManager.Awake()");
            if (RWAutoTester.IsOn) {
                GamePlaySettingsManager.BNetworkAutomaticDebuggingMode = RWUtils.IsMultiplayer(RWPlayer.Me.LastMatchType);
            }
            if (!BDebuggingMode) {
                SendGameAnalytics();
            }

            instance = this;
        
            SelectableCards = new List<IGameCard>();
        
            if (!BDebuggingMode) {
                InstantiateAssetBundles();
            }

            // Without a match id, every match uses the fixed seed 5.
            int seed_ = 5;
            
            //both players of a multiplayer match need the same seed
            if (RWMatchManager.MatchId.HasContent()) {
                // The seed is the character code of the match id's first character; for example,
                // an id starting with 'a' gives 97. If anything in the block throws, the seed goes
                // back to 5, and the generator is set up again below with whichever seed remains.
                bool result__ = RWUtils.Try("790", () => {
                    seed_ = (int) RWMatchManager.MatchId[0];
                    GameManagerFunctions.InitiateRandomNumbersGenerator(this, seed_);
                });
                if (!result__) {
                    seed_ = 5;
                }
            }
            
            GameManagerFunctions.InitiateRandomNumbersGenerator(this, seed_);
            MultiplayerBotEmotesResponseManager.InitiateRandomNumbersGenerator(seed_);
            
            
            Player1RoundsPoints = new int[3];
            Player2RoundsPoints = new int[3];

            // Offline and network automatic debugging sessions get simulation objects here.
            // Elsewhere, SimulationGameManager creates them on first access.
            if (BOfflineMode || GamePlaySettingsManager.BNetworkAutomaticDebuggingMode) {
                OpponentAI.CreateSimulationObjects();
            }

            if (RWDebug.IsDebug) {
                AddActionToStartRecordingGame();
            }
        }

        /// <summary>
        /// The match details must be generated first, because SendMatchStarted reads the static
        /// string they fill.
        /// </summary>
        void SendGameAnalytics()
        {
            GenerateCurrentMatchDetailsForGameAnalytics();
	            
            ZalteNiaAnalytics.OneTimeEvents.SendMatchStarted_FirstTime(RWPlayer.Me.LastMatchType);
                
            if (RWUtils.IsMultiplayerOrBot(RWPlayer.Me.LastMatchType)) {
                ZalteNiaAnalytics.FredBear.MultiplayerGamesStarted();
            }
            ZalteNiaAnalytics.SendMatchStarted(RWPlayer.Me.LastMatchType, LastMatchDetailsForGameAnalyticsGenerated);

            var matchTypeGamesAmount_ = RWPlayer.Me.GetGamesAmountForMatchType(RWPlayer.Me.LastMatchType);
            // A count of zero is skipped, so the games-amount event goes out only once at least
            // one game of this type is recorded.
            RWUtils.Do(matchTypeGamesAmount_, x => {
                if (0 == x) {
                    return;
                }
                ZalteNiaAnalytics.OneTimeEvents.SendGamesAmount(RWPlayer.Me.LastMatchType, x);
            });
        }

        public void ApplySpectatorImage()
        {
            GameManagerFunctions.ApplyImage(this, GameImageForSpectate);
        }

        /// <summary>
        /// Declaring action_ first lets the lambda refer to itself, so the handler unsubscribes
        /// after the first turn begins. As a result the game state is recorded once, at the first
        /// turn.
        /// </summary>
        void AddActionToStartRecordingGame()
        {
            Action action_ = null;
            action_ += () => {
                GameRecorder.CreateNewFromCurrentGameState();
                OnTurnBeginAction -= action_;
            };
            
            OnTurnBeginAction += action_;
        }
        
        public void GetPowerPointsOfEachPlayerForEndGameResultsTable()
        {
            // With infinite rounds there is no fixed three-round table to fill.
            if (GamePlaySettingsManager.BInfiniteRounds) {
                return;
            }
                
            // Rounds count from 1 and slots from 0, so round 2 writes index 1. The index checks
            // stop rounds past the third; for example, round 4 gives index 3, which lies outside
            // the three-slot arrays.
            if (CurrentRound > 0)
            {
                var i = CurrentRound - 1;

                if (Player1RoundsPoints.IsIndexNotValid(i, "1")) {
                    return;
                }

                if (Player2RoundsPoints.IsIndexNotValid(i, "1")) {
                    return;
                }
                    
                Player1RoundsPoints[i] = OwnerTools.GetPowerPoints(UserObject.Owner.Player1);
                Player2RoundsPoints[i] = OwnerTools.GetPowerPoints(UserObject.Owner.Player2);
            }
        }
	    
        /// <summary>
        /// Runs pending hooks, the match status check and tutorial handling, then the turn-begin
        /// logic. If the current player has nothing to play it may pass for them; otherwise it
        /// refreshes what can be clicked and what glows.
        /// </summary>
        public IEnumerator OnTurnBeginView()
        {
            if (OnNextPreBeginTurnAction != null) {
                OnNextPreBeginTurnAction();
                OnNextPreBeginTurnAction = null;
            }
            
            if (BShouldCheckMatchStatus) {
                RWMatchManager.CheckMatchStatus();
            }
            
            if (TutorialManager.InTutorialMode) {
                TutorialManager.OnTurnBeginHandler();
            }

            if (BNorm) {
                yield return HoldGameIfNeeded();
            }
            
            GameManagerFunctions.OnTurnBeginImplement(this);
            
            // After a 0.3 s pause, a player with no playable cards is passed automatically unless
            // they already moved. The exceptions: nothing happens on my turn if the human already
            // clicked pass; in the tutorial only round 2 passes; in network automatic debugging
            // only the other side passes; and AI turns are left to the AI.
            if (!UserBoardFunctions.GetBPlayerHaveCardsToPlay(OwnerTools.GetBoard(CurrentPlayerTurn))) {
                yield return CoroutinesYieldsCollection.GetForDuration(0.3f);

                if (!BCurrentPlayerAlreadyMadeAMove) {
                    if (GameManagerFunctions.IsMyTurn(this) && PassButton.GetBPassClickedByHumanThisTurn()) {
                    } else if (TutorialManager.InTutorialMode) {
                        if (CurrentRound == 2) {
                            PassButton.PassImplement(CurrentPlayerTurn, false);
                        }
                    } else if (GamePlaySettingsManager.BNetworkAutomaticDebuggingMode) {
                        if (!IsMyTurn) {
                            PassButton.PassImplement(CurrentPlayerTurn, false);
                        }
                    } else if (!GameManagerFunctions.IsAITurn(this)) {
                        PassButton.PassImplement(CurrentPlayerTurn, false);
                    }
                }
            } else {
                GameCard.RefreshInteractionPermissions();
                BattleFieldSection.MarkAsNeedToGlowOrNotForAllSections();
                GameCard.RefreshVisualEffects(false);
            }
        }
    
        

        /// <summary>
        /// When the turn owner changes, the timer starts only after the turn-change notifier
        /// finishes showing. When the same player continues, or notifications are off, it starts at
        /// once.
        /// </summary>
        public void InitiateTimerForNewTurn()
        {
            if (GamePlaySettingsManager.BDontShowNotifications) {
                GameTurnTimer.StartTimer();
                return;
            }
                
            if (PreviousPlayerTurn != CurrentPlayerTurn) {
                TurnChangeNotifierDisplay.AddToOnFinishForNextShowTween(GameTurnTimer.StartTimer);
            } else {
                GameTurnTimer.StartTimer();
            }
        }

        /// <summary>
        /// Requests the four unit-activated effects through GameVFXStorageManager.GetVFX once at
        /// match start and discards the results.
        /// </summary>
        void LoadVastlyUsedEffectsFromResources()
        {
            GameVFXStorageManager.GetVFX(VisualEffectsManager.VisualEffectType.UnitActivated_Monsters);
            GameVFXStorageManager.GetVFX(VisualEffectsManager.VisualEffectType.UnitActivated_Nature);
            GameVFXStorageManager.GetVFX(VisualEffectsManager.VisualEffectType.UnitActivated_Humans);
            GameVFXStorageManager.GetVFX(VisualEffectsManager.VisualEffectType.UnitActivated_Mercenaries);
        }

	    
        
        
        /// <summary>
        /// In debugging mode, this first waits frame by frame for the profile, storage and asset
        /// bundles and then loads bundles. After that it runs the one-shot start hook, starts
        /// online matches, registers the end-of-game points capture, updates onboarding for single
        /// player, and starts the status and liveness loops when needed.
        /// </summary>
        IEnumerator Start()
        {
            if (BDebuggingMode) {
                while (UserProfile.CurrentData == null) {
                    yield return null;
                }
                while (StorageManager.Instance == null) {
                    yield return null;
                }
                while (!RWAssetBundlesManager.IsInitiated) {
                    yield return null;
                }
                InstantiateAssetBundles();
            }

            // Without a player record nothing after this runs, including the match start and the
            // status checks.
            if (RWPlayer.Me.IsNull("1")) {
                yield break;
            }

            RWDebug.Log("GameManager.Start()");
            
            if (OnBoardingSPGameManager.IsOnboarding) {
                StorageManager.CreateGenericMultiPlatform("OnBoardingSPGame");
            }

            if (OnNextGameManagerStartFunctionExecute != null) {
                OnNextGameManagerStartFunctionExecute();
                OnNextGameManagerStartFunctionExecute = null;
            }

            RWDebug.Story = new List<RWDebug.StoryInfo>();
            
            yield return null;
            
            LoadVastlyUsedEffectsFromResources();

            
            // Online matches start here once. BStartedMatch, set at the top of
            // InitiateGameCoroutine, prevents a second start.
            if (!BStartedMatch && BOnlineMode) {
                InitiateGame();
            }

            OnGameEndAction += () => {
                GetPowerPointsOfEachPlayerForEndGameResultsTable();
            };
            
            if (BSinglePlayerMode) {
                if (TutorialManager.InTutorialMode) {
                    UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.StartedTutorial, null);
                } else {
                    // Only players below that onboarding stage are moved to the
                    // started-single-player-game status.
                    if (UserProfile.OnBoardingStatus < Constants.UserOnBoardingStatus.SPGame_TopBarMightBeHelpful) {
                        UserProfile.UpdateUserOnBoardingStatus(Constants.UserOnBoardingStatus.Singleplayer_StartedGame, null);
                    }
                }
            }
            
            if (BShouldCheckMatchStatus) {
                StartCoroutine(CheckMatchStatus());
            }
            
            if (BShouldSendData) {
                StartCoroutine(UpdateLastAlive());
            }
        }
        
        /// <summary>
        /// True for multiplayer matches of this session, and for debugging mode when a time limit
        /// applies.
        /// </summary>
        public static bool BShouldCheckMatchStatus {
            get { return RWUtils.IsMultiplayer(RWPlayer.Me.LastMatchTypeForCurrentSessionOnly) 
                    || (BDebuggingMode && !GamePlaySettingsManager.BNoTimeLimit); }
        }
        
        
        /// <summary>
        /// Each pass records the real time, then waits 5 s while the current player still has time
        /// left. If that wait overshoots by 2 s or less (see CheckTimer), the pass restarts without
        /// checking. Otherwise, or once time has run out, a timed-out turn goes to HandleTimeUp,
        /// and the server match status is checked unless HandleTimeUp took over.
        /// </summary>
        IEnumerator CheckMatchStatus()
        {
            WaitForSeconds wait_ = CoroutinesYieldsCollection.GetForDuration(5f);

            while (true) {
                float time_ = RealTime.time;

                // Before the match starts, each pass adds an extra 5 s wait and then carries on
                // with the rest of the pass.
                if (!BStartedMatch) {
                    yield return wait_;
                }

                if (OwnerTools.GetBoard(CurrentPlayerTurn).Get(x => x.CurrentTurnTimeLeft > 0))
                {
                    yield return wait_;
                    if (CheckTimer(time_, 5)) {
                        continue;
                    }
                }

                UserObject.Owner playerTurn_;
                if (GetBCurrentTurnEndedByTime(out playerTurn_)) {
                    if (!HandleTimeUp(playerTurn_)) {
                        RWMatchManager.CheckMatchStatus();
                    }
                }
                else
                {
                    RWMatchManager.CheckMatchStatus();
                }

                yield return wait_;
            }
        }

        /// <summary>
        /// Returns true when the elapsed time overshoots the expected interval by at most 2 s.
        /// Example with intervals_ 5: 6.5 s elapsed gives 1.5 and returns true; 8 s elapsed gives 3
        /// and returns false, which makes CheckMatchStatus check at once.
        /// </summary>
        bool CheckTimer(float time_, float intervals_)
        {
            float elapsed_ = RealTime.time - time_;
            float passed_ = elapsed_ - intervals_;
            if (passed_ > 2) {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Returns false when it takes no action, so CheckMatchStatus falls back to a status check,
        /// and handles each round/turn once. On my own turn without a move, it releases any dragged
        /// card and sends the time-up; if a move was already made, automatic play runs. On the
        /// opponent's turn, a bot is ignored; otherwise a coroutine waits for the opponent to play.
        /// </summary>
        public bool HandleTimeUp(UserObject.Owner player_)
        {
            if (CurrentRound == 0) {
                return false;
            }
            if (CurrentTurn == 0) {
                return false;
            }
            
            if (CalledTimeUpForTurns.Exists(x => x.turn == CurrentTurn && x.round == CurrentRound)) {
                return false;
            }

            CalledTimeUpForTurns.Add(new TurnInfo() {round = CurrentRound, turn = CurrentTurn, player = player_});
            if (player_ == RWUtils.Me) {
                if (GamePlaySettingsManager.BNetworkAutomaticDebuggingMode) {
                    return false;
                }
                if (!BCurrentPlayerAlreadyMadeAMove) {
                    if (CardDragDropBase.CurrentlyDragged != null) {
                        var relCard_ = RWUtils.Cast<GameCardDragDrop>(CardDragDropBase.CurrentlyDragged, "3349");
                        relCard_.Do(x => x.ForceRelease(true));
                    }
                    RWNetworkManager.TimeIsUp(RWUtils.Me);
                } else {
                    StartCoroutine(UserBoardFunctions.PlayingAutomaticallyRealMultiplayer(OwnerTools.GetBoard(RWUtils.Me)));
                }
            } else {
                if (BBotOpponentMode && player_ == RWUtils.Opponent) {
                    return false;
                }

                var relTurn_ = CalledTimeUpForTurns.Find(x => x.turn == CurrentTurn && x.round == CurrentRound);
                if (relTurn_.IsNull("1133")) {
                    return false;
                }

                StartCoroutine(RWMatchManager.WaitForOtherPlayerToPlayAfterTimeIsUp(CurrentRound, relTurn_));
            }
            
            return true;
        }
        

        public void InitiateGame()
        {
            StartCoroutine(InitiateGameCoroutine());
        }

        /// <summary>
        /// Records the start, then reads the deck, races and rating before the match, from the
        /// server match when spectating or from the local player otherwise. It sets names and
        /// positions and waits three frames; spectators stop after the announcement. Players report
        /// that the scene loaded, create cards, wait online for both players, and then call
        /// StartGame.
        /// </summary>
        public IEnumerator InitiateGameCoroutine()
        {
            BStartedMatch = true;
            startedGame = DateTime.Now;
            
            Deck deck_ = null;
            Dictionary<Card.Race, Person.RaceInfo> playerRaces_ = new Dictionary<Card.Race, Person.RaceInfo>();
            
            if (BSpectateMode) {
                OwnerTools.GetGamePlayerFromMatch(RWUtils.Me).Do("1", x => {
                    deck_ = x.Deck;
                    playerRaces_ = x.PlayerRaces;
                    ratingBeforeMatch = x.Rating;
                });
            } else {
                deck_ = Deck.Current;
                playerRaces_ = RWPlayer.Me.PlayerRaces;
                ratingBeforeMatch = RWPlayer.Me.Rating;
            }
            
            // Without a deck the match cannot be built, so the main menu loads and the coroutine
            // ends.
            if (deck_.IsNull("1045")) {
                RWUtils.LoadSceneWithFade(Constants.GetMainMenuSceneName());
                yield break;
            }

            if (!TutorialManager.InTutorialMode && playerRaces_.IsKeyValid(deck_.Race, "1020")) {
                Person.RaceInfo race = playerRaces_[deck_.Race];
                xpBeforeMatch = (int)race.Xp;
                xpToLastLevelBeforeMatch =  (int)race.xpToLastLevel;
                xpToNextLevelBeforeMatch =  (int)race.xpToNextLevel;
                levelBeforeMatch = (int)race.level;
            }

            SetPlayersDisplayInfo();
            SetInitialPositions();
	            
            yield return null;
            yield return null;
            yield return null;
            
            if (BSpectateMode) {
                VSDisplay.Announce();
                yield break;
            }
            
            RWNetworkManager.SetPlayerLoadedGameSceneSuccessfully(RWNetworkManager.GetMyPlayer());
            
            // The log setting is restored one frame after card creation, and only when the setting
            // that changed it is on.
            bool bPreviousValue_ = RWDebug.LOG_ONLY_ERRORS;
            if (GamePlaySettingsManager.BLogOnlyErrorWhenCreatingCards) {
                RWDebug.LOG_ONLY_ERRORS = true;
            }
            GameManagerFunctions.CreateCards(this);
            yield return null;
            if (GamePlaySettingsManager.BLogOnlyErrorWhenCreatingCards) {
                RWDebug.LOG_ONLY_ERRORS = bPreviousValue_;
            }

            // Counts real frame time. After 5 s the waiting message shows 55 s, the remainder of
            // the 60 s limit. Past 60 s the match is cancelled and the multiplayer menu loads with
            // the opponent-left message.
            if (BOnlineMode) {
                float safeCounter_ = 0;
                bool _bShowingWaitingforPlayerWindow = false;
	                
                while (BWaitingForPlayersToConnect) {
                    if (!_bShowingWaitingforPlayerWindow && safeCounter_ > 5) {
                        WaitingForOtherPlayerMessage.Show(55);
                        _bShowingWaitingforPlayerWindow = true;
                    }
	                    
                    if (safeCounter_ > 60) {
                        RWDebug.LogError("safeCounter_ > " + 60);
                        RWMatchManager.CancelCurrentMatchDueToTimeUp(false, () => {RWSceneEventsManager.LoadMultiplayerMenuWithOpponentLeftMessage();}, 
                            RWMatchManager.LeaveMatchReason.InitiateGameTimeUp);
                        yield break;
                    }
	                    
                    safeCounter_ += Time.deltaTime;
                    yield return null;
                }
	            
                if (WaitingForOtherPlayerMessageSingleton<WaitingForOtherPlayerMessage>.IsValid) {
                    WaitingForOtherPlayerMessage.Hide();
                }
                
                RWDebug.Log("I'm " + RWNetworkManager.GetMyPlayer());
                
            }
            RWPlayer.Me.SetAsPlacementMatchIfNeeded();
	        
            

            StartGame();
        }
	    
	    /// <summary>
	    /// Serializes actions: each one waits until the previous queued action and its duration are
	    /// over. Example: calls with durations 1 s and 0.5 s run the first action, wait 1 s, then
	    /// run the second. The gate is static, so all GameManager objects share one queue.
	    /// </summary>
	    public Coroutine PerformActionInQueue(Action action_, float duration_)
	    {
	    	return MB.StartCoroutine(PerformActionInQueueCoroutine(action_, duration_));
	    }
	    
	    IEnumerator PerformActionInQueueCoroutine(Action action_, float duration_)
	    {
		    while (BQueueActionInProgress) {
			    yield return null;
		    }
		    
		    BQueueActionInProgress = true;

            RWUtils.Run(action_);
		    yield return new WaitForSeconds(duration_);
		    
		    BQueueActionInProgress = false;
	    }
	    

        /// <summary>
        /// Writes the difficulty and the campaign or event-campaign stage into match data, then
        /// announces the match.
        /// </summary>
        public void StartGame()
        {
            UpdateMatchDataValue(Constants.MatchDataKeys.singlePlayerDifficulty, (int)RWPlayer.Me.LastDifficulty);

            if (BInCampaign) {
                UpdateMatchDataValue(Constants.MatchDataKeys.campaignStage, Singleplayer.CampaignManager.CurrentStage);
            } else if (BInEventCampaign) {
                UpdateMatchDataValue(Constants.MatchDataKeys.eventCampaignType, EventCampaign.ECManager.GetTypeStringForMatchData());
                UpdateMatchDataValue(Constants.MatchDataKeys.eventCampaignStage, EventCampaign.ECManager.CurrentStage);
            }

	        VSDisplay.Announce();
        }
    
    
        /// <summary>
        /// Editor context-menu helper. It saves the current game image as JSON under the
        /// PlayerPrefs key GameImage, which ApplyLastCreatedGameImage reads back.
        /// </summary>
        [ContextMenu("Create Game Image From Current State")]
        void CreateGameImageFromCurrentState()
        {
            JSONObject imageJson_ = GameManagerFunctions.GetImage(this).GetJson();
        
            Debug.LogWarning("Saving game image... \n" + imageJson_.ToString());
            PlayerPrefs.SetString("GameImage", imageJson_.ToString());
            Debug.LogWarning("Game Image Saved!");
        }

        [ContextMenu("Apply Last Created Game Image")]
        void ApplyLastCreatedGameImage()
        {
            Debug.LogWarning("Loading Game Image...");
            GameManagerImage gameImage_ = new GameManagerImage();
            
            JSONObject imageJson_ = new JSONObject(PlayerPrefs.GetString("GameImage"), -2, false, false);
            gameImage_.SetFromJson(imageJson_);
            
            Debug.LogWarning("Loading game image... \n" + imageJson_);
            GameManagerFunctions.ApplyImage(this, gameImage_);
            Debug.LogWarning("Game Image Applied!");
        }
    
        [ContextMenu("Get All Scene Objects")]
        void Get_All_Scene_Objects()
        {
            _all_scene_onjects = FindObjectsOfType<UserSceneObject>();
        }
        
        [ContextMenu("Load Player 2 Positions")]
        void LoadPlayer2Positions_Debug()
        {
            foreach (var sobject_ in _all_scene_onjects) {
                if (sobject_.IsNull("1")) {
                    continue;
                }
                sobject_.LoadPlayer2Position();
            }
        }

        /// <summary>
        /// Returns null without an instance. When the simulation field is empty it asks OpponentAI
        /// to create the simulation objects and then returns the field; the setter does nothing
        /// without an instance.
        /// </summary>
        public static GameManagerSM SimulationGameManager
        {
            get
            {
                if (instance.IsNull("1")) {
                    return null;
                }
                if (instance._simulationGameManager.IsNull(string.Empty)) {
                    OpponentAI.CreateSimulationObjects();
                }
                return instance._simulationGameManager;
            }
            set
            {
                if (instance.IsNull("1")) {
                    return;
                }
                instance._simulationGameManager = value;
            }
        }
        
        public static void LoadPlayer2Positions()
        {
            if (instance.IsNull("1")) {
                return;
            }
                foreach (var sobject_ in instance._all_scene_onjects) {
                    if (sobject_.IsNull("1")) {
                        continue;
                    }
                    sobject_.LoadPlayer2Position();
                }
        }
    
        /// <summary>
        /// Only a client playing Player2 loads the Player2 positions of the scene objects; Player1
        /// keeps the scene layout.
        /// </summary>
        void FixPlayersPositons()
        {
            if (RWNetworkManager.GetMyPlayer() == UserObject.Owner.Player2) {
                LoadPlayer2Positions();
            }
        }

        /// <summary>
        /// The local name comes from the server match when spectating and from the player record
        /// otherwise. The opponent's name comes from the first matching single-player mode; in
        /// other matches Opponent.DisplayName keeps its earlier value. In debugging mode the
        /// opponent's name is not written to the display.
        /// </summary>
        public void SetPlayersDisplayInfo()
        {
            if (BSpectateMode) {
                UserNameDisplay.SetName(RWUtils.Me, OwnerTools.GetGamePlayerFromMatch(RWUtils.Me).Get("1233", x=>x.DisplayName));
            } else {
                UserNameDisplay.SetName(RWUtils.Me, RWPlayer.Me.DisplayName);
            }
            
            if (TutorialManager.InTutorialMode) {
                Opponent.DisplayName = TutorialManager.GetNameForAIForCurrentStage();
            } else if (Singleplayer.CampaignManager.InCampaign) {
                Opponent.DisplayName = Singleplayer.CampaignGameTexts.GetNameForAIForCurrentStage(Singleplayer.CampaignManager.CurrentStage);
            } else if (Singleplayer.AgainstAIManager.BInAgainstAI) {
                Opponent.DisplayName = Singleplayer.AgainstAIManager.GetNameForAIForCurrentDifficilty();
            } else if (Adventure.AdventureManager.InAdventure) {
                Opponent.DisplayName = "Adventure Stage " + Adventure.AdventureManager.CurrentStage;
            } else if (EventCampaign.ECManager.InEventCampaign) {
                Opponent.DisplayName = EventCampaign.ECGameTexts.GetNameForAIForCurrentStage(EventCampaign.ECManager.CurrentStage);
            }

            if (!BDebuggingMode) {
                UserNameDisplay.SetName(RWUtils.Opponent, Opponent.DisplayName);
            }
        }
        
        /// <summary>
        /// Records the board's current position as the default before the Player2 positions load,
        /// then runs the one-shot positions hook.
        /// </summary>
        void SetInitialPositions()
        {
            BoardShake.SetCurrentPositionAsDefault();
            FixPlayersPositons();
	        
            if (OnSetInitialPositionsFinished != null) {
                OnSetInitialPositionsFinished();
                OnSetInitialPositionsFinished = null;
            }
        }
        
        /// <summary>
        /// Returns true as soon as one visible card is still playing its battlefield drop
        /// animation.
        /// </summary>
        public bool CardIsAnimatingDropOnBattlefield()
        {
   
            foreach (var c in GameManagerFunctions.GetAllVisibleCards(this)) {
                GameCard relCard = RWUtils.Cast<GameCard>(c, "1");
                
                if (relCard.Get("2", x=>x.BPlacingOnBattleFieldAnimationInProgress)){
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Acts only for a card whose ability works by choosing, and only while no option cards are
        /// shown. Clickable battlefield cards are collected first, and a clickable section is
        /// looked for only when no card qualifies. If either exists, the targeting arrow appears;
        /// on mobile the clickable cards are also highlighted, with a prompt on my turn.
        /// </summary>
        public void ShowChoosingTargetArrowIfNeededForClickAbility(GameCard byCard_)
        {
            if (byCard_.MyAbility != null && byCard_.MyAbility.IsByChoosing && GetInterfaceInstance().OptionCards.Count == 0) {
                List<IGameCard> clickableCards = new List<IGameCard>();
                IBattleFieldSection clickableSection_ = null;

                clickableCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(this)
                    .FindAll(dCard_ => GameCardFunctions.GetCanBeClicked((GameCard)dCard_));
                if (clickableCards.Count == 0) {
                    clickableSection_ = GameManagerFunctions.GetAllBattleFieldSections(this).Find(dSection_ =>
                    {
                        if (RWUtils.IsValid(dSection_, "dSection_ 861", LogType.Error)) {
                            BattleFieldSection mbSection_ = RWUtils.GetAsMB(dSection_, "1389");
                            return RWUtils.IsValid(mbSection_, "864 mbSection_", LogType.Error)
                                   && BattleFieldSectionFunctions.GetCanBeClicked(mbSection_);
                        }
                        return false;
                    });
                }

                if (clickableCards.Count > 0 || clickableSection_ != null)
                {
                    if (RWUtils.IsMobile && clickableCards.Count > 0) {
                        if (IsMyTurn) {
                            GameSelectACardMessage.Show();
                        }
                        enableEffectOnSelectableCards(clickableCards);
                    }
                    byCard_.ShowChoosingTargetArrow();
                }
            }
        }
        
        /// <summary>
        /// Keeps the passed list itself, so DisableEffectOnSelectedCards later clears that same
        /// list object after removing the highlights.
        /// </summary>
        void enableEffectOnSelectableCards(List<IGameCard> clickableCards)
        {    
            SelectableCards = clickableCards;
            for (int i = 0; i < SelectableCards.Count; i++) {
                SelectableCards[i].EnableSelectableEffect();
            }  
        }

        public void DisableEffectOnSelectedCards()
        {
            for (int i = 0; i < SelectableCards.Count; i++) {
                SelectableCards[i].DisableSelectableEffect();
            }
            SelectableCards.Clear();     
        }

        /// <summary>
        /// Hot seat swaps the local player at each turn end, unless turns are forced or the other
        /// player passed. Other debug modes switch the turn owner unless turns are forced; AI modes
        /// return without changes.
        /// </summary>
        public void DealWithDebuggingForEndCurrentTurn(bool bHaveForcedTruns_, bool bOtherPlayerPassed_)
        {
            if (GamePlaySettingsManager.BAIvsAI) {
                //In this mode the AI manager handling itself the players switch
                return; 
            }

            if (GamePlaySettingsManager.BAgainstAI) {
                return;
            }
            
            if (GamePlaySettingsManager.BHotSeat) {
                if (!bHaveForcedTruns_ && !bOtherPlayerPassed_) {
                    RWNetworkManager.SetMyPlayer(OwnerTools.GetOpponent(RWNetworkManager.GetMyPlayer()));
                }
            } else {
                if (!bHaveForcedTruns_) {
                    GameManagerFunctions.SwitchOwnerTurn(this);
                }
            }
        }

        /// <summary>
        /// When data is being sent, both clients must reach the same state within 60 s, with the
        /// waiting message after 3 s. On time-out the local player is made the forced winner and
        /// the game ends. Without sending, onContinue_ runs at once.
        /// </summary>
        public void SyncBeforeContinueIfNeeded(Action onContinue_)
        {
            if (BShouldSendData) {
                SyncOperationsHandler.Start(onContinue_, 60, () => {
                    if (this.IsNull("1")) {
                        return;
                    }
                    ForcedWinner = RWUtils.Me;
                    GameManagerFunctions.EndGame(this);
                }, 3);
            } else {
                RWUtils.Run(onContinue_);
            }
        }

        /// <summary>
        /// Settles everything before the turn ends: a frame plus five frame times, battlefield
        /// cards set to the BattleField state, option cards removed, the hold flag, queued actions,
        /// the card-draw queue, pending pre-end actions, turn and round changes, the show-before-go
        /// area, short delays and BHoldTurnEnd. Most waits give up after about 10 s.
        /// GameManagerFunctions.EndCurrentTurnImplement then runs.
        /// </summary>
        public IEnumerator EndCurrentTurnView()
        {
            yield return null;
            yield return CoroutinesYieldsCollection.GetForDuration(Time.deltaTime * 5);

            foreach (var card_ in GameManagerFunctions.GetAllCardsOnTheBattleFields(MeMB)) {
                if (card_.IsNull("1552")) {
                    continue;
                }

                card_.Cast<GameCard>("1556").Do("1556B", x => {x.SetState(GameCard.State.BattleField);});
            }

            
            GameManagerFunctions.RemoveOptionCards(this);
            
            if (BNorm) {
                yield return HoldGameIfNeeded();
            }

            // After the wait, the flag is forced to false even if it is still set, so the next
            // queued action is not blocked. The draw queue flag below is handled the same way.
            if (BQueueActionInProgress) {
                yield return RWUtils.WaitWhile(0.3f, 5, "GM1161", () => BQueueActionInProgress);
                BQueueActionInProgress = false;
            }
            if (UserDeckFunctions.BQueueDrawingCardsInProgress) {
                yield return RWUtils.WaitWhile(0.3f, 5, "GM1171", () => UserDeckFunctions.BQueueDrawingCardsInProgress);
                UserDeckFunctions.BQueueDrawingCardsInProgress = false;
            }
            
            
            if (OnNextPreEndTurnActions.Count > 0)
            {
                var localList_ = OnNextPreEndTurnActions.GetCopy();
                OnNextPreEndTurnActions.Clear();

                foreach (var iAction_ in localList_) {
                    if (iAction_.IsNull("GM1174")) {
                        continue;
                    }
                    yield return iAction_.Execute();
                }
            }

            float waitDuration_ = 0.1f;
            var wait_ = CoroutinesYieldsCollection.GetForDuration(waitDuration_);
            float safeTimer_ = 0;
            
            // Against the AI, the wait also covers card animations, card tweens and a visible
            // turn-change notifier, not only turn and round changes. Each loop adds 0.1 s per step
            // up to its 10 s limit.
            if (GamePlaySettingsManager.BAgainstAI) {
                while (BRoundChangingInProgress || BTurnChangingInProgress 
                        || GetBGameCardsAnimationsInProgress() || GetBGameCardsTweensInProgress()
                        || TurnChangeNotifierDisplay.GetIsVisible()) {
                    if (safeTimer_ > 10) {
                        RWDebug.LogSafeTimerError("1057 safeTimer was needed!");
                        break;
                    }
                    safeTimer_ += waitDuration_;
                    yield return wait_;
                }
            } else {
                while (BRoundChangingInProgress || BTurnChangingInProgress) {
                    if (safeTimer_ > 10) {
                        RWDebug.LogSafeTimerError("1075 safeTimer was needed!");
                        break;
                    }

                    safeTimer_ += waitDuration_;
                    yield return wait_;
                }   
            }

            safeTimer_ = 0;
            // Waits until the show-before-go area allows the next card, counting frame time up to
            // 10 s.
            while (ShowBeforeGoArea.GetMinDurationBeforeNextCard() > 0) {
                if (safeTimer_ > 10) {
                    RWDebug.LogSafeTimerError("1091 safeTimer was needed!");
                    break;
                }

                safeTimer_ += Time.deltaTime;
                yield return null;
            }
            
            yield return CoroutinesYieldsCollection.GetForDuration(0.1f);

            if (GamePlaySettingsManager.BDontShowNotifications) {
                yield return CoroutinesYieldsCollection.GetForDuration(1);
            }

	        
            if (BHoldTurnEnd)
            {
                yield return RWUtils.WaitWhile(0.3f, 10, "GM1389", () => BHoldTurnEnd);
                BHoldTurnEnd = false;
            }
	        
            // A card still in the show-before-go area gets 2 more seconds. If it is still there,
            // every GameCard under the area is detached and moved out of view before the turn
            // ends.
            if (ShowBeforeGoArea.GetBHasACard()) {
        	    yield return CoroutinesYieldsCollection.GetForDuration(2f);

                if (ShowBeforeGoArea.GetBHasACard()) {
                    ShowBeforeGoArea.GetTransform().GetComponentsInChildren<GameCard>().ToList().ForEach(lCard_ => {
                if (RWUtils.IsValid(lCard_, "1671", LogType.Error)) {
                            lCard_.SetParent(null);
                            lCard_.GetTransform().position = Constants.OUT_OF_VIEW;   
                }
                    });
                }
            }

             yield return StartCoroutine(GameManagerFunctions.EndCurrentTurnImplement(this));
        }
        
        /// <summary>
        /// Online with the opponent still present, it first waits briefly for the last sent move to
        /// be acknowledged. BGameHasEnded is checked after that wait, so a second call finds it set
        /// and returns. An open tween window is hidden first and then calls FinishGame; without
        /// one, FinishGame runs at once.
        /// </summary>
        public IEnumerator EndGameRealGame()
        {
            RWDebug.Log("EndGame");

            if (BOnlineMode && !RWMatchManager.BOpponentLeftGame) {
                yield return StartCoroutine(WaitForOpponentToAproveLastMove("EndGameRealGame"));
            }

            if (BGameHasEnded) {
                yield break;
            }
            BGameHasEnded = true;

            if (RWUtils.IsMobile) {
                UserHand userHand_ = OwnerTools.GetHandMB(RWNetworkManager.GetMyPlayer());
                if (userHand_.IsEnlargedForMobile) {
                    userHand_.EnlargeHandForMobile(false);
                }
            }

            if (TweenWindow.Current != null) {
                TweenWindow.Current.Hide(null, FinishGame);
            } else {
                FinishGame();
            }
        }

        public void EndClickAbilitiesView()
        {
            GameCard.RefreshInteractionPermissions();

            BattleFieldSection.MarkAsNeedToGlowOrNotForAllSections();
            RefreshVisualEffects(false);
		    
            if (ChoosingTargetArrow.Enabled) {
                ChoosingTargetArrow.Deactivate();
            }
        }

        /// <summary>
        /// Shows each player's middle grid when it is a UserMiddleGrid, then the shared middle grid
        /// when there is one.
        /// </summary>
        public static void ResetGridsPositions()
        {
            foreach (var x in RWUtils.GetPlayers()) {
                var grid_ = OwnerTools.GetMiddleGrid(x);

                if (grid_ is UserMiddleGrid) {
                    ((UserMiddleGrid) grid_).Show(true);
                }
            }

            var middleGrid = GetRealGameMiddleGrid();
            
            if (RWUtils.IsValid(middleGrid, "117 grid_", LogType.Error)) {
                 middleGrid.Show(true);
            }
        }

        /// <summary>
        /// Blocks input and shows loading while waiting, and clears both whichever way the wait
        /// ends. The limit is 2 s divided by Time.timeScale, counted in 0.3 s steps: at timeScale 1
        /// the seventh step reaches 2.1 and stops after six waits, while at timeScale 2 the limit
        /// is 1 and the fourth step (1.2) stops it.
        /// </summary>
        IEnumerator WaitForOpponentToAproveLastMove(string logIfError_)
        {
            ClickBlocker.Enabled = true;
            LoadingCircle.Show();
			    
            float safeTimer_ = 0;
            float intervals_ = 0.3f;
            float TIME_LIMIT = 2;
            WaitForSeconds wait_ = CoroutinesYieldsCollection.GetForDuration(intervals_);
            while (lastMoveToOpponent > -1 && !ReceivedByOpponentMoves.Contains(lastMoveToOpponent)) {
                safeTimer_ += intervals_;
                if (safeTimer_ > TIME_LIMIT / Time.timeScale) {
                    RWDebug.LogWError("WaitForOpponentToAproveLastMove waited too long for ReceivedByOpponentMoves.Contains(lastMoveToOpponent)! ending game as usual. log: " + logIfError_);
                    break;
                }
                if (RWDebug.IsDebug) {
                    RWDebug.Log("GameManager.EndGameRealGame: Waiting for ReceivedByOpponentMoves to include the last move sent to opponent");
                }
                yield return wait_;
            }

            ClickBlocker.Enabled = false;
            LoadingCircle.Hide();
        }
        
        void FinishGame()
        {
            StartCoroutine(FinishGameCoroutine());
        }

        /// <summary>
        /// Runs the end hooks, takes the winner, and for a forced winner registers it and waits for
        /// the last move's acknowledgement. It then closes the redraw carousel, stores minutes
        /// played, and reports results or refreshes user data before showing the results.
        /// </summary>
        IEnumerator FinishGameCoroutine()
        {
            if (instance.IsNull("1227")) {
                yield break;
            }

			
            if (OnGameEndAction != null) {
                OnGameEndAction();
            }
			
            ClickBlocker.Enabled = true;
            GameWinner winner_ = GameManagerFunctions.GetGameWinner(this);

            // Friendly battle matches keep a running tally per side; a draw changes neither count.
            if (RWPlayer.Me.LastMatchTypeForCurrentSessionOnly == Constants.MatchType.Battle) {
                if (winner_.player == RWUtils.Me) {
                    FriendlyChallenge.FCManager.MyWins++;
                } else if (winner_.player == RWUtils.Opponent) {
                    FriendlyChallenge.FCManager.OpponnetWins++;
                }
            }
			
			
            //if forced winner, we need to register both players with the same force, 
            //to make sure they will have the same result
            if (winner_.type == WinnerType.Forced) {
                RWNetworkManager.SetForcedwinner(winner_.player);
                
                if (BOnlineMode && !RWMatchManager.BOpponentLeftGame) {
                    yield return StartCoroutine(WaitForOpponentToAproveLastMove("FinishGameCoroutine"));
                }
            }

			
            if (RedrawCardsCarousel.IsValid && RedrawCardsCarousel.IsOnScreen) {
                RedrawCardsCarousel.DoneRedrawing();
            }

            // When RWDebug.IsDebug is on, a stored value of at least one minute is kept, and
            // anything lower is replaced with the elapsed minutes. Example: 0.4 truncates to 0 and
            // is replaced, while 3.2 stays.
            if (RWDebug.IsDebug) {
                Constants.MatchDataKeys key_ = Constants.MatchDataKeys.minutesPlayed;
                double currvalue_ = MatchDataNumbers.Get(key_, string.Empty);
                
                if (currvalue_ > 0) {
                    var currValueInt_ = (int) currvalue_;
                    if (currValueInt_ <= 0) {
                        UpdateMatchDataValue(key_, (DateTime.Now - startedGame).TotalMinutes);
                    }
                } else {
                    UpdateMatchDataValue(key_, (DateTime.Now - startedGame).TotalMinutes);
                }
            } else {
                UpdateMatchDataValue(Constants.MatchDataKeys.minutesPlayed, (DateTime.Now - startedGame).TotalMinutes);
            }
			
			
            
            ClickBlocker.Enabled = true;
            LoadingCircle.Show();
            
            // Clears the blocker and the loading circle, then shows the disconnection message
            // first when the opponent disconnected, unless that setting suppresses it.
            Action showGameResults_ = () => {
                ClickBlocker.Enabled = false;
                LoadingCircle.Hide();
                
                if (RWUtils.IsValid(MeMB, "1781", LogType.Error) 
                        && MeMB.BEndGameDueToOpponentDisconnection
                        && !GamePlaySettingsManager.BTwitchBotOn) {
                    OpponentDisconnectedMessage.Show(() => {
                        ShowGameResults(winner_.player);    
                    });
                } else {
                    ShowGameResults(winner_.player);    
                }
            };
			
            // Reporting needs a current deck and both match data dictionaries; otherwise the
            // results show directly. The report sends played card ids and the match result, and
            // shows the results when it completes.
            if (UserProfile.BShouldReportMatchResults) {
                Deck deckForPlayer_ = Deck.Current;
                if (!BSpectateMode) {
                    RWUtils.IsNull(deckForPlayer_, "1254");
                }
                if (Deck.Current != null && MatchDataNumbers != null && MatchDataStrings != null) {
                    if (UserProfile.OnBoardingStatus < Constants.UserOnBoardingStatus.FinishedFirstSingleplayerGame) {
                        OnBoardingSPGameSmallMessage.Show(OnBoardingSPGameSmallMessage.Type.XP);
                    }
                    
                    Action report_ = () => {
                        ZalteNiaAnalytics.SendPlayedCardIDs(PlayedCardsIds);
                        UserProfile.ReportMatchResult(MatchDataNumbers, MatchDataStrings, 
                            winner_.GetGameAnalyticsOutCome(), showGameResults_);
                    };
                    
                    // Campaign and event-campaign handlers run first and receive report_ to call
                    // when they are done; other matches report at once.
                    Action first_ = () => {
                        var youWon_ = winner_.player == RWUtils.Me;
                        
                        if (BInCampaign) {
                            Singleplayer.CampaignManager.OnEndGameHandler(youWon_, report_);
                        }else if (BInEventCampaign) {
                            EventCampaign.ECManager.OnEndGameHandler(youWon_, report_);
                        } else {
                            report_();
                        }
                    };
                    
					
                    // Multiplayer and bot matches first leave the server match, with Win, Lose or
                    // Draw as the reason, and run first_ through that call.
                    if (RWUtils.IsMultiplayerOrBot(RWPlayer.Me.LastMatchType)) {
                RWMatchManager.LeaveMatchReason reason_;
                        if (winner_.player == RWUtils.Me) {
                            reason_ = RWMatchManager.LeaveMatchReason.Win;
                        } else if (winner_.player == RWUtils.Opponent) {
                            reason_ = RWMatchManager.LeaveMatchReason.Lose;
                        } else {
                            reason_ = RWMatchManager.LeaveMatchReason.Draw;
                        }
                        RWMatchManager.CancelCurrentMatch(false, first_, reason_);
                    } else {
                        RWUtils.Run(first_);
                    }
                } else {
                    RWUtils.Run(showGameResults_);
                }
            } else {
                // Without reporting, a first single-player game outside the tutorial chains the
                // onboarding status update, the achievement update and the user-data refresh
                // before the results show.
                if (BSinglePlayerMode && !TutorialManager.InTutorialMode && 
                        UserProfile.OnBoardingStatus < Constants.UserOnBoardingStatus.FinishedFirstSingleplayerGame) {
                    UserProfile.UpdateUserOnBoardingStatus(
                        Constants.UserOnBoardingStatus.FinishedFirstSingleplayerGame, 
                        () => {
                    
                            UserProfile.UpdateOnBoardiengAchievemnt(
                                Constants.UserOnBoardingQuests.finishedFirstSingleplayerGame, x => {
                                    UserProfile.GetUserData(showGameResults_); });
                        });
                } else {
                    UserProfile.GetUserData(showGameResults_);
                }
            }
        }
		
        /// <summary>
        /// Besides the end screen, AI-vs-AI debugging reloads the game scene and network automatic
        /// debugging loads the end-game scene, each after a delay of Time.timeScale * 3 passed to
        /// GMSetTimer.
        /// </summary>
        void ShowGameResults(UserObject.Owner winner_)
        {
            if (instance.IsNull("1")) {
                return;
            }
			
            ShowGameOverScreen(winner_);
			
            if (BDebuggingMode && GamePlaySettingsManager.BAIvsAI) {
                GamePlaySettingsManager.BForceAIvsAIForMultipleDebuggingGame = true;
                GMSetTimer(() => {SceneManager.LoadSceneAsync(Constants.GetGameSceneName());}, Time.timeScale * 3f);
            } else if (GamePlaySettingsManager.BNetworkAutomaticDebuggingMode) {
                GMSetTimer(() => {SceneManager.LoadSceneAsync(Constants.GetEndGameSceneName());}, Time.timeScale * 3f);
            }
        }

        /// <summary>
        /// Each notifier is destroyed only when it is not visible, and the redraw carousel is
        /// hidden if it is on screen.
        /// </summary>
        public void StopAllGameOperations()
        {
            if (!TurnChangeNotifierDisplay.GetIsVisible()) {
                TurnChangeNotifierDisplay.DestroyMe();   
            }
            if (!RoundChangeNotifierDisplay.GetIsVisible()) {
                RoundChangeNotifierDisplay.DestroyMe();
            }
            if (RedrawCardsCarousel.IsOnScreen) {
                RedrawCardsCarousel.Hide();
            }
        }
        
        /// <summary>
        /// The tutorial returns to the main menu and, the first time it is finished, updates
        /// onboarding first. Players who have not finished first onboarding also return to the
        /// menu. Otherwise the match type picks the scene; ranked types load nothing in network
        /// automatic debugging mode.
        /// </summary>
        public void LoadNextSceneAfterGameEnd()
        {
            if (TutorialManager.InTutorialMode) {
                if (UserProfile.OnBoardingStatus < Constants.UserOnBoardingStatus.FinishedTutorial) {
                    Action toNextScene_ = () => {SceneManager.LoadSceneAsync(Constants.GetMainMenuSceneName());};
                    UserProfile.UpdateUserOnBoardingStatus(Constants.UserOnBoardingStatus.FinishedTutorial, toNextScene_);
                } else {
                    SceneManager.LoadSceneAsync(Constants.GetMainMenuSceneName());
                }
            } else {
                if (!UserProfile.BFinishedFirstOnBoarding) {
                    SceneManager.LoadSceneAsync(Constants.GetMainMenuSceneName());
                    return;
                }
                switch (RWPlayer.Me.LastMatchType) {
                    case Constants.MatchType.Ranked:
                    case Constants.MatchType.RankedBot: {
                        if (!GamePlaySettingsManager.BNetworkAutomaticDebuggingMode) {
                            SceneManager.LoadSceneAsync(Constants.GetEndGameSceneName());
                        }
                        break;
                    }
                    case Constants.MatchType.UnRanked: {
                        SceneManager.LoadSceneAsync(Constants.GetMultiplayerSceneName());
                        break;
                    }
                    case Constants.MatchType.Battle: {
                        SceneManager.LoadSceneAsync(Constants.GetFriendlyChallengeSceneName());
                        break;
                    }
                    case Constants.MatchType.Single:
                    case Constants.MatchType.Campaign: {
                        SceneManager.LoadSceneAsync(Constants.GetSingleplayerSceneName());
                        break;
                    }
                    case Constants.MatchType.Adventure: {
                        SceneManager.LoadSceneAsync(Constants.GetAdventureSceneName());
                        break;
                    }
                    case Constants.MatchType.EventCampaign: {
                        SceneManager.LoadSceneAsync(Constants.GetEventSceneName());
                        break;
                    }
                    default: {
                        SceneManager.LoadSceneAsync(Constants.GetMainMenuSceneName());
                        break;
                    }
                }
            }
        }
	    
      
	    

        /// <summary>
        /// A winner that is neither side counts as a draw. With the auto tester on, a win resets
        /// its repeated-loss counter and a loss increments it.
        /// </summary>
        void ShowGameOverScreen(UserObject.Owner winner_)
        {
            RWDebug.Log("Game has ended! The winner is: " + winner_);

            EndGameResultsDisplay.Results result_;
            if (RWUtils.Me == winner_) {
                if (RWAutoTester.IsOn) {
                    RWAutoTester.RepeatedLosesCounter = 0;
                }
                result_ = EndGameResultsDisplay.Results.Win;
            } else if (RWUtils.Opponent == winner_) {
                if (RWAutoTester.IsOn) {
                    RWAutoTester.RepeatedLosesCounter++;
                }
                result_ = EndGameResultsDisplay.Results.Lose;
            } else {
                result_ = EndGameResultsDisplay.Results.Draw;
            }

            EndGameResultsDisplay.Show(result_);
        }

        public void RefreshTotalPowerPointsDisplay(bool bAnimate_)
        {
            foreach (var owner_ in RWUtils.GetPlayers()) {
                OwnerTools.GetBoardMB(owner_).Get("1", x => x.PowerPointsDisplay)
                    .Do("2", x => {x.RefreshBoardDisplayPowerPoints(bAnimate_);});
            }
        }

        public void ResetPowerPointsDisplay()
        {
            foreach (var x in RWUtils.GetPlayers()) {
                OwnerTools.GetBoardMB(x).Do("1", y => y.ResetPowerPointsDisplay());
            }
        }

        /// <summary>
        /// Waits until the instance, the server match data with its source data, and an initiated
        /// redraw carousel are present. It re-checks the first three before building the current
        /// game image as JSON and sending it to the spectator wrapped in a GameSparks request
        /// object.
        /// </summary>
        public static IEnumerator SendMatchImageToSpectator(string playerId_)
        {
            yield return RWUtils.WaitForCondition(1, 10, "GM1830", () => {
                if (RWDebug.IsDebug) {
                    RWDebug.Log("GameManager.SendMatchImageToSpectator: Waiting...");
                }
                if (instance.IsNull(string.Empty)) {
                    if (RWDebug.IsDebug) {
                        RWDebug.Log("GameManager.SendMatchImageToSpectator: instance.IsNull()");
                    }
                    return false;
                }
                if (serverMatchData.IsNull(string.Empty)) {
                    if (RWDebug.IsDebug) {
                        RWDebug.Log("GameManager.SendMatchImageToSpectator: serverMatchData.IsNull()");
                    }
                    return false;
                }
                if (serverMatchData.SourceGSData.IsNull(string.Empty)) {
                    if (RWDebug.IsDebug) {
                        RWDebug.Log("GameManager.SendMatchImageToSpectator: serverMatchData.sourceGSData.IsNull()");
                    }
                    return false;
                }
                if (!RedrawCardsCarousel.BInitiated) {
                    if (RWDebug.IsDebug) {
                        RWDebug.Log("GameManager.SendMatchImageToSpectator: !RedrawCardsCarousel.BInitiated");
                    }
                    return false;
                }
                return true;
            });
		    
            if (instance.IsNull("1")) {
                yield break;
            }
            if (serverMatchData.IsNull("2")) {
                yield break;
            }

            if (serverMatchData.SourceGSData.IsNull("3")) {
                yield break;
            }
            
            JSONObject imageJson_ = GameManagerFunctions.GetImage(instance).GetJson();
            GSRequestData imageData_ = new GSRequestData(imageJson_.ToString());
            RWMatchManager.SendMatchImageToSpectator(playerId_, imageData_, serverMatchData.SourceGSData, null);
        }

        public void RefreshEverythingView()
        {
            RefreshTotalPowerPointsDisplay(true);
            GameCard.RefreshVisualEffects(true);
        }

        /// <summary>
        /// Runs the one-shot round hook and the hold wait, resets power point displays and
        /// recalculates points, and resets both boards. It then starts the round at once or after
        /// the enemy-pass notifier.
        /// </summary>
        public IEnumerator StartNewRoundView()
        {
            if (OnNextRoundBeginViewAction != null) {
                OnNextRoundBeginViewAction();
                OnNextRoundBeginViewAction = null;
            }
            if (BNorm) {
                yield return HoldGameIfNeeded();
            }

            // Skipped only for round 1 of the tutorial; every other round starts with reset
            // displays and recalculated points.
            if (!(TutorialManager.InTutorialMode && CurrentRound == 1)) {
                ResetPowerPointsDisplay();
                GameManagerFunctions.RecalculateCardsPowerPoints(this);
                RefreshTotalPowerPointsDisplay(false);
            }

            foreach (var i in RWUtils.GetPlayers()) {
                UserBoardFunctions.ResetForNewRound(OwnerTools.GetBoard(i));
            }

            if (GamePlaySettingsManager.BDontShowNotifications) {
                GameManagerFunctions.StartNewRoundImplement(this);
            } else {
                Action startNewRoundAction_ = () => {
                    GameManagerFunctions.StartNewRoundImplement(this);
                };

                if (OwnerTools.GetBPassed(RWNetworkManager.GetMyPlayer()) 
                    && LastPlayerPassed == OwnerTools.GetOpponent(RWNetworkManager.GetMyPlayer())) {
                    TurnChangeNotifierDisplay.AddToOnFinishForNextHideTween(startNewRoundAction_);
                    TurnChangeNotifierDisplay.Show(TurnChangeNotifierDisplay.Type.EnemyPass);
                    yield break;
                }
                startNewRoundAction_();
            }
        }

        /// <summary>
        /// Brings every view in line with a freshly applied image: card refresh, the turn timer if
        /// the game has begun, interaction and glow, hand grids, per-player fire, win and pass
        /// effects, power points, hero appearance, the pass button, board and weather effects, the
        /// history grid, and the redraw carousel's own image.
        /// </summary>
        public void RefreshAfterApplyingGameImage(GameManagerImage image_)
        {
            BTurnChangingInProgress = false;
            BRoundChangingInProgress = false; //round changing might fail in some cases, let's make sure it too stays correct
            
            AllCardsInGame.ForEachValue(x => {
                x.Cast<GameCard>("1721").Do(y=>y.RefreshAfterApplyingGameImage());
            });
            
            // An image taken before the game began holds no turn yet, so no turn's timer runs.
            if (GameTurnTimer.BShouldTimerWork && BGameHasBegan) {
                GameTurnTimer.StartVisualTimer();
                TimerScript.ForceTime(OwnerTools.GetBoard(CurrentPlayerTurn).CurrentTurnTimeLeft);
            }
            
            
            GameCard.RefreshInteractionPermissions();
            BattleFieldSection.MarkAsNeedToGlowOrNotForAllSections();
            GameCard.RefreshVisualEffects(false);
            BattleFieldSection.RefreshVisualEffects();

            // Snapping is forced only for this grid update and then turned off again, so hands
            // jump to their restored layout instead of tweening.
            foreach (var player_ in RWUtils.GetPlayers()) {
                OwnerTools.GetHandMB(player_).HandGrid.Do("1734", x => {
                    x.BFoceSnap = true;
                    OwnerTools.GetHandMB(player_).UpdateGrid(true, true);
                    x.BFoceSnap = false;
                });
                OwnerTools.ShowTurnFireEffect(player_, CurrentPlayerTurn == player_);
                OwnerTools.ShowWinOneEffect(player_, OwnerTools.GetBoard(player_).Wins > 0);
                OwnerTools.ShowWinTwoEffect(player_, OwnerTools.GetBoard(player_).Wins > 1);
                UserBoardFunctions.RecalculateCardsPowerPoints(OwnerTools.GetBoard(player_));
                OwnerTools.GetPowerPointsDisplay(player_).RefreshBoardDisplayPowerPoints(false);
                OwnerTools.ShowPassEffect(player_, OwnerTools.GetBoard(player_).BPlayerPressedPass);
                OwnerTools.GetActiveHeroMB(player_).Do("1743", x => {x.RefreshAvatarAppearance();});
            }
            
            PassButton.RefreshAfterApplyingGameImage();
            ResetBoardEffects();
            RestoreWeatherEffects();

            MatchHistoryPiecesPanel.GetGrid().Do("240", x => {
                x.Reposition();
                x.repositionNow = true;
            });
            
            
            RedrawCardsCarousel.Instance.Do("1", x => {
                x.ApplyImage(image_.MyRedrawCardsCarouselImage);
            });
        }
        

        /// <summary>
        /// This is a helper function for applying game image, it re-created weather effects if needed
        /// </summary>
        private static void RestoreWeatherEffects()
        {
            // Maps each battlefield affiliation to its weather effect and recreates that effect
            // for each owner whose section carries a weather ability and does not already show it.
            foreach (var affiliation_ in Constants.BF_AFFILIATIONS) {
                VisualEffectsManager.VisualEffectType effectType_ = VisualEffectsManager.VisualEffectType.NoCardsLeftEffect;
                switch (affiliation_) {
                    case Card.Affiliation.Intelligence:
                        effectType_ = VisualEffectsManager.VisualEffectType.Thunderstorm;
                        break;
                    case Card.Affiliation.Agility:
                        effectType_ = VisualEffectsManager.VisualEffectType.Blizzard;
                        break;
                    case Card.Affiliation.Strength:
                        effectType_ = VisualEffectsManager.VisualEffectType.Firewall;
                        break;
                    default:
                        RWDebug.LogError("GameManager.RestoreWeatherEffect: No case found for affiliation: " + affiliation_);
                        // An affiliation without a mapping ends the whole restore here, not just
                        // this affiliation.
                        return;
                }
                foreach (var owner_ in RWUtils.GetPlayers()) {
                    var relSection = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(owner_), affiliation_);
                    if (relSection.IsNull("1794 " + affiliation_)) {
                        continue;
                    }
                    if (!relSection.BHaveWeatherAbilityOnMe) {
                        continue;
                    }

                    if (VisualEffectsManager.Instance.Get("2256", x => x.GetIsEffectAppliedToZone(effectType_, affiliation_, owner_))) {
                        continue;
                    }
                    GameActions.ActivateVisualEffect(effectType_, null, null, owner_, Card.Affiliation.None);
                }
            }
        }

        /// <summary>
        /// The fire effect moves from the previous turn owner to the current one; when both are the
        /// same player, the effect ends up shown.
        /// </summary>
        public void UpdateTurnFireEffect()
        {
            OwnerTools.ShowTurnFireEffect(_previousPlayerTurn, false);
            OwnerTools.ShowTurnFireEffect(_currentPlayerTurn, true);
        }
        
        /// <summary>
        /// Returns true as soon as one card that is a MonoBehaviour meets the condition, and false
        /// when none does.
        /// </summary>
        public bool GetBAreAllCardsFitCondition(Predicate<GameCard> condition_)
        {
            foreach (var card in AllCardsInGame.Values) {
                if (card.IsMB(string.Empty) && condition_((GameCard)card)) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true if any registered card that is a MonoBehaviour is still animating;
        /// GetBGameCardsTweensInProgress below does the same for tweens.
        /// </summary>
        public bool GetBGameCardsAnimationsInProgress()
        {
            foreach (var card in AllCardsInGame.Values) {
                if (card.IsMB(string.Empty) && ((GameCard)card).BAnimationInProgress) {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Builds the spectate image and server match. The spectated player becomes the local side:
        /// Player1 if the spectated id matches Player1 in the server data, otherwise Player2.
        /// Single-player mode follows whether the server match type is offline.
        /// </summary>
        public static void InitSpectateModeData(JSONObject imageJson_,
            GSData matchData_)
        {
            GameImageForSpectate = new GameManagerImage();
            GameImageForSpectate.SetFromJson(imageJson_);

            serverMatchData = new RWMatch(matchData_);

            BSinglePlayerMode = RWUtils.IsOffline(serverMatchData.MatchType);
            if (serverMatchData.Player1.PlayerId == CurrentlySpectatingOn) {
                RWNetworkManager.SetMyPlayer(UserObject.Owner.Player1);
                MyPlayer = serverMatchData.Player1;
                Opponent = serverMatchData.Player2;
            } else {
                RWNetworkManager.SetMyPlayer(UserObject.Owner.Player2);
                MyPlayer = serverMatchData.Player2;
                Opponent = serverMatchData.Player1;
            }
        }
        
        
        public bool GetBGameCardsTweensInProgress()
        {
            foreach (var card in AllCardsInGame.Values) {
                if (card.IsMB(string.Empty) && ((GameCard)card).BTweensInProgress) {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Waits frame by frame while the game is held. Time with a visible tutorial message does
        /// not count; otherwise, after 15 s of frame time, the hold is cleared with a warning.
        /// </summary>
        public static IEnumerator HoldGameIfNeeded() 
        { 
            if (BHoldGame) { 
                float safeTimer_ = 0;
                RWDebug.Log("Game is holding..."); 
                while (BHoldGame) {
                    if (TutorialManager.InTutorialMode && TutorialMessage.IsVisible) {
                        yield return null;
                        continue;
                    }
                    if (safeTimer_ > 15) { 
                        RWDebug.LogWError("1643 Safe timer was needed! (passed " + 15f + " seconds)"); 
                        BHoldGame = false; 
                        break;  
                    }  
                    safeTimer_ += Time.deltaTime; 
                    yield return null;
                }  
                RWDebug.Log("Game done holding!");  
            } 
            yield break; 
        }
    
        /// <summary>
        /// Waits up to 10 s for any visible notifier to finish, then queues onShow_ for the next
        /// show. A delay applies only on my turn: none after an enemy pass, one constant on turn 1
        /// and another on later turns. It then shows enemy pass, your turn or enemy turn.
        /// </summary>
        public IEnumerator InitiateNotificationsForNewTurn(Action onStartShowing_, Action onShow_)
        {
            float safeTimer_ = 0;
            while (TurnChangeNotifierDisplay.GetIsVisible()) {
                yield return null;
                safeTimer_ += Time.deltaTime;
                if (safeTimer_ > 10) {
                    yield break;
                }
            }

            TurnChangeNotifierDisplay.AddToOnFinishForNextShowTween(onShow_);

            float delay_ = 0;
            bool bShowEnemyPass_ = OwnerTools.GetBoard(OwnerTools.GetOpponent(_currentPlayerTurn)).BPlayerPressedPass;

            bool bMyTurn_ = GameManagerFunctions.IsMyTurn(this);
            if (bMyTurn_) {
                if (bShowEnemyPass_) {
                    delay_ = 0;
                } else {
                    delay_ = CurrentTurn != 1 ? Constants.DELAY_BEFORE_TURN_CHANGE_NOTIFIER 
                                 : Constants.DELAY_BETWEEN_ROUND_AND_TURN_CHANGE_NOTIFIER;
                }
            }
            yield return CoroutinesYieldsCollection.GetForDuration(delay_);

            if (onStartShowing_ != null) {
                onStartShowing_();
            }
            if (bMyTurn_) {
                if (bShowEnemyPass_) {
                    TurnChangeNotifierDisplay.Show(TurnChangeNotifierDisplay.Type.EnemyPass);
                    OpponentPassLabel.FadeIn();
                } else {
                    TurnChangeNotifierDisplay.Show(TurnChangeNotifierDisplay.Type.YourTurn);
    		    }
            } else {
                TurnChangeNotifierDisplay.Show(TurnChangeNotifierDisplay.Type.EnemyTurn);
    	    }
        }

        
        public void RefreshVisualEffects(bool bRefreshCardsPowerPoints_ = false)
        {
            GameCard.RefreshVisualEffects(bRefreshCardsPowerPoints_);
            BattleFieldSection.RefreshVisualEffects();
        }

        public void ResetBoardEffects()
        {
            VisualEffectsManager.Instance.Do("2449", x => {x.DestroyEffectZone(Card.Affiliation.None, UserObject.Owner.None);});
        }

        /// <summary>
        /// Returns the registered instance's transform even when called on another GameManager
        /// object, and null without an instance.
        /// </summary>
        public Transform GetTransform()
        {
            if (instance.IsNull("1770")) {
                return null;
            }
            
            return instance.transform;
        }

        /// <summary>
        /// Writes the backing fields directly, so the starting player and the coin-toss winner
        /// always match.
        /// </summary>
        public void SetFirstTurnPlayer(UserObject.Owner player_)
        {
            RWDebug.LogWarning("SetFirstTurnPlayer: " + player_);
            _currentPlayerTurn = player_;
            _coinTossingWinner = player_;
        }
        
        /// <summary>
        /// Plays the Player1 announcing emote, then the Player2 emote in its callback, so the two
        /// never overlap. The hero id checked here picks a random sound index. Otherwise Player2
        /// uses index 0 when the heroes differ and 1 when both play the same hero.
        /// </summary>
        public static void PlayHeroesEmotesAnnouncing()
        {
            var p1Panel_ = SideMonoBehaviour<HeroPlayEmotesPanel>.Get(RWUtils.P1);
            if (p1Panel_.IsNull("1")) {
                return;
            }
            
            int soundP1Index_ = 0;
            if (OwnerTools.GetHeroID(RWUtils.P1) == 2263) {
                soundP1Index_ = MultiplayerBotEmotesResponseManager.GetRandomIndexForSound(true);
            }
            
            p1Panel_.PlayEmote(HeroEmoteType.Announcing, () => {
                var p2Panel_ = SideMonoBehaviour<HeroPlayEmotesPanel>.Get(RWUtils.P2);
                if (p2Panel_.IsNull("2")) {
                    return;
                }

                int soundP2Index_ = 0;
                if (OwnerTools.GetHeroID(RWUtils.P2) == 2263) {
                    soundP2Index_ = MultiplayerBotEmotesResponseManager.GetRandomIndexForSound(true);
                } else {
                    soundP2Index_ = OwnerTools.GetHeroID(RWUtils.P1) != OwnerTools.GetHeroID(RWUtils.P2) 
                        ? 0 : 1;
                }
                
                p2Panel_.PlayEmote(HeroEmoteType.Announcing, null, soundP2Index_);
            }, soundP1Index_);
        }
        
        /// <summary>
        /// Checks the shared middle grid first, then each player's grid, and returns true on the
        /// first visible one.
        /// </summary>
        public static bool GetIsThereAnyMiddleGridVisible()
        {
            GameMiddleGrid gameGrid_ = GetRealGameMiddleGrid();
            if (RWUtils.IsValid(gameGrid_, "1783", LogType.Error) && GetRealGameMiddleGrid().IsVisible) {
                return true;
            }

            foreach (var owner_ in RWUtils.GetPlayers()) {
                UserMiddleGrid p2Grid_ = OwnerTools.GetMiddleGridMB(owner_);
                if (RWUtils.IsValid(p2Grid_, "1795", LogType.Error) && p2Grid_.IsVisible) {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Returns the shared middle grid only when it is the concrete GameMiddleGrid type; a
        /// missing manager, a missing grid or any other type gives null.
        /// </summary>
        public static GameMiddleGrid GetRealGameMiddleGrid()
        {
            if (RWUtils.GManager.IsNull("1")) {
                return null;
            }
            
            IGameMiddleGrid grid_ = RWUtils.GManager.MiddleGrid;

            if (grid_.IsNull("1718 grid_")) {
                return null;
            }
            if (grid_ is GameMiddleGrid) {
                return (GameMiddleGrid)grid_;
            }

            return null;
        }
    }
}
