/*
 * Card state model that implements IGameCard, holding identity, rarity, race, affiliation,
 * ability, power points and bookkeeping collections, with no JSON methods of its own. Parameters
 * flow from Initiate to InitiateParams to SetParams, which spreads one Card.Params over the
 * separate properties; ResetParams reapplies the stored DefaultParams the same way. The collection
 * properties return the backing list or dictionary itself, so callers change shared state, and the
 * setters swap in a whole new instance.
 */
namespace Game {
	
	using System.Collections.Generic;

	public class GameCardSM : UserObjectSM, IGameCard {

		private Card.Params _defaultParams;
		private Card.Affiliation _affiliation;

		private Dictionary<int, int> _powerPointsInTurnsHistory = new Dictionary<int, int>();
		private List<string> _historyForDebugging = new List<string>();

		private List<AppliedAbility> _activeAbilitiesAppliedOnMe = new List<AppliedAbility>();
		private List<AppliedAbility> _passiveAbilitiesCurrentlyInfluencingMe = new List<AppliedAbility>();

		List<GameCard> _extraHistoryTicketsByCards = new List<GameCard>();

		private Dictionary<GameCard.ExtraParamsType, int> _extraParams = new Dictionary<GameCard.ExtraParamsType, int>();

		private Dictionary<GameCard.PermanentExtraParamsType, int> _permanentExtraParams = new Dictionary<GameCard.PermanentExtraParamsType, int>();

		private List<int> _currentTurnClickedCardsUniqueIDs = new List<int>();

		private List<AbilityPassive.PassiveInfluenceManipulationType> _passiveInfluenceManipulationTypes = new List<AbilityPassive.PassiveInfluenceManipulationType>();

		public GameCardSM() {
		}
		public GameCardSM(UserObject.Owner player_)
			: base(player_) {
		}

		public Ability MyAbility {
			get;
			set;
		}

		public Card.Rarity MyRarity {
			get;
			set;
		}

		public Card.Race MyRace {
			get;
			set;
		}

		/// <summary>
		/// Creates an empty Card.Params on the first read, so the getter never returns null, even
		/// before InitiateParams runs; assigning null is allowed, but the next read replaces it.
		/// </summary>
		public Card.Params DefaultParams {
			get {
				if (_defaultParams == null) {
					_defaultParams = new Card.Params();
				}
				return _defaultParams;
			}
			set {
				_defaultParams = value;
			}
		}

		public Card.Affiliation MyAffiliation {
			get {
				return _affiliation;
			}
		}

		public int ID {
			get;
			set;
		}

		public string Name {
			get;
			set;
		}

		public int UniqueID {
			get;
			set;
		}

		public int DiedInRound {
			get;
			set;
		}

		public int PlayedInTurn {
			get;
			set;
		}

		public bool IsPartOfGame {
			get;
			set;
		}

		public bool IsAvailableOptionCard {
			get;
			set;
		}

		public int MatchHistoryLinkID {
			get;
			set;
		}

		/// <summary>
		/// Initiate clears this dictionary in place, so a dictionary assigned through the setter is
		/// emptied as well.
		/// </summary>
		public Dictionary<int, int> ActivePowerPointsInTurnsHistory {
			get {
				return _powerPointsInTurnsHistory;
			}
			set {
				_powerPointsInTurnsHistory = value;
			}
		}

		public List<string> HistoryForDebugging {
			get {
				return _historyForDebugging;
			}
		}

		public List<AppliedAbility> ActiveAbilitiesAppliedOnMe {
			get {
				return _activeAbilitiesAppliedOnMe;
			}
			set {
				_activeAbilitiesAppliedOnMe = value;
			}
		}

		public List<AppliedAbility> PassiveAbilitiesCurrentlyInfluencingMe {
			get {
				return _passiveAbilitiesCurrentlyInfluencingMe;
			}
			set {
				_passiveAbilitiesCurrentlyInfluencingMe = value;
			}
		}

		public OneShotCachedAction OnHandGridUpdateFinish {
			get;
			set;
		}

		public int BattleFormationOptionNumber {
			get;
			set;
		}

		public bool IsSummoned {
			get;
			set;
		}

		public bool BAboutToChangeDropZoneViaNetwork {
			get;
			set;
		}

		public IDropZone CurrentDropZone {
			get;
			set;
		}

		public IDropZone LastDropZone {
			get;
			set;
		}

		public bool BFitAnyAffiliationSection {
			get;
			set;
		}
		
		public bool BPlayAbilityAutomatically {
			get;
			set;
		}

		public float ExtraTimeToWaitBeforeNextAutomaticClick {
			get;
			set;
		}

		public int CreatedByCardUniqueID {
			get;
			set;
		}

		public int PowerPoints {
			get;
			set;
		}

		public int LastPowerPointsValue {
			get;
			set;
		}

		public bool BInsideCarousel {
			get;
			set;
		}

		/// <summary>
		/// Has no setter: the list instance lasts for the object's lifetime, while its contents can
		/// change.
		/// </summary>
		public List<GameCard> ExtraHistoryTicketsByCards {
			get {
				return _extraHistoryTicketsByCards;
			}
		}

		public System.Action ExtraNextSetDropZoneOnFinish {
			get;
			set;
		}

		public bool BPreventInteraction {
			get;
			set;
		}

		public bool BExcludeFromBeenAutoClicked {
			get;
			set;
		}

		public Dictionary<GameCard.ExtraParamsType, int> ExtraParams {
			get {
				return _extraParams;
			}
			set {
				_extraParams = value;
			}
		}

		public Dictionary<GameCard.PermanentExtraParamsType, int> PermanentExtraParams {
			get {
				return _permanentExtraParams;
			}
			set {
				_permanentExtraParams = value;
			}
		}

		public bool IsImmuned {
			get;
			set;
		}

		public bool BNotAffectedByBlizzardThunderstormOrFireball {
			get;
			set;
		}

		public List<int> CurrentTurnClickedCardsUniqueIDs {
			get {
				return _currentTurnClickedCardsUniqueIDs;
			}
			set {
				_currentTurnClickedCardsUniqueIDs = value;
			}
		}

		public List<AbilityPassive.PassiveInfluenceManipulationType> PassiveInfluenceManipulationTypes {
			get {
				return _passiveInfluenceManipulationTypes;
			}
			set {
				_passiveInfluenceManipulationTypes = value;
			}
		}

		/// <summary>
		/// Reapplies DefaultParams; because that getter never returns null, the null check in
		/// SetParams cannot trigger on this path.
		/// </summary>
		public void ResetParams() {
			SetParams(DefaultParams);
		}

		/// <summary>
		/// Copies a parameter set into the card's properties; a null argument is logged and leaves
		/// every property unchanged. Power points go through GameCardFunctions.SetPowerPoints, and
		/// the ability is rebuilt as a new Ability from params_.abilityParams.
		/// </summary>
		private void SetParams(Card.Params params_) {
			
			if (params_ == null) {
				RWDebug.LogError("GameCardSM: params_ is null");
				return;
			}

			GameCardFunctions.SetPowerPoints(this, params_.powerPoints);
			
			MyAbility = new Ability(params_.abilityParams);
			MyRarity = params_.rarity;
			MyRace = params_.race;
			SetAffiliation(params_.affiliation);
			ID = params_.id;
			Name = params_.name;
		}

		public void DisableSelectableEffect() {
			
		}

		public void EnableSelectableEffect() {
			
		}

		/// <summary>
		/// Optionally resets the card first, then stores a new Card.Params built from params_ as
		/// DefaultParams, then applies params_ itself. bResetMatchHistory_ only reaches
		/// GameCardFunctions.ResetCard, so it has no effect when bReset_ is false.
		/// </summary>
		public void InitiateParams(Card.Params params_, bool bSetAsDefault = true, bool bReset_ = false, bool bResetMatchHistory_ = false) {

			if (bReset_) {
				GameCardFunctions.ResetCard(this, true, true, bResetMatchHistory_);
			}

			if (bSetAsDefault) {
				DefaultParams = new Card.Params(params_);
			}

			SetParams(params_);
		}

		/// <summary>
		/// Loads parameters by card ID through Card.Params.GetCopyByID with bReset_ false, so the
		/// card is not reset and bResetMatchHistory_ changes nothing. LastPowerPointsValue reads
		/// PowerPoints as InitiateParams left it, and the turn history is cleared before
		/// GameCardFunctions.OnInitiated runs.
		/// </summary>
		public void Initiate(int id_, UserObject.Owner player_, bool bResetMatchHistory_ = true, System.Action<IGameCard> onPreSetDropZone_ = null) {
			Player = player_;
			InitiateParams(Card.Params.GetCopyByID(id_), true, false, bResetMatchHistory_);
			LastPowerPointsValue = PowerPoints;
			ActivePowerPointsInTurnsHistory.Clear();
			GameCardFunctions.OnInitiated(this);
		}

		public void InitiateAfterCreation(int id_, UserObject.Owner player_) {
		
			Initiate(id_, player_);

			// Runs after Initiate, so ID already holds the loaded params' id; the flag becomes
			// true only when that id is 46 and false for any other id.
			BFitAnyAffiliationSection = ID == 46;
		}

		public void SetAffiliation(Card.Affiliation affiliation_) {
		
			if (MyAffiliation == affiliation_) {
				return;
			}

			_affiliation = affiliation_;
		}
	}
}
