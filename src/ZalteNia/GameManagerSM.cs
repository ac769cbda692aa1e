/*
 * Holds the state of one game for the game manager interface and contains no game rules of its
 * own. The constructor only allocates the two round-point arrays, and `Initiate` must run before
 * any board, zone, middle grid or random generator is used, because those stay null until then.
 * Most list and dictionary properties wrap a backing field, so code that reads a property and code
 * that reads the field see the same instance until a setter replaces it. Three card unique ID
 * counters start at separate values, and the action properties are callback slots that other code
 * fills and invokes.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace ZalteNia
{
    public class GameManagerSM : IGameManager
    {
        /// <summary>
        /// Shared with `CurrentTurnClickedCardsUniqueIDs`, so assigning that property swaps out
        /// this list as well.
        /// </summary>
        private List<int> _clickedCardsForCurrentTurn = new List<int>();
        private List<AppliedAbility> _appliedAbilities = new List<AppliedAbility>();
        private List<GlobalAbilityRegisteredObject> _globalRegisteredDelegateObjects = new List<GlobalAbilityRegisteredObject>();
        private List<RoundAbilityRegisteredObject> _roundRegisteredDelegateObjects = new List<RoundAbilityRegisteredObject>();
        /// <summary>
        /// Has no setter, so this one dictionary instance lasts as long as the manager, and callers
        /// register cards by mutating what the getter returns.
        /// </summary>
        private Dictionary<int, IGameCard> _allCardsInGame = new Dictionary<int, IGameCard>();
        private Dictionary<int, IDropZone> _allDropZonesInGame = new Dictionary<int, IDropZone>();
        /// <summary>
        /// Logic IDs start at 1, option IDs at 1000000 and dummy IDs at 2000000. These ranges stay
        /// separate only while a lower counter stays below the next counter's start, for example
        /// while the logic counter is under 1000000. Nothing in this class increments the counters.
        /// </summary>
        private int _availableLogicCardUniqueID = 1;
        private int _availableOptionCardUniqueID = 1000000;
        private int _availableDummyCardUniqueID = 2000000;
        /// <summary>
        /// These three lists are public fields and are also wrapped by properties. Code that keeps
        /// a reference to one of them loses sync with the property once a setter assigns a new
        /// list.
        /// </summary>
        public List<IGameCard> _optionCards = new List<IGameCard>();
        public List<IGameCard> _cardsPool = new List<IGameCard>();
        public List<IGameCard> _noMBCardsPool = new List<IGameCard>();
        private List<GameManager.ClickAbilitiesParams> _pendingClickingAbilityOwners = new List<GameManager.ClickAbilitiesParams>();
        /// <summary>
        /// Stays null until `Initiate` creates it. Its owner is `None` because neither player owns
        /// it.
        /// </summary>
        public IDestroyedCardsZone TheDestroyedCardsZone;

        /// <summary>
        /// Each array gets three zeroed ints. Every other reference property with no initializer,
        /// such as `SelectableCards`, stays null after construction.
        /// </summary>
        public GameManagerSM()
        {
            Player1RoundsPoints = new int[3];
            Player2RoundsPoints = new int[3];
        }

        /// <summary>
        /// Each call replaces the generator, the grids and both boards, dropping any earlier state
        /// they held. Each board is assigned before its sub-zones, because the sub-zones are set
        /// through that board's properties. Every sub-zone is given the same owner as its board.
        /// </summary>
        public void Initiate()
        {
            // The generator is created without a seed, so its sequence is not repeatable between
            // games. `RandomNumbersGeneratedCounter` is not reset here.
            RandomNumbersGenerator = new System.Random();
            MiddleGrid = new GameMiddleGridSM();
            TheDestroyedCardsZone = new DestroyedCardsZoneSM(UserObject.Owner.None);
            Player1Board = new UserBoardSM(UserObject.Owner.Player1);
            Player1Board.MyHand = new UserHandSM(UserObject.Owner.Player1);
            Player1Board.MyGraveyard = new UserGraveyardSM(UserObject.Owner.Player1);
            Player1Board.MyDeck = new UserDeckSM(UserObject.Owner.Player1);
            Player1Board.MyBattleField = new UserBattleFieldSM(UserObject.Owner.Player1);
            Player1Board.MyActiveHero = new UserActiveHeroSM(UserObject.Owner.Player1);
            Player1Board.MyMiddleGrid = new UserMiddleGridSM(UserObject.Owner.Player1);
            Player1Board.MyActiveSpellsSection = new UserActiveSpellsSectionSM(UserObject.Owner.Player1);
            Player2Board = new UserBoardSM(UserObject.Owner.Player2);
            Player2Board.MyHand = new UserHandSM(UserObject.Owner.Player2);
            Player2Board.MyGraveyard = new UserGraveyardSM(UserObject.Owner.Player2);
            Player2Board.MyDeck = new UserDeckSM(UserObject.Owner.Player2);
            Player2Board.MyBattleField = new UserBattleFieldSM(UserObject.Owner.Player2);
            Player2Board.MyActiveHero = new UserActiveHeroSM(UserObject.Owner.Player2);
            Player2Board.MyMiddleGrid = new UserMiddleGridSM(UserObject.Owner.Player2);
            Player2Board.MyActiveSpellsSection = new UserActiveSpellsSectionSM(UserObject.Owner.Player2);
        }
        public Action ExtraActionForNextAbilityOnClick { get; set; }
        public UserObject.Owner? ConstraintWeatherToPlayer { get; set; }
        public bool BPreventTurnFromEnding { get; set; }
        /// <summary>
        /// This counter and `GeneralUniqueIDAvailable` start at 0, unlike the card counters, which
        /// have explicit starting values.
        /// </summary>
        public int AvailableAppliedAbilityUniqueID { get; set; }
        public List<int> CurrentTurnClickedCardsUniqueIDs { get { return _clickedCardsForCurrentTurn; } set { _clickedCardsForCurrentTurn = value; } }
        public List<IGameCard> SelectableCards { get; set; }
        public int GeneralUniqueIDAvailable { get; set; }
        public List<AppliedAbility> AppliedAbilities { get { return _appliedAbilities; } set { _appliedAbilities = value; } }
        public List<GlobalAbilityRegisteredObject> GlobalRegisteredDelegateObjects { get { return _globalRegisteredDelegateObjects; } set { _globalRegisteredDelegateObjects = value; } }
        public List<RoundAbilityRegisteredObject> RoundRegisteredDelegateObjects { get { return _roundRegisteredDelegateObjects; } set { _roundRegisteredDelegateObjects = value; } }
        /// <summary>
        /// Unlike the list properties, this one and `AllDropZonesInGame` expose only a getter, so
        /// their instances can't be swapped.
        /// </summary>
        public Dictionary<int, IGameCard> AllCardsInGame { get { return _allCardsInGame; } }
        public Dictionary<int, IDropZone> AllDropZonesInGame { get { return _allDropZonesInGame;} }
        public IUserBoard Player1Board { get; set; }
        public IUserBoard Player2Board { get; set; }
        public System.Random RandomNumbersGenerator { get; set; }
        public Action OnPreventedTurnFromEnding { get; set; }
        public bool BShouldEndTurn { get; set; }
        public bool BAbilityDelegatesInProgress { get; set; }
        public IGameCard LastPlayedCard { get; set; }
        public IGameMiddleGrid MiddleGrid { get; set; }
        public bool BWaitForOwnerClick { get; set; }
        public int RandomNumbersGeneratedCounter { get; set; }
        public UserObject.Owner CurrentPlayerTurn { get; set; }
        public UserObject.Owner PreviousPlayerTurn { get; set; }
        public int CurrentRound { get; set; }
        public UserObject.Owner LastPlayerPassed { get; set; }
        public bool BCurrentPlayerAlreadyMadeAMove { get; set; }
        public int CurrentTurn { get; set; }
        /// <summary>
        /// The constructor gives each array three slots, but the setter accepts an array of any
        /// length, so code that indexes it must not assume the size.
        /// </summary>
        public int[] Player1RoundsPoints { get; set; }
        public int[] Player2RoundsPoints { get; set; }
        public bool BGameHasEnded { get; set; }
        public int AvailableLogicCardUniqueID { get { return _availableLogicCardUniqueID; } set { _availableLogicCardUniqueID = value; } }
        public int AvailableOptionCardUniqueID { get { return _availableOptionCardUniqueID; } set { _availableOptionCardUniqueID = value; } }
        public int AvailableDummyCardUniqueID { get { return _availableDummyCardUniqueID; } set { _availableDummyCardUniqueID = value; } }
        public UserObject.Owner CoinTossingWinner { get; set; }
        public bool BRoundChangingInProgress { get; set; }
        public bool BTurnChangingInProgress { get; set; }
        public bool IsFirst { get; set; }
        public bool BGameHasBegan { get; set; }
        public List<IGameCard> OptionCards { get { return _optionCards; } set { _optionCards = value; } }
        public List<IGameCard> CardsPool { get { return _cardsPool; } set { _cardsPool = value; } }
        public List<IGameCard> NotMBCardsPool { get { return _noMBCardsPool; } set { _noMBCardsPool = value; } }
        /// <summary>
        /// The property name differs from the field `_pendingClickingAbilityOwners`, but both refer
        /// to the same list.
        /// </summary>
        public List<GameManager.ClickAbilitiesParams> PendingClickingAbilities { get { return _pendingClickingAbilityOwners; } set { _pendingClickingAbilityOwners = value; } }
        /// <summary>
        /// These six game, turn and round actions default to null, so each must be null-checked
        /// before it is invoked.
        /// </summary>
        public Action OnGameBeginAction { get; set; }
        public Action OnGameEndAction { get; set; }
        public Action OnTurnBeginAction { get; set; }
        public Action OnTurnEndAction { get; set; }
        public Action OnRoundBeginAction { get; set; }
        public Action OnRoundEndAction { get; set; }
        public Ability.ClickPermissions CurrentClickPermissions { get; set; }
    }
}
