/*
 * Holds the whole mutable state of a match in one object: card and drop-zone lookups keyed by
 * integer ID, both players' boards, turn and round counters, pending ability clicks, registered
 * ability delegates and event callbacks. The constructor only allocates the round score arrays,
 * while Initiate builds the random generator, the middle grid, the destroyed-cards zone and every
 * section of both boards. Those members stay null until Initiate runs, so it must be called before
 * any of them is read. Calling Initiate again replaces all of them with fresh objects.
 */
using System.Collections.Generic;
using System;
using Random = System.Random;

namespace Game
{
	public class GameManagerSM : IGameManager
	{
		#region OWNERSHIP
		/// <summary>
		/// Created in Initiate with Owner.None, so one zone is held for both players rather than
		/// one per board.
		/// </summary>
		public IDestroyedCardsZone TheDestroyedCardsZone;
		#endregion

		#region ABILITIES
		public Action ExtraActionForNextAbilityOnClick { get; set; }
		public bool BPreventTurnFromEnding { get; set; }

		public int AvailableAppliedAbilityUniqueID { get; set; }
		/// <summary>
		/// The getter hands out the backing list itself, so callers change it in place; the setter
		/// swaps in a new list and leaves any reference taken earlier pointing at the old one. The
		/// other list-backed properties below work the same way.
		/// </summary>
		public List<int> CurrentTurnClickedCardsUniqueIDs { get { return _clickedCardsForCurrentTurn; } set { _clickedCardsForCurrentTurn = value; } }
		List<int> _clickedCardsForCurrentTurn = new List<int>();
		public List<IGameCard> SelectableCards { get; set; }

		public List<AppliedAbility> AppliedAbilities { get { return _appliedAbilities; } set { _appliedAbilities = value; } }
		List<AppliedAbility> _appliedAbilities = new List<AppliedAbility>();

		public List<Ability.GlobalRegisteredDelegateObject> GlobalRegisteredDelegateObjects { get { return _globalRegisteredDelegateObjects; } set { _globalRegisteredDelegateObjects = value; } }
		List<Ability.GlobalRegisteredDelegateObject> _globalRegisteredDelegateObjects = new List<Ability.GlobalRegisteredDelegateObject>();

		public List<Ability.RoundRegisteredDelegateObject> RoundRegisteredDelegateObjects { get { return _roundRegisteredDelegateObjects; } set { _roundRegisteredDelegateObjects = value; } }
		List<Ability.RoundRegisteredDelegateObject> _roundRegisteredDelegateObjects = new List<Ability.RoundRegisteredDelegateObject>();
		#endregion

		#region BOARD
		Dictionary<int, IGameCard> 	_allCardsInGame 		= new Dictionary<int, IGameCard>();
		/// <summary>
		/// Only a getter is exposed, but the dictionary stays mutable, so entries can still be
		/// added or removed through it; only replacing the whole dictionary is ruled out.
		/// </summary>
		public Dictionary<int, IGameCard> AllCardsInGame 	{ get { return _allCardsInGame; } }

		Dictionary<int, IDropZone> 	_allDropZonesInGame 		= new Dictionary<int, IDropZone>();
		public Dictionary<int, IDropZone> AllDropZonesInGame 	{ get { return _allDropZonesInGame; } }

		public IUserBoard	Player1Board { get; set; }
		public IUserBoard	Player2Board { get; set; }

		#endregion

		#region DROPPABLE CARDS
		/// <summary>
		/// This public field is the same list that OptionCards wraps below, so writes through
		/// either name reach it until a setter assigns a new list.
		/// </summary>
		public List<IGameCard>  _optionCards = new List<IGameCard>();
		public List<IGameCard>  _cardsPool = new List<IGameCard>();
		public List<IGameCard>  _noMBCardsPool = new List<IGameCard>();
		#endregion

		#region TOOLS
		public Random RandomNumbersGenerator { get; set; }
		public Action OnPreventedTurnFromEnding { get; set; }
		#endregion

		#region CARDS
		public IGameCard LastPlayedCard { get; set; }
		public IGameMiddleGrid MiddleGrid{ get; set; }
		#endregion

		#region CONTROLS
		List<GameManager.ClickAbilitiesParams> _pendingClickingAbilityOwners = new List<GameManager.ClickAbilitiesParams>();

		public bool BWaitForOwnerClick { get; set; }
		#endregion

		#region CLICKS

		public int RandomNumbersGeneratedCounter { get; set; }
		#endregion

		#region GAME STATE

		public UserObject.Owner  CurrentPlayerTurn{ get; set; }
		public UserObject.Owner  PreviousPlayerTurn{ get; set; }
		public int  CurrentRound{ get; set; }
		public UserObject.Owner  LastPlayerPassed{ get; set; }
		public bool BCurrentPlayerAlreadyMadeAMove{ get; set; }
		public int  CurrentTurn{ get; set; }
		public int[]  Player1RoundsPoints{ get; set; }
		public int[]  Player2RoundsPoints{ get; set; }
		public bool BGameHasEnded{ get; set; }
		public int  AvailableGameCardUniqueID{ get; set; }
		public UserObject.Owner  CoinTossingWinner{ get; set; }
		public bool BRoundChangingInProgress{ get; set; }
		public bool BTurnChangingInProgress{ get; set; }
		public bool IsFirst{ get; set; }
		public bool BGameHasBegan{ get; set; }
		#endregion
	#region ==== GETTERES AND SETTERS ON SINGLETONS====

		#region CARDS DATA DBs
		public List<IGameCard> OptionCards { get { return _optionCards; } set { _optionCards = value; } }
		public List<IGameCard> CardsPool { get { return _cardsPool; } set { _cardsPool = value; } }
		public List<IGameCard> NotMBCardsPool { get { return _noMBCardsPool; } set { _noMBCardsPool = value; } }
		#endregion

		#region OWNERSHIP
		public List<GameManager.ClickAbilitiesParams> PendingClickingAbilities { get { return _pendingClickingAbilityOwners; } set { _pendingClickingAbilityOwners = value; } }
		#endregion

		#region EVENTS
		public Action OnGameBeginAction { get; set; }
		public Action OnGameEndAction { get; set; }
		public Action OnTurnBeginAction { get; set; }
		public Action OnTurnEndAction { get; set; }
		public Action OnRoundBeginAction { get; set; }
		public Action OnRoundEndAction { get; set; }
		#endregion

		#region ABILITIES CONTROLS
		public Ability.ClickPermissions CurrentClickPermissions { get; set; }
	#endregion

		#endregion

		public GameManagerSM ()
		{
			// Each array gets three zeroed entries, so valid indices run from 0 to 2 and a new
			// manager starts every score at zero.
			Player1RoundsPoints = new int[3];
			Player2RoundsPoints = new int[3];
		}

		public void Initiate()
		{
			// Random resolves to System.Random through the alias at the top of the file; because
			// it is created here and not in the constructor, RandomNumbersGenerator is null until
			// Initiate runs.
			RandomNumbersGenerator = new Random();

			MiddleGrid = new GameMiddleGridSM();

			TheDestroyedCardsZone = new DestroyedCardsZoneSM(UserObject.Owner.None);
			#region player 1 boards initialization
			// Every section is built with the same owner value as the board it is attached to, and
			// the player 2 block below repeats the same sequence with Owner.Player2.
			Player1Board = new UserBoardSM( UserObject.Owner.Player1);
			Player1Board.MyHand = new UserHandSM(UserObject.Owner.Player1);
			Player1Board.MyGraveyard = new UserGraveyardSM(UserObject.Owner.Player1);
			Player1Board.MyDeck = new UserDeckSM(UserObject.Owner.Player1);
			Player1Board.MyBattleField = new UserBattleFieldSM(UserObject.Owner.Player1);
			Player1Board.MyActiveHero = new UserActiveHeroSM(UserObject.Owner.Player1);
			Player1Board.MyMiddleGrid = new UserMiddleGridSM(UserObject.Owner.Player1);
			Player1Board.MyActiveSpellsSection = new UserActiveSpellsSectionSM(UserObject.Owner.Player1);
			#endregion


			#region player 2 boards initialization
			Player2Board = new UserBoardSM( UserObject.Owner.Player2);
			Player2Board.MyHand = new UserHandSM(UserObject.Owner.Player2);
			Player2Board.MyGraveyard = new UserGraveyardSM(UserObject.Owner.Player2);
			Player2Board.MyDeck = new UserDeckSM(UserObject.Owner.Player2);
			Player2Board.MyBattleField = new UserBattleFieldSM(UserObject.Owner.Player2);
			Player2Board.MyActiveHero = new UserActiveHeroSM(UserObject.Owner.Player2);
			Player2Board.MyMiddleGrid = new UserMiddleGridSM(UserObject.Owner.Player2);
			Player2Board.MyActiveSpellsSection = new UserActiveSpellsSectionSM(UserObject.Owner.Player2);
			#endregion
		}

	}
}
