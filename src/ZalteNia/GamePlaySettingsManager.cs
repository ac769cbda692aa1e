/*
 * Holds inspector-set match and debugging options, exposes them through static properties that
 * mostly only take effect while GameManager.BDebuggingMode is on, and boots offline matches. Awake
 * registers the component as the static instance, applies spectate and log settings, and waits for
 * a player ID so it can seed serverMatchData. Start then either runs StartDebuggingCoroutine,
 * which spawns manager prefabs, loads local bundles, logs in and waits for decks, cards and AI
 * deck data, or calls InitiateOffLineGame directly. InitiateOffLineGame builds both decks, either
 * through GetDeckForDebugging or through the tutorial, onboarding and campaign branches, then
 * starts the game after a short timer. Several helpers hook OnGameBeginAction to put cards into
 * hands, lanes and graveyards, and SaveMatchToFile adds running win totals to a text file after
 * each debug match.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using GameSparks.Core;
using GameSparks.Api.Responses;
using Singleplayer;

namespace ZalteNia
{
	/// <summary>
	/// Awake sets the static instance that every static getter reads. Many getters fall back to
	/// false or -1 when instance is missing. ForceAIPlayId, BSkipCarousel outside single player,
	/// BPreventAiFromPassing and the debugging branch of GetCardsToStartWithInHand read it
	/// directly, so they need Awake to have run first.
	/// </summary>
	public class GamePlaySettingsManager : MonoBehaviour, IRWUpdate
	{
		public static GamePlaySettingsManager instance;
		/// <summary>
		/// Static, so it is fetched from the server once and kept across scene reloads. The "AI:"
		/// deck paths in GetDeckForDebugging look their deck data up in it.
		/// </summary>
		private static GSData _AIDecks;
		/// <summary>
		/// In debugging mode Awake passes this to RWNetworkManager.SetMyPlayer.
		/// </summary>
		[SerializeField] private UserObject.Owner _myPlayer;
		/// <summary>
		/// StartDebuggingCoroutine logs in with this name when it has content, and with a fixed
		/// fallback name otherwise.
		/// </summary>
		[SerializeField] private string _overrideUserName;
		/// <summary>
		/// Used as the login password when it has content. Otherwise a fixed value is chosen,
		/// depending on whether an override user name was given.
		/// </summary>
		[SerializeField] private string _overridePassowrd;
		/// <summary>
		/// Read only when _deckType is UsePath. It is split on ':' and the first segment selects
		/// "Custom", "Campaign" or "AI"; for example "Custom:3" loads custom debugging deck 3.
		/// </summary>
		[SerializeField] private string _deckPath;
		/// <summary>
		/// Same format as _deckPath, used for the opponent when _AIDeckType is UsePath.
		/// </summary>
		[SerializeField] private string _AIDeckPath;
        [SerializeField] private DeckType _deckType;
        [SerializeField] private DeckType _AIDeckType;
        /// <summary>
        /// Prefabs spawned by StartDebuggingCoroutine. The static fields below keep the spawned
        /// objects, so a reloaded scene with a fresh component does not spawn them again.
        /// </summary>
        [SerializeField] private GameObject _rwManagers;
        [SerializeField] private GameObject _rwDontDestroyOnLoad;
        private static GameObject _rwManagersInstance;
        private static GameObject _rwDontDestroyOnLoadInstance;
        /// <summary>
        /// Returned as-is by DebuggingModeTurnTime; the default is -1.
        /// </summary>
        [SerializeField] private int _turnLength = -1;
        /// <summary>
        /// Target unit count in CreateAndGetRandomDeck. Copies repeat when fewer distinct units
        /// qualify.
        /// </summary>
        [SerializeField] private int _unitsAmountInDeck = 20;
        /// <summary>
        /// Target spell count in CreateAndGetRandomDeck, filled the same way as units.
        /// </summary>
        [SerializeField] private int _spellsAmountInDeck = 6;
        /// <summary>
        /// -1 turns graveyard filling off. Any other value is the number of unit types that
        /// FillGraveyards copies into each player's graveyard.
        /// </summary>
        [SerializeField] private int _fillGraveyardsWithCardsAmount = -1;
        /// <summary>
        /// Exposed raw through ForceAIPlayId; DONT_FORCE_PLAY_ID (-1) means no play is forced.
        /// </summary>
        [SerializeField] private int _forceAIPlayId = -1;
        /// <summary>
        /// Returned by GetCardsToStartWithInHand only in debugging mode. Outside it, the tutorial
        /// hand size or 10 is used.
        /// </summary>
        [SerializeField] private int _cardToStartWithInHand = 10;
        /// <summary>
        /// Card ID repeated 20 times by CreateAndGetDeckFilledWithOneID for the player's
        /// FilledWithOneID deck.
        /// </summary>
        [SerializeField] private int _IDToFillDeckWith = -1;
        [SerializeField] private int _IDToFillDeckWithForAI = -1;
        /// <summary>
        /// -1 means no forced hero. CreateAndGetDeckWithNoAbilities then uses hero 1, and
        /// CreateAndGetRandomDeck takes the first hero in its shuffled candidates.
        /// </summary>
        [SerializeField] private int _forcedHeroID = -1;
        [SerializeField] private int _forcedHeroIDForAI = -1;
        /// <summary>
        /// When not -1, StartDebuggingCoroutine sets CampaignManager.CurrentStage to it and
        /// switches the single-player mode to Campaign.
        /// </summary>
        [SerializeField] private int _forceCampaignStage = -1;
        /// <summary>
        /// Exposed by DebuggingCarouselTimeLimit only in debugging mode and when the match is not
        /// AI vs AI.
        /// </summary>
        [SerializeField] private int _carouselTimeLimit = -1;
        [SerializeField] private int _forceIDForRandomParamsAbilities = -1;
        /// <summary>
        /// Each flag from here on is read through a static property or through Awake. Most of those
        /// properties also require debugging mode, so setting a flag in the inspector has no effect
        /// in a normal game.
        /// </summary>
        [SerializeField] private bool _bAgainstAI;
        [SerializeField] private bool _b_AI_vs_AI;
        [SerializeField] private bool _bHotSeat;
        [SerializeField] private bool _bForceCreateCampaignCards;
        [SerializeField] private bool _bSpectateMode;
        [SerializeField] private bool _bBeingSpetatedOn;
        [SerializeField] private bool _bInfiniteRounds;
        [SerializeField] private bool _bLogOnlyErrors;
        [SerializeField] private bool _bDontUseSimulations;
        /// <summary>
        /// When set, StartDebuggingCoroutine adds a turn-begin hook that gives both players one
        /// card per turn.
        /// </summary>
        [SerializeField] private bool _bAddCardsToHandEachTurn;
        public const int DONT_FORCE_PLAY_ID = -1;
        public const int DONT_FORCE_HERO_ID = -1;
        /// <summary>
        /// Toggled after each turn-begin draw, so each player's draws alternate between two
        /// submitted values.
        /// </summary>
        private bool _bAddCardsToHandEachTurn_Player1_FlipFlop;
        private bool _bAddCardsToHandEachTurn_Player2_FlipFlop;
        [SerializeField] private bool _bShowOpponentCards;
        [SerializeField] private bool _bPlayer2StartFirst;
        [SerializeField] private bool _bDontShowNotifications;
        [SerializeField] private bool _bSkipCarousel;
        [SerializeField] private bool _bPreventAIFromPassing;
        [SerializeField] private bool _bForceAIPassOnlyNextTurn;
        /// <summary>
        /// StartDebuggingCoroutine writes this onto GameManager.MyPlayer.currentCardBack before
        /// anything else runs.
        /// </summary>
        [SerializeField] private CardBack.Type _forceMyCardBackType = CardBack.Type.Default;
        [SerializeField] private CardBack.Type _forceAICardBackType = CardBack.Type.Default;
        [SerializeField] private bool _bNoTimeLimit;
        [SerializeField] private bool _bDontShowSimulationStory;
        /// <summary>
        /// Written as the Race of every deck generated in this class, except decks read from AI
        /// data and decks built by CreateAndGetDeck.
        /// </summary>
        [SerializeField] private Card.Race _deckRace = Card.Race.Humans;
        /// <summary>
        /// Copied into RWPlayer.Me.PlacementMatchesStatus by SetDebuggingPlacementMatches, so edits
        /// on the player never change this list.
        /// </summary>
        [SerializeField] private List<EndGame.EGPlacementState> _placementMatchesStatus = new List<EndGame.EGPlacementState>();
        public DebugRankXpLeagueChange debugRankXpLeagueChange;
        /// <summary>
        /// Each string goes to DrawCardByID.SubmitValue for the local player when the game begins,
        /// in list order.
        /// </summary>
        [SerializeField] private List<string> _addCardsToPlayerHand = new List<string>();
        [SerializeField] private List<string> _addCardsToAIHand = new List<string>();
        /// <summary>
        /// Each entry produces its own FillLaneWithCards hook, so lanes are filled in list order.
        /// </summary>
        [SerializeField] private List<FillLaneDebuggingParams> _laneFillParams = new List<FillLaneDebuggingParams>();
        /// <summary>
        /// Inspector-editable set of level, XP and rating values that describe one match result
        /// before and after the match.
        /// </summary>
        [Serializable]
        public class DebugRankXpLeagueChange
        {
           public bool bSetDebugMatchResults;
           public int levelAfterMatch;
           public int levelBeforeMatch;
           public int xpToNextLevelAfterMatch;
           public int xpAfterMatch;
           public int xpToLastLevelAfterMatch;
           public int xpToNextLevelBeforeMatch;
           public int xpBeforeMatch;
           public int xpToLastLevelBeforeMatch;
           public int ratingBeforeMatch;
           public int ratingAfterMatch;
        }

        /// <summary>
        /// Filter and placement settings for one FillLaneWithCards run. A value of -1 or None
        /// switches that filter off, and player None alternates the created cards between Player1
        /// and Player2.
        /// </summary>
        [Serializable]
        public class FillLaneDebuggingParams
        {
           public int amount;
           /// <summary>
           /// -1 accepts any power; any other value requires exactly that many power points.
           /// </summary>
           public int powerPoints = -1;
           /// <summary>
           /// When not -1, only the unit with this ID qualifies, and the other active filters still
           /// apply on top.
           /// </summary>
           public int forceOneID = -1;
           public Card.Race race;
           public Card.Rarity rarity;
           public Ability.InfluenceMethod influenceMethod;
           public Ability.ActivationMethod activationMethod;
           /// <summary>
           /// None makes successive cards alternate owners, starting with Player1.
           /// </summary>
           public UserObject.Owner player = UserObject.Owner.None;
           public bool bNoAbility;
           public bool bSummoned;
           public bool bImmuned;
           /// <summary>
           /// Shuffles the matching params before placement, so the lane does not follow collection
           /// order.
           /// </summary>
           public bool bShuffleCardParams;
           /// <summary>
           /// Defaults to Strength, so only Strength units qualify unless this is set to None.
           /// </summary>
           public Card.Affiliation affiliation = Card.Affiliation.Strength;
        }

        /// <summary>
        /// GetDeckForDebugging maps each value to a builder. The Random&lt;Race&gt;&lt;Rarity&gt;
        /// values pass that race and rarity to CreateAndGetRandomDeck, and the NoBasics values pass
        /// Basic with bOnlyRace_ false, which keeps every rarity except Basic.
        /// </summary>
        private enum DeckType
        {
            NoAbilities,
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
            TotallyRandom,
            FilledWithOneID,
            UsePath,
            AllCardsInGame,
        }
        
        /// <summary>
        /// None leaves the profile's match type alone. Any other value is applied through
        /// UserProfile.SetMatchType just before the offline game starts.
        /// </summary>
        [SerializeField] private Constants.MatchType _overrideMatchType = Constants.MatchType.None;

        public static int ForceIDForRandomParamsAbilities { get { return RWUtils.Get<GamePlaySettingsManager, int>(instance, x => x._forceIDForRandomParamsAbilities); } }
        
        /// <summary>
        /// Stores the server match, makes the local side Player1, and copies both players out of
        /// the match. The game scene is loaded only when bStartMatchAfter_ is true, so callers can
        /// prepare the match without starting it.
        /// </summary>
        public static void OnGotAIMatch(RWMatch match, bool bStartMatchAfter_ = false)
        {
            RWMatchManager.startAIMatchSucceededAction = null;
            GameManager.serverMatchData = match;
            RWNetworkManager.SetMyPlayer(UserObject.Owner.Player1);
            GameManager.MyPlayer = GameManager.serverMatchData.Player1;
            GameManager.Opponent = GameManager.serverMatchData.Player2;
            if (bStartMatchAfter_)
            {
                startAIMatch();
            }
        }

        /// <summary>
        /// Empty until the first save of the process. After that, every later match appends to the
        /// same file, so one run of simulations shares a single results file.
        /// </summary>
        private static string _matchesResultsFileName = string.Empty;
        /// <summary>
        /// Hooked to OnGameEndAction in Start. Each call bumps the match counter, counts the
        /// winner, and writes the match number, winner, both win totals and the Player1 win
        /// percentage.
        /// </summary>
        private void SaveMatchToFile()
        {
            _matchCampaignCounter++;
            Directory.CreateDirectory("MatchesResults");
            StreamWriter writer = null;
            if (_matchesResultsFileName == string.Empty)
            {
                // Colons and spaces in the time and slashes in the date are replaced, so the
                // timestamp can be used in a file name; the deck types go first so runs can be
                // told apart.
                _matchesResultsFileName = "MatchesResults/" + this._deckType + "_VS_" + this._AIDeckType + "_" + System.DateTime.Now.ToShortTimeString().Replace(":", "-").Replace(" ", "_") + "_" + System.DateTime.Now.ToShortDateString().Replace("\\", "-").Replace("/", "-") + ".txt";
                writer = File.CreateText(_matchesResultsFileName);
                writer.WriteLine(this._deckType + "_VS_" + this._AIDeckType);
                writer.WriteLine("-----------------------");
            }
            else
            {
                writer = File.AppendText(_matchesResultsFileName);
            }
            // A winner that is neither P1 nor P2 is written out but adds to neither total.
            UserObject.Owner winnerPlayer = RWUtils.GManagerMB.GetGameWinner().player;
            if (winnerPlayer == RWUtils.P1)
            {
                _campaignAISimulationsP1Wins++;
            }
            else if (winnerPlayer == RWUtils.P2)
            {
                _campaignAISimulationsP2Wins++;
            }         
            int totalWins = _campaignAISimulationsP1Wins + _campaignAISimulationsP2Wins;
            writer.WriteLine("Match: " + _matchCampaignCounter);
            writer.WriteLine("Winner: " + winnerPlayer);
            writer.WriteLine("Player1 TotalWins: " + _campaignAISimulationsP1Wins);
            writer.WriteLine("Player2 TotalWins: " + _campaignAISimulationsP2Wins);
            writer.WriteLine(string.Empty);
            // Percentage of counted wins that went to Player1; for example, 3 P1 wins and 1 P2 win
            // give 3 / 4 * 100 = 75.
            float winRatio = ((float)_campaignAISimulationsP1Wins / (float)totalWins) * 100;
            writer.WriteLine("Player1 win ratio: " + winRatio + "%");
            writer.WriteLine("-----------------------");
            writer.Close();
        }

        /// <summary>
        /// These counters are static, so totals keep growing across the scene reloads between
        /// consecutive simulated matches.
        /// </summary>
        private static int _campaignAISimulationsP1Wins;
        private static int _campaignAISimulationsP2Wins;
        private static int _matchCampaignCounter;
        /// <summary>
        /// A new GUID is assigned in each debugging-mode Awake.
        /// </summary>
        public static string DebuggingMatchID = string.Empty;
        /// <summary>
        /// When set, BAIvsAI returns true even outside debugging mode, unless
        /// BNetworkAutomaticDebuggingMode is also set.
        /// </summary>
        public static bool BForceAIvsAIForMultipleDebuggingGame;
        /// <summary>
        /// Overrides BAIvsAI to false and BDontShowSimulationSotry to true.
        /// </summary>
        public static bool BNetworkAutomaticDebuggingMode;
        public static bool BTwitchBotOn;
		/// <summary>
		/// Loads the game scene only from inside the CheckGameStatus callback, and marks the game
		/// as single player before the load.
		/// </summary>
		private static void startAIMatch()
		{
            ZalteNiaSparksCallbacksManager.CheckGameStatus(delegate ()
            {
				GameManager.BSinglePlayerMode = true;
                MusicManager.FadeTo(MusicManager.MusicType.Game);
                RWUtils.LoadSceneWhileInProgressBar(Constants.GetGameSceneName());
			});
		}
		
		/// <summary>
		/// True only when the flag is set, debugging mode is on and the match is not AI vs AI.
		/// </summary>
		public static bool BNoTimeLimit
		{
			get
			{
				if (instance)
                {
                    return instance._bNoTimeLimit && GameManager.BDebuggingMode && !BAIvsAI;
                }
                return false;
			}
		}

        /// <summary>
        /// Returns -1, meaning no debugging limit, when instance is missing, outside debugging
        /// mode, or in AI vs AI matches.
        /// </summary>
        public static int DebuggingCarouselTimeLimit
        {
            get
            {
                if (instance)
                {
                    if (!GameManager.BDebuggingMode)
                    {
                        return -1;
                    }
                    if (BAIvsAI)
                    {
                        return -1;
                    }
                    return instance._carouselTimeLimit;
                }
                return -1;
            }
        }

        /// <summary>
        /// The network automatic mode check comes first, so this returns true even when no instance
        /// exists.
        /// </summary>
        public static bool BDontShowSimulationSotry
        {
            get
            {
                if (BNetworkAutomaticDebuggingMode)
                {
                    return true;
                }
                return instance && instance._bDontShowSimulationStory;
            }
        }

        /// <summary>
        /// Checks run in order: debugging mode uses the inspector value, a single-player tutorial
        /// uses the size of that player's tutorial hand, and any other case starts with 10 cards.
        /// </summary>
        public static int GetCardsToStartWithInHand(bool bForPlayer1_)
        {
            if (GameManager.BDebuggingMode)
            {
                return instance._cardToStartWithInHand;
            }
            if (TutorialManager.InTutorialMode && GameManager.BSinglePlayerMode)
            {
                return TutorialManager.GetCardsForHand(bForPlayer1_).Count;
            }
            return 10;
        }

		/// <summary>
		/// Reading this clears the flag, so it returns true at most once per setting. The flag is
		/// also cleared when neither debug switch is on, and that read returns false.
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
						return GameManager.BDebuggingMode || GameManager.BForceDebuggerInRealGame;
					}

					return false;
				}

				return false;
			}
		}

		/// <summary>
		/// No instance check here, so this needs Awake to have run.
		/// </summary>
		public static int ForceAIPlayId
		{
			get
			{
				return instance._forceAIPlayId;
			}
		}

		/// <summary>
		/// The inspector value only counts in debugging mode or with BForceDebuggerInRealGame. The
		/// setter does nothing when no instance exists.
		/// </summary>
		public static bool BDontShowNotifications
		{
			get
			{
				if (instance)
				{
					return instance._bDontShowNotifications && (GameManager.BDebuggingMode || GameManager.BForceDebuggerInRealGame);
				}

				return false;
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
		/// Same gating as BDontShowNotifications: the flag counts only in debugging mode or with
		/// the forced debugger, and the setter needs an instance.
		/// </summary>
		public static bool BPlayer2StartFirst
		{
			get
			{
				if (instance)
				{
					return instance._bPlayer2StartFirst && (GameManager.BDebuggingMode || GameManager.BForceDebuggerInRealGame);
				}

				return false;
			}
			set
			{
				if (instance)
				{
					instance._bPlayer2StartFirst = value;
				}
			}
		}

		/// <summary>
		/// In single player the inspector flag is ignored and only tutorial mode skips the
		/// carousel. In any other mode, one of the debug switches and the flag are both required.
		/// </summary>
		public static bool BSkipCarousel
		{
			get
			{
				if (GameManager.BSinglePlayerMode)
				{
					return TutorialManager.InTutorialMode;
				}

				return (GameManager.BDebuggingMode || GameManager.BForceDebuggerInRealGame) && instance._bSkipCarousel;
			}
		}

        /// <summary>
        /// When true before Awake, Awake clears the skip-carousel and no-notifications flags, so a
        /// fast game still shows both.
        /// </summary>
        public static bool BFastGame { get; set; }

		public static string FastGameUserName { get; set; }

		/// <summary>
		/// Always false in single player. Otherwise the inspector flag counts only in debugging
		/// mode.
		/// </summary>
		public static bool BPreventAiFromPassing
		{
			get
			{
				if (GameManager.BSinglePlayerMode)
				{
					return false;
				}

				return GameManager.BDebuggingMode && instance._bPreventAIFromPassing;
			}
		}

		public static bool BHotSeat
		{
			get
			{
				return instance && GameManager.BDebuggingMode && instance._bHotSeat;
			}
		}

        public static bool BForceCreateCampaignCards
        {
            get
            {
                return instance && GameManager.BDebuggingMode && instance._bForceCreateCampaignCards;
            }
        }

		/// <summary>
		/// Checks run in precedence order: network automatic mode forces false, a forced multi-game
		/// debug or the auto tester forces true, single player forces false, and only then is the
		/// inspector flag used in debugging mode. For example, if both static flags are set the
		/// result is false.
		/// </summary>
		public static bool BAIvsAI
		{
			get
			{
				if (BNetworkAutomaticDebuggingMode)
				{
					return false;
				}
				if (BForceAIvsAIForMultipleDebuggingGame)
                {
					return true;
                }
                if (RWAutoTester.IsOn)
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
		/// -1 when RWUtils.IsNull reports no instance; otherwise the inspector turn length, which
		/// also defaults to -1.
		/// </summary>
		public static int DebuggingModeTurnTime
		{
			get
			{
				if (RWUtils.IsNull(instance, "1"))
				{
					return -1;
				}

				return instance._turnLength;
			}
		}
        
        /// <summary>
        /// True in debugging mode whenever either side's deck type is AllCardsInGame.
        /// </summary>
        public static bool BLogOnlyErrorWhenCreatingCards
        {
            get
            {
                if (!instance)
                {
                    return false;
                }
                return GameManager.BDebuggingMode && (instance._deckType == DeckType.AllCardsInGame || instance._AIDeckType == DeckType.AllCardsInGame);
            }
        }

        public static bool BInfiniteRounds
		{
			get
			{
				if (instance)
				{
                    return instance._bInfiniteRounds && GameManager.BDebuggingMode;
				}

				return false;
			}
		}

        public static bool BDontUseSimulations
        {
            get
            {
                if (instance)
                {
                    return instance._bDontUseSimulations && GameManager.BDebuggingMode;
                }
                return false;
            }
        }

		/// <summary>
		/// Single player always counts as playing against AI. Otherwise the inspector flag needs
		/// debugging mode.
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

		public static bool BShowOpponentCards
		{
			get
			{
				return GameManager.BDebuggingMode && instance && instance._bShowOpponentCards;
			}
		}

		/// <summary>
		/// Runs before Start. It sets the static instance and debugging-mode state that Start and
		/// the coroutine rely on.
		/// </summary>
		private void Awake()
		{
			instance = this;
            // Until the first onboarding is finished, the current deck is taken from
            // GameManager.MyPlayer.
            if (!UserProfile.BFinishedFirstOnBoarding)
            {
                Deck.Current = GameManager.MyPlayer.Deck;
            }
			if (BFastGame)
			{
				_bSkipCarousel = false;
				_bDontShowNotifications = false;
			}
			// Only debug builds register for RWUpdate; OnDestroy unregisters.
			if (RWDebug.IsDebug)
            {
                RWUpateFuncitons.RWStartUpdating(this);
            }
			if (GameManager.BDebuggingMode)
			{
				RWNetworkManager.SetMyPlayer(_myPlayer);
				// "DEBUGGING" stands in as a spectate target and friend ID. The Contains check
				// keeps repeated Awakes from adding it twice.
				GameManager.CurrentlySpectatingOn = _bSpectateMode ? "DEBUGGING" : string.Empty;
				RWDebug.LOG_ONLY_ERRORS = _bLogOnlyErrors;
				if (_bBeingSpetatedOn)
				{
					if (!GameManager.SpectatingFriendsIDs.Contains("DEBUGGING"))
					{
						GameManager.SpectatingFriendsIDs.Add("DEBUGGING");
					}
				}

                DebuggingMatchID = Guid.NewGuid().ToString();
				// Waits until the login in StartDebuggingCoroutine has set MyPlayerId, then
				// replaces serverMatchData with a match whose Player1 carries that ID.
				RWUtils.ExecuteWhenConditionMet(this, delegate ()
                {
					GameManager.serverMatchData = new RWMatch();
                    GameManager.serverMatchData.Do<RWMatch>(delegate (RWMatch x)
                    {
                        x.Player1 = new GamePlayer();
                        x.Player1.PlayerId = ZalteNiaSparksManager.MyPlayerId;
                    });
                }, () => !ZalteNiaSparksManager.MyPlayerId.GetIsNullOrEmpty());
            }
		}

		/// <summary>
		/// Does nothing outside offline mode. An empty opponent is created first, because the deck
		/// and card-back setup write onto GameManager.Opponent.
		/// </summary>
		private void Start()
		{
			if (GameManager.BOfflineMode)
			{
				if (GameManager.Opponent == null)
				{
					GameManager.Opponent = new GamePlayer();
				}
				if (GameManager.BDebuggingMode)
				{
					StartCoroutine(StartDebuggingCoroutine());
				}
				else
				{
					RWNetworkManager.SetMyPlayer(UserObject.Owner.Player1);
					InitiateOffLineGame();
				}
                // When debug logging is not restricted to errors, SaveMatchToFile is attached to
                // the game manager's end action after a 0.1 second timer, so each finished debug
                // match adds a record.
                if (!RWDebug.LOG_ONLY_ERRORS && GameManager.BDebuggingMode)
                {
                    RWUtils.SetTimer(this, 0.1f, delegate ()
                    {
                        GameManager gManager = RWUtils.GManagerMB;
                        gManager.OnGameEndAction += SaveMatchToFile;
                    });
                }
			}
		}

		/// <summary>
		/// On game begin, walks the card params in collection order. For each unit it creates one
		/// copy per player in that player's graveyard, using the first card of the player's deck as
		/// the template. It stops once _fillGraveyardsWithCardsAmount units are done; for example,
		/// 3 gives three unit types and six cards.
		/// </summary>
		private void FillGraveyards()
		{
            GameManager.MeMB.OnGameBeginAction += delegate ()
            {
				int unitCount = 0;

                foreach (Card.Params lParams in Card.CardsParamsCollection.Values)
                {
                    if (lParams.IsUnit)
                    {
                        foreach (UserObject.Owner player in RWUtils.GetPlayers())
                        {
                            int iD = lParams.id;
                            AbilityDelegates.CreateCard(OwnerTools.GetDeck(player).Cards[0], iD, OwnerTools.GetGraveyardMB(player).ID, false, false, false);
                        }
                        unitCount++;
                    }
                    if (unitCount >= _fillGraveyardsWithCardsAmount)
					{
						break;
					}
                }
            };
		}

		/// <summary>
		/// Each wait loop yields one frame at a time, so the steps below run strictly in order:
		/// prefabs, bundles, login, profile and decks, the Awake match, the card collection, AI
		/// deck data, then the game.
		/// </summary>
		private System.Collections.IEnumerator StartDebuggingCoroutine()
		{
            GameManager.MyPlayer.currentCardBack = _forceMyCardBackType;
            GameManager.Opponent.currentCardBack = _forceAICardBackType;
            RWAssetBundlesManager.BDontUseAssetBundles = true;
			if (_bAddCardsToHandEachTurn)
            {
                GameManager.MeMB.OnTurnBeginAction += delegate ()
                {
                    // Draws happen only while both hands hold fewer than 7 cards, so a full hand
                    // on either side stops the draws for both players.
                    if (OwnerTools.GetHand(RWUtils.Me).Cards.Count < 7 && OwnerTools.GetHand(RWUtils.Opponent).Cards.Count < 7)
                    {
                        DrawCardByID.Get(RWUtils.Me).SubmitValue(_bAddCardsToHandEachTurn_Player1_FlipFlop ? "119" : "m");
                        _bAddCardsToHandEachTurn_Player1_FlipFlop = !_bAddCardsToHandEachTurn_Player1_FlipFlop;

                        DrawCardByID.Get(RWUtils.Opponent).SubmitValue(_bAddCardsToHandEachTurn_Player2_FlipFlop ? "119" : "m");
                        _bAddCardsToHandEachTurn_Player2_FlipFlop = !_bAddCardsToHandEachTurn_Player2_FlipFlop;
                    }
                };
            }

			if (_forceCampaignStage != -1)
			{
				CampaignManager.CurrentStage = _forceCampaignStage;
				SingleplayerManager.CurrentMode = SingleplayerManager.Mode.Campaign;
			}
            // The static references survive scene reloads, so these prefabs are spawned only once
            // per process.
            if (_rwDontDestroyOnLoadInstance == null)
            {
                _rwDontDestroyOnLoadInstance = RWUtils.Spawn(_rwDontDestroyOnLoad);
            }
            if (_rwManagersInstance == null)
            {
                _rwManagersInstance = RWUtils.Spawn(_rwManagers);
            }

			// Local bundles are loaded, and the coroutine waits for them, only when the bundle
			// manager is not already initiated.
			if (!RWAssetBundlesManager.IsInitiated)
			{
				RWAssetBundlesManager.SetDebugLocal();
				yield return StartCoroutine(RWAssetBundlesManager.Debugging_LoadLocalBundles());
				StorageManager.CreateGeneric("Social", true);
			}
			// These helpers only subscribe to OnGameBeginAction here; the cards appear when the
			// game actually begins.
			AddCardsToHandsIfNeeded();
            FillLanesWithCardsForDebuggingIfNeeded();
            // Skipped when _fillGraveyardsWithCardsAmount is -1, the setting that turns graveyard
            // filling off.
            if (_fillGraveyardsWithCardsAmount != -1 && GameManager.BDebuggingMode)
            {
                FillGraveyards();
            }
            GameObject networkHandlerObject_ = new GameObject();
			networkHandlerObject_.AddComponent<NetworkHandler>();
			networkHandlerObject_.name = "NetworkHander";
            GameObject windowFocusHandler_ = new GameObject();
			windowFocusHandler_.AddComponent<WindowFocusHandler>();
			windowFocusHandler_.name = "WindowFocusHandler";

			// Login cannot start until the GameSparks SDK reports itself available.
			while (!GameSparks.Core.GS.Available)
			{
				yield return null;
			}
			string userName_ = _overrideUserName.HasContent() ? _overrideUserName : "debug_tester";
			string password_ = _overridePassowrd.HasContent() ? _overridePassowrd : _overrideUserName.HasContent() ? "PLACEHOLDER_PASSWORD_1" : "PLACEHOLDER_PASSWORD_2";

			UserProfile.Login(UserProfile.LoginType.Regular, userName_, password_);
			// The profile must be initiated and must hold at least one deck before the Awake match
			// check below can pass.
			while (UserProfile.CurrentData.IsNotInitiated())
			{
				yield return null;
			}
			while (UserProfile.CurrentData.Decks.Count == 0)
			{
				yield return null;
			}
			// The decks go into the match that Awake makes once the log-in has set MyPlayerId.
			while (GameManager.serverMatchData == null || GameManager.serverMatchData.Player1.PlayerId != ZalteNiaSparksManager.MyPlayerId)
			{
				yield return null;
			}
			// The completion callback is registered before the request is sent, so a fast reply
			// cannot be missed.
			bool bFinishedFetchingCards_ = false;
			Card.AddOnCardsFetchedFromServer(delegate () { bFinishedFetchingCards_ = true; });
			Card.GetCardsCollectionFromServer();
			while (!bFinishedFetchingCards_)
			{
				yield return null;
			}
			while (!RWAssetBundlesManager.IsInitiated)
			{
				yield return null;
			}

			// Campaign, event-campaign and tutorial cards are created for every match except AI vs
			// AI. They are still created in AI vs AI when forced or when either side's UsePath
			// starts with "Campaign"; for example, _AIDeckPath "Campaign:2" keeps them.
			if (!BAIvsAI || BForceCreateCampaignCards || (_deckType == DeckType.UsePath && _deckPath.Split(':')[0] == "Campaign") || (_AIDeckType == DeckType.UsePath && _AIDeckPath.Split(':')[0] == "Campaign"))
			{
                EventCampaign.ECManager.CreateCards();
				CampaignManager.CreateCards();
				TutorialManager.CreateInnkeeperHero();
			}

			// Only the first run in a process waits for the AI deck data, because _AIDecks is
			// static.
			if (_AIDecks == null)
			{
				bool bDone_ = false;
                ZalteNiaSparksManager.GetAIDecks(delegate (bool bSuccess_, LogEventResponse response_)
                {
					_AIDecks = response_.ScriptData.GetGSData("AIDecks");
                    bDone_ = true;
                });
				while (!bDone_)
				{
					yield return null;
				}
			}
            if (GameManager.BSpectateMode)
            {
                GameManager.GameImageForSpectate = RWUtils.LoadAndGetLastCreatedGameImageFromFile();
            }

            if (_overrideMatchType != Constants.MatchType.None)
            {
                UserProfile.SetMatchType(_overrideMatchType);
            }

            // Placement states must be applied before the game starts, since InitiateOffLineGame
            // begins the match.
            SetDebuggingPlacementMatches();
            InitiateOffLineGame();
		}

        /// <summary>
        /// In debugging mode, placement states are applied once more before the component stops
        /// receiving RWUpdate.
        /// </summary>
        private void OnDestroy()
        {
            OnDestroyDebugging();
            RWUpateFuncitons.RWStopUpdating(this);
        }

		/// <summary>
		/// Registers two passive, automatically activated, basic Human cards with 1 power point
		/// under fixed IDs, replacing any params already stored there. Each card's ability
		/// delegates are looked up by that same ID.
		/// </summary>
		private void CreateDebuggingCards()
		{
			int cardID = 123123123;
            Card.CardsParamsCollection[cardID] = new Card.Params()
			{
                id = cardID,
                name = "DebuggingCard",
                abilityParams = new Ability.Params()
				{
                    id = cardID,
                    activationMethod = Ability.ActivationMethod.Automatically,
                    influenceMethod = Ability.InfluenceMethod.Passive,
                    myDelegate = AbilityDelegates.GetByID(cardID),
                    myPassiveDelegate = AbilityPassiveDelegates.GetByID(cardID),
                    applyingOrder = Ability.ApplyingOrder.Normal,
                },
                affiliation = Card.Affiliation.Strength,
				powerPoints = 1,
				race = Card.Race.Humans,
				rarity = Card.Rarity.Basic,
			};

            cardID = 1231231232;
            Card.CardsParamsCollection[cardID] = new Card.Params()
			{
                id = cardID,
                name = "DebuggingCard2",
                abilityParams = new Ability.Params()
				{
                    id = cardID,
                    activationMethod = Ability.ActivationMethod.Automatically,
                    influenceMethod = Ability.InfluenceMethod.Passive,
                    myDelegate = AbilityDelegates.GetByID(cardID),
                    myPassiveDelegate = AbilityPassiveDelegates.GetByID(cardID),
                    applyingOrder = Ability.ApplyingOrder.Normal,
                },
                affiliation = Card.Affiliation.Strength,
                powerPoints = 1,
                race = Card.Race.Humans,
                rarity = Card.Rarity.Basic,
            };
		}

        private void OnDestroyDebugging()
        {
            if (!GameManager.BDebuggingMode)
            {
                return;
            }
            SetDebuggingPlacementMatches();
        }

        /// <summary>
        /// Works on a copy of the inspector list. When the copy holds exactly 10 entries, the tenth
        /// is dropped before SetAsPlacementMatchIfNeeded runs, then the full copy is restored; for
        /// example, 10 entries are checked as 9 but 10 remain stored.
        /// </summary>
        private void SetDebuggingPlacementMatches()
        {
            RWPlayer.Me.PlacementMatchesStatus = _placementMatchesStatus.GetCopy<EndGame.EGPlacementState>();
            if (RWPlayer.Me.PlacementMatchesStatus.Count == 10)
            {
                RWPlayer.Me.PlacementMatchesStatus.RemoveAt(9);
            }
            RWPlayer.Me.SetAsPlacementMatchIfNeeded();
            RWPlayer.Me.PlacementMatchesStatus = _placementMatchesStatus.GetCopy<EndGame.EGPlacementState>();
        }
		/// <summary>
		/// Holding O and L together logs the object under the mouse cursor every update.
		/// </summary>
		public void RWUpdate()
		{
			if (Input.GetKey(KeyCode.O) && Input.GetKey(KeyCode.L))
			{
				Debug.LogWarning(RWUtils.GetGameObjectUnderMouseCursor());
			}
		}
		/// <summary>
		/// Runs when inspector values change. Unlike Awake, it also removes the "DEBUGGING" friend
		/// ID when _bBeingSpetatedOn is cleared.
		/// </summary>
		private void OnValidate()
		{
			if (GameManager.BDebuggingMode)
			{
				GameManager.CurrentlySpectatingOn = _bSpectateMode ? "DEBUGGING" : string.Empty;
				if (_bBeingSpetatedOn)
				{
					if (!GameManager.SpectatingFriendsIDs.Contains("DEBUGGING"))
					{
						GameManager.SpectatingFriendsIDs.Add("DEBUGGING");
					}
				}
				else
				{
					GameManager.SpectatingFriendsIDs.Remove("DEBUGGING");
				}
			}
		}

        /// <summary>
        /// Required by IRWUpdate.
        /// </summary>
        public bool IsUpdating { get; set; }

		/// <summary>
		/// Builds the AI deck before the player's. It then sets the rotation of Player2's hand grid
		/// and starts the game after 0.1 seconds, but only when the game manager is valid.
		/// </summary>
		private void InitiateOffLineGame()
		{
            InitiateDeckForAI();
			InitiateDeckForPlayer();
            UserHand player2Hand = OwnerTools.GetHandMB(UserObject.Owner.Player2);
			UserHandGrid handGrid = player2Hand.Get<UserHand, UserHandGrid>("1A"
														 , delegate (UserHand x) { return x.HandGrid; });
			handGrid.Do<UserHandGrid>("1B"
									  , delegate (UserHandGrid x)
                                        {
                                            x.SetProperRotation();
                                        });

            if (RWUtils.IsValid<GameManager>(RWUtils.GManagerMB, "2", LogType.Error))
			{
                RWUtils.SetTimer(this, RWUtils.GManagerMB.InitiateGame, 0.1f);
            }
        }

        /// <summary>
        /// Subscribes to game begin. It then filters every unit in the params collection by the
        /// active criteria, creates cards from an owned template card until fillParams_.amount is
        /// reached, and recalculates power once at the end.
        /// </summary>
        private void FillLaneWithCards(FillLaneDebuggingParams fillParams_)
        {
            RWUtils.GManager.OnGameBeginAction += delegate ()
            {
                System.Predicate<Card.Params> predicate = delegate (Card.Params lParams_)
                {
                    bool bMatch = true;
                    if (!lParams_.IsUnit)
                    {
                        return false;
                    }
                    // ID -5 is always excluded, as in CreateAndGetDeckWithNoAbilities.
                    if (lParams_.id == -5)
                    {
                        return false;
                    }
                    if (fillParams_.forceOneID != -1)
                    {
                        bMatch = lParams_.id == fillParams_.forceOneID;
                    }
                    if (fillParams_.powerPoints != -1)
                    {
                        bMatch = bMatch && lParams_.powerPoints == fillParams_.powerPoints;
                    }
                    if (fillParams_.race != Card.Race.None)
                    {
                        bMatch = bMatch && lParams_.race == fillParams_.race;
                    }
                    if (fillParams_.rarity != Card.Rarity.None)
                    {
                        bMatch = bMatch && lParams_.rarity == fillParams_.rarity;
                    }
                    if (fillParams_.influenceMethod != Ability.InfluenceMethod.None)
                    {
                        bMatch = bMatch && lParams_.abilityParams.influenceMethod == fillParams_.influenceMethod;
                    }
                    if (fillParams_.activationMethod != Ability.ActivationMethod.None)
                    {
                        bMatch = bMatch && lParams_.abilityParams.activationMethod == fillParams_.activationMethod;
                    }
                    if (fillParams_.bNoAbility)
                    {
                        bMatch = bMatch && lParams_.abilityParams.myDelegate == AbilityDelegates.NoAbilityDelegate;
                    }
                    if (fillParams_.affiliation != Card.Affiliation.None)
                    {
                        bMatch = bMatch && lParams_.affiliation == fillParams_.affiliation;
                    }

                    return bMatch;
                };
                int amount = fillParams_.amount;
                List<Card.Params> cardParamsList = Card.CardsParamsCollection.FindAll(predicate);
                // With no matching params, nothing is created and only an error is logged.
                if (cardParamsList.Count == 0)
                {
                    Debug.LogError("No match found!");
                    return;
                }
                if (fillParams_.bShuffleCardParams)
                {
                    cardParamsList.Randomize();
                }
                bool bFlipFlop = false;
                int counter = 0;
                Action FillLaneAction = delegate ()
                {
                    foreach (Card.Params lParams in cardParamsList)
                    {
                        if (counter >= amount)
                        {
                            break;
                        }
                        // Toggled once per created card and kept across passes, so with player
                        // None the owners go P1, P2, P1 and so on; for example, an amount of 3
                        // gives P1, P2, P1.
                        bFlipFlop = !bFlipFlop;
                        int cardId = lParams.id;
                        // Picks the first card in AllCardsInGame owned by the target player; cards
                        // with no owner are skipped.
                        System.Predicate<IGameCard> whereMatchPredicate = delegate (IGameCard lCard_)
                        {
                            if (lCard_.Player == UserObject.Owner.None)
                            {
                                return false;
                            }

                            if (fillParams_.player != UserObject.Owner.None)
                            {
                                return lCard_.Player == fillParams_.player;
                            }
                            else
                            {
                                if (bFlipFlop && lCard_.Player == RWUtils.P1)
                                {
                                    return true;
                                }
                                else if (!bFlipFlop && lCard_.Player == RWUtils.P2)
                                {
                                    return true;
                                }
                            }
                            return false;
                        };
                        IGameCard templateCard = GameManager.MeMB.AllCardsInGame.Find(whereMatchPredicate);
                        // The new card copies the template's placement but takes the card ID from
                        // the matching params.
                        var newCreatedCard = AbilityDelegates.CreateCard(templateCard, cardId, -1, true, false, true);
                        if (fillParams_.bSummoned)
                        {
                            newCreatedCard.SetSummoned(true);
                        }
                        if (fillParams_.bImmuned)
                        {
                            GameActions.SetImmuned(newCreatedCard, newCreatedCard, true, false, true);
                        }
                        counter++;
                    }
                };
                // Repeats whole passes over the list until the amount is reached. For example, 2
                // matches A and B with an amount of 5 give A, B, A, B, A.
                while (counter < amount)
                {
                    RWUtils.Run(FillLaneAction);
                }
                GameManager.MeMB.RecalculateCardsPowerPoints();
                GameManager.MeMB.RefreshTotalPowerPointsDisplay(true);
            };
        }

        /// <summary>
        /// In debugging mode a generated deck is shuffled and becomes both Player1's deck and
        /// Deck.Current. In tutorial mode the tutorial deck is used, and in every other case the
        /// player's deck is left unchanged.
        /// </summary>
        private void InitiateDeckForPlayer()
        {
            if (GameManager.BDebuggingMode)
            {
                if (GameManager.serverMatchData == null)
                {
                    GameManager.serverMatchData = new RWMatch();
                }
                GameManager.serverMatchData.Player1.Deck = GetDeckForDebugging(true);
                GameManager.serverMatchData.Player1.Deck.CardsIDs.Randomize();
                Deck.Current = GameManager.serverMatchData.Player1.Deck;
            }
            else if (TutorialManager.InTutorialMode)
            {
                Deck.Current = TutorialManager.CreateAndGetDeck(true);
                GameManager.serverMatchData.Player1.Deck = Deck.Current;
            }
        }

        /// <summary>
        /// The first matching branch wins, in this order: debugging, tutorial, unfinished
        /// onboarding, campaign, then event campaign. With none of them the opponent keeps its
        /// existing deck.
        /// </summary>
        private void InitiateDeckForAI()
        {
            if (GameManager.BDebuggingMode)
            {
                if (GameManager.serverMatchData == null)
                {
                    GameManager.serverMatchData = new RWMatch();
                }
                GameManager.Opponent.Deck = GetDeckForDebugging(false);
                GameManager.Opponent.Deck.CardsIDs.Randomize();
                GameManager.serverMatchData.Player2.Deck = GameManager.Opponent.Deck;
            }
            else if (TutorialManager.InTutorialMode)
            {
                GameManager.Opponent.Deck = TutorialManager.CreateAndGetDeck(false);
                GameManager.serverMatchData.Player2.Deck = GameManager.Opponent.Deck;
            }
            else if (!UserProfile.BFinishedFirstOnBoarding)
            {
                GameManager.Opponent.Deck = OnBoardingData.GetDeckForFirstSinglePlayer_AI();
                GameManager.serverMatchData.Player2.Deck = GameManager.Opponent.Deck;
            }
            else if (CampaignManager.InCampaign)
            {
                GameManager.Opponent.Deck = CampaignManager.CreateAndGetDeckIDForAI();
                GameManager.serverMatchData.Player2.Deck = GameManager.Opponent.Deck;
            }
            else if (EventCampaign.ECManager.InEventCampaign)
            {
                GameManager.Opponent.Deck = EventCampaign.ECManager.CreateAndGetDeckIDForAI();
                GameManager.serverMatchData.Player2.Deck = GameManager.Opponent.Deck;
            }
        }

        /// <summary>
        /// The cards are drawn at game begin, local player's list first, then the opponent's.
        /// </summary>
        private void AddCardsToHandsIfNeeded()
        {
            RWUtils.GManager.OnGameBeginAction += delegate ()
            {
                foreach (string playerHandString in _addCardsToPlayerHand)
                {
                    DrawCardByID.Get(RWUtils.Me).SubmitValue(playerHandString);
                }
                foreach (string AIHandString in _addCardsToAIHand)
                {
                    DrawCardByID.Get(RWUtils.Opponent).SubmitValue(AIHandString);
                }
            };
        }

        private void FillLanesWithCardsForDebuggingIfNeeded()
        {
            foreach (FillLaneDebuggingParams lFillParams in _laneFillParams)
            {
                FillLaneWithCards(lFillParams);
            }
        }

		/// <summary>
		/// Uses the player's or the AI's deck type according to bPlayer_, then dispatches on it;
		/// any value not listed falls back to a fully random deck.
		/// </summary>
		private Deck GetDeckForDebugging(bool bPlayer_)
        {
            DeckType usedDeckType_ = bPlayer_ ? _deckType : _AIDeckType;
			switch (usedDeckType_)
			{
				case DeckType.NoAbilities:
					return CreateAndGetDeckWithNoAbilities(bPlayer_);
                case DeckType.RandomHumans:
                    return CreateAndGetRandomDeck(Card.Race.Humans, Card.Rarity.None, bPlayer_);
                case DeckType.RandomNature:
                    return CreateAndGetRandomDeck(Card.Race.Nature, Card.Rarity.None, bPlayer_);
                case DeckType.RandomMonsters:
                    return CreateAndGetRandomDeck(Card.Race.Monsters, Card.Rarity.None, bPlayer_);
                    
                case DeckType.RandomHumansBasic:
                    return CreateAndGetRandomDeck(Card.Race.Humans, Card.Rarity.Basic, bPlayer_);
				case DeckType.RandomNatureBasic:
                    return CreateAndGetRandomDeck(Card.Race.Nature, Card.Rarity.Basic, bPlayer_);
				case DeckType.RandomMonstersBasic:
                    return CreateAndGetRandomDeck(Card.Race.Monsters, Card.Rarity.Basic, bPlayer_);
                    
                case DeckType.RandomHumansRare:
                    return CreateAndGetRandomDeck(Card.Race.Humans, Card.Rarity.Rare, bPlayer_);
				case DeckType.RandomNatureRare:
                    return CreateAndGetRandomDeck(Card.Race.Nature, Card.Rarity.Rare, bPlayer_);
				case DeckType.RandomMonstersRare:
                    return CreateAndGetRandomDeck(Card.Race.Monsters, Card.Rarity.Rare, bPlayer_);

                case DeckType.RandomHumansUnique:
                    return CreateAndGetRandomDeck(Card.Race.Humans, Card.Rarity.Unique, bPlayer_);
				case DeckType.RandomNatureUnique:
                    return CreateAndGetRandomDeck(Card.Race.Nature, Card.Rarity.Unique, bPlayer_);
				case DeckType.RandomMonstersUnique:
                    return CreateAndGetRandomDeck(Card.Race.Monsters, Card.Rarity.Unique, bPlayer_);
                    
                case DeckType.RandomHumansMythical:
                    return CreateAndGetRandomDeck(Card.Race.Humans, Card.Rarity.Mythical, bPlayer_);
				case DeckType.RandomNatureMythical:
                    return CreateAndGetRandomDeck(Card.Race.Nature, Card.Rarity.Mythical, bPlayer_);
				case DeckType.RandomMonstersMythical:
                    return CreateAndGetRandomDeck(Card.Race.Monsters, Card.Rarity.Mythical, bPlayer_);

				// Passing Basic with bOnlyRace_ false keeps every rarity except Basic.
				case DeckType.RandomHumansNoBasics:
                    return CreateAndGetRandomDeck(Card.Race.Humans, Card.Rarity.Basic, bPlayer_, false);
				case DeckType.RandomNatureNoBasics:
                    return CreateAndGetRandomDeck(Card.Race.Nature, Card.Rarity.Basic, bPlayer_, false);
				case DeckType.RandomMonstersNoBasics:
                    return CreateAndGetRandomDeck(Card.Race.Monsters, Card.Rarity.Basic, bPlayer_, false);
                case DeckType.AllCardsInGame:
                    return CreateAndGetDeckWithAllCardsInGame();
                // Picks among four fixed types plus any DeckType whose name contains the campaign
                // or new-user stage markers. The choice overwrites the stored deck type, so the
                // recursive call builds that deck and later calls reuse it.
                case DeckType.TotallyRandom:
                    List<DeckType> availableDecks = new List<DeckType>()
                    {
                        DeckType.NoAbilities,
                        DeckType.FilledWithOneID, 
                        DeckType.UsePath,
                        DeckType.AllCardsInGame
                    };
                    foreach (DeckType lDeckType in Enum.GetValues(typeof(DeckType)))
                    {
                        if (lDeckType.ToString().Contains("CampaignAIStage"))
                        {
                            availableDecks.Add(lDeckType);
                        }
                        if (lDeckType.ToString().Contains("NewUserStage"))
                        {
                            availableDecks.Add(lDeckType);
                        }
                    }
                    if (bPlayer_)
                    {
                        _deckType = availableDecks.GetRandomValueFromEnum();
                    }
                    else
                    {
                        _AIDeckType = availableDecks.GetRandomValueFromEnum();
                    }
                    return GetDeckForDebugging(bPlayer_);
                case DeckType.FilledWithOneID:
                    return CreateAndGetDeckFilledWithOneID(bPlayer_ ? _IDToFillDeckWith : _IDToFillDeckWithForAI,
													    bPlayer_ ? _forcedHeroID : _forcedHeroIDForAI);
                // Path forms are "Custom:N", "Campaign:N" and "AI:N[:key[:key]]". In the AI form N
                // may be "R", which picks option 1, 2 or 3 at random. Each missing key is picked
                // at random, so "AI:R" picks a random option, a random group inside it and a
                // random deck inside that group.
                case DeckType.UsePath:
                    {
                        string usedDeckPath_ = bPlayer_ ? _deckPath : _AIDeckPath;
                        string[] splittedPath = usedDeckPath_.Split(':');
                        if (splittedPath.Length == 0)
                        {
                            Debug.LogError("BAD PATH!");
                            return null;
                        }
                        switch (splittedPath[0])
                        {
                            case "Custom":
                                // The first ID of the custom list becomes the hero in
                                // CreateAndGetDeck; the remaining IDs are then shuffled.
                                List<int> cardsIDs = CustomDecksForDebugging.GetDeckByNumber(splittedPath[1].ToInt());
                                Deck customDeck = CreateAndGetDeck(Guid.NewGuid().ToString(), cardsIDs);
                                customDeck.CardsIDs.Randomize();
                                return customDeck;
                            case "Campaign":
                                return GetDeckForCampaignAIVsNewUserSimulation(bPlayer_, splittedPath[1].ToInt());
                            case "AI":
                                string deckNumber = splittedPath[1];
                                if (deckNumber == "R")
                                {
                                    deckNumber = UnityEngine.Random.Range(1, 4).ToString();
                                }
                                GSData usedData = null;
                                if (splittedPath.Length == 4)
                                {
                                    usedData = _AIDecks.GetGSData("decks").GetGSData("option" + deckNumber).GetGSData(splittedPath[2]).GetGSData(splittedPath[3]);
                                }
                                else if (splittedPath.Length == 3)
                                {
                                    GSData tempData = _AIDecks.GetGSData("decks").GetGSData("option" + deckNumber).GetGSData(splittedPath[2]);
                                    List<string> keys = RWUtils.ToList<string>(tempData.BaseData.Keys, "1023");
                                    keys.Randomize();
                                    string randomKey = keys.Get(0);
                                    usedData = tempData.GetGSData(randomKey);
                                }
                                else if (splittedPath.Length == 2)
                                {
                                    GSData tempData = _AIDecks.GetGSData("decks").GetGSData("option" + deckNumber);
                                    List<string> keys = RWUtils.ToList<string>(tempData.BaseData.Keys, "1034");
                                    keys.Randomize();
                                    string randomKey = keys.Get(0);
                                    GSData raceData = tempData.GetGSData(randomKey);
                                    keys = RWUtils.ToList<string>(raceData.BaseData.Keys, "1040");
                                    keys.Randomize();
                                    randomKey = keys.Get(0);
                                    usedData = raceData.GetGSData(randomKey);
                                }
                                return CreateDeck(usedData);
                        }
                        Debug.LogError("NO CASE FOUND FOR " + splittedPath[0]);
                        return null;
                    }
                default:
					return CreateAndGetRandomDeck();
			}
		}

        /// <summary>
        /// Maps deckName, heroId, raceCode and cards from the AI deck data into a new Deck; a
        /// heroId that ToInt cannot convert falls back to -1.
        /// </summary>
        private Deck CreateDeck(GSData data_)
        {
			Deck deck = new Deck();
			deck.Name = data_.GetString("deckName");
			deck.HeroID = RWUtils.ToInt(data_.GetInt("heroId"), string.Empty, -1);
			deck.Race = (Card.Race)data_.GetInt("raceCode").Value;
			deck.CardsIDs = data_.GetIntList("cards");
			return deck;
        }

		/// <summary>
		/// Fills the deck with 20 copies of one card. When a lookup returns null, an error is
		/// logged and the card falls back to the params for ID 8, the hero to ID 1. The name comes
		/// from the unit's race, while Race comes from _deckRace.
		/// </summary>
		public Deck CreateAndGetDeckFilledWithOneID(int id_, int heroId_)
		{
			Deck deck = new Deck();
            deck.ID = Guid.NewGuid().ToString();
			Card.Params testParams_ = Card.Params.GetCopyByID(id_);
			Card.Params heroParams_ = Card.Params.GetCopyByID(heroId_);
			if (testParams_ == null)
			{
                RWDebug.LogError("Unit ID: " + id_ + " dosn't exists!");
				testParams_ = Card.Params.GetCopyByID(8);
			}
			if (heroParams_ == null)
			{
				RWDebug.LogError("Hero ID: " + heroId_ + " dosn't exists!");
				heroParams_ = Card.Params.GetCopyByID(1);
			}
			deck.Name = testParams_.race.ToString();
			deck.HeroID = heroParams_.id;
			deck.Race = _deckRace;
			for (int i = 0; i < 20; i++)
			{
				deck.CardsIDs.Add(testParams_.id);
			}
			
			return deck;
		}

        /// <summary>
        /// Takes the first 20 distinct units without an ability, in collection order, or fewer when
        /// fewer exist. With none at all it logs an error and returns a deck that has only its ID
        /// set.
        /// </summary>
        public Deck CreateAndGetDeckWithNoAbilities(bool bPlayer_)
        {
            Deck deck = new Deck();
            deck.ID = Guid.NewGuid().ToString();
            List<Card.Params> paramsList = Card.CardsParamsCollection.FindAll(delegate (Card.Params x)
            {
                return x.IsUnit && x.id != -5 && !x.HasAbility;
            });
            if (paramsList.Count == 0)
            {
                RWDebug.LogError("0 params available");
                return deck;
            }
            deck.Name = paramsList[0].race.ToString();
            int heroID_ = bPlayer_ ? _forcedHeroID : _forcedHeroIDForAI;
            deck.HeroID = heroID_ == -1 ? 1 : heroID_;
            deck.Race = _deckRace;
            deck.CardsIDs = new List<int>();
            for (int i = 0; i < 20; i++)
            {
                if (paramsList.Count < i + 1)
                {
                    break;
                }
                deck.CardsIDs.Add(paramsList[i].id);
            }
            return deck;
        }

        /// <summary>
        /// The user side gets the act 1 simulation deck for the stage, and the AI side gets the
        /// campaign AI deck. Both lists go through CreateAndGetDeck, so their first ID becomes the
        /// hero, and the cards are then shuffled.
        /// </summary>
        public Deck GetDeckForCampaignAIVsNewUserSimulation(bool bUser_, int stage_)
        {
            Deck deck = null;
            if (bUser_)
            {
                List<int> cardsFor1ActDeck = SimulationDecksAgainstCampaignAI.GetCardsForSimulationDecksForAct1(stage_);
                deck = CreateAndGetDeck("NewUser_" + stage_, cardsFor1ActDeck);
            }
            else
            {
                List<int> cardsFor1ActDeck = CampaignCards.GetCardsForAIDeckForStage(stage_);
                deck = CreateAndGetDeck("CampaignAI_" + stage_, cardsFor1ActDeck);
            }
            deck.CardsIDs.Randomize();
            return deck;
        }

        /// <summary>
        /// Adds 10 copies of every non-hero card with a positive ID, then shuffles. For example,
        /// 150 such cards give a 1500-card deck with hero 1.
        /// </summary>
        public Deck CreateAndGetDeckWithAllCardsInGame()
        {
            Deck deck = new Deck();
            deck.ID = Guid.NewGuid().ToString();
            deck.Name = "ALL";
            deck.HeroID = 1;
            deck.Race = _deckRace;
            deck.CardsIDs = new List<int>();
            for (int j = 0; j < 10; j++)
            {
                foreach (Card.Params lParams in Card.CardsParamsCollection.Values)
                {
                    if (lParams.id <= 0)
                    {
                        continue;
                    }
                    if (lParams.IsHero)
                    {
                        continue;
                    }
                    deck.CardsIDs.Add(lParams.id);
                }
            }
            deck.CardsIDs.Randomize();
            return deck;
        }

        /// <summary>
        /// Candidates are cards of race_, Mercenaries, or any race when race_ is None, minus
        /// Constants.ExcludedIDs. The list is shuffled first, so the default hero, the first hero
        /// with an ID below 1000, is random. Units are added before spells, each in repeated passes
        /// until the target count is reached.
        /// </summary>
        public Deck CreateAndGetRandomDeck(Card.Race race_ = Card.Race.None, Card.Rarity rarity_ = Card.Rarity.None, bool bPlayer_ = true, bool bOnlyRace_ = true)
		{
            Deck deck = new Deck();
            deck.ID = Guid.NewGuid().ToString();
            deck.Name = race_.ToString();
            List<Card.Params> paramsList = Card.CardsParamsCollection.FindAll(delegate (Card.Params dParams_)
            {
                return (dParams_.race == race_ || dParams_.race == Card.Race.Mercenaries || race_ == Card.Race.None)
                        && !Constants.ExcludedIDs.Contains(dParams_.id);
            });
			paramsList.Randomize();
			int heroID_ = bPlayer_ ? _forcedHeroID : _forcedHeroIDForAI;
			if (heroID_ == -1)
			{
				Card.Params heroParms_ = paramsList.Find(delegate (Card.Params dParams_) { return dParams_.affiliation == Card.Affiliation.Hero && dParams_.id < 1000; });
				deck.HeroID = heroParms_.id;
			}
			else
			{
				deck.HeroID = heroID_;
			}
			deck.Race = _deckRace;
			System.Predicate<Card.Rarity> rarityPredicate = delegate (Card.Rarity dRarity_)
            {
                // For example, Rare with bOnlyRace_ true keeps only Rare, Basic with false keeps
                // every rarity except Basic, and None keeps all.
                return (bOnlyRace_ ? dRarity_ == rarity_ : dRarity_ != rarity_) || rarity_ == Card.Rarity.None;
            };
			int unitCount = 0;
			// The Exists check ends the loop when no card qualifies. A small pool is repeated
			// instead; for example, 8 qualifying units and a target of 20 give passes of 8, 8 and
			// 4.
			while (unitCount < _unitsAmountInDeck && paramsList.Exists(delegate (Card.Params x) { return rarityPredicate(x.rarity) && x.IsUnit; }))
            {
                foreach (Card.Params lParams in paramsList)
                {
                    if (rarityPredicate(lParams.rarity) && lParams.IsUnit)
                    {
                        deck.CardsIDs.Add(lParams.id);
                        unitCount++;
                        if (unitCount >= _unitsAmountInDeck)
                        {
                            break;
                        }
                    }
                }
            }
            unitCount = 0;
			while (unitCount < _spellsAmountInDeck && paramsList.Exists(delegate (Card.Params x) { return rarityPredicate(x.rarity) && x.affiliation == Card.Affiliation.Spell; }))
            {
                foreach (Card.Params lParams in paramsList)
                {
                    if (rarityPredicate(lParams.rarity) && lParams.affiliation == Card.Affiliation.Spell)
                    {
                        deck.CardsIDs.Add(lParams.id);
                        unitCount++;
                        if (unitCount >= _spellsAmountInDeck)
                        {
                            break;
                        }
                    }
                }
            }
            deck.CardsIDs.Randomize();
            return deck;
		}

        /// <summary>
        /// Treats the first ID as the hero and removes it from the caller's list. That same list
        /// object then becomes the deck's CardsIDs, so the caller's list is shortened. An empty
        /// list logs an error and returns null.
        /// </summary>
        public static Deck CreateAndGetDeck(string name_, List<int> cardsIds_)
        {
            if (cardsIds_.Count == 0)
            {
                RWDebug.LogError("cardsIds_.Count == 0");
                return null;
            }
            Deck deck = new Deck();
            deck.ID = Guid.NewGuid().ToString();
            deck.Name = name_;
            deck.HeroID = cardsIds_[0];
            cardsIds_.RemoveAt(0);
            deck.CardsIDs = cardsIds_;
            return deck;
        }
	}
}
