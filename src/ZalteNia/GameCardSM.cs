/*
 * Holds the state of one card in a match: its parameters, owner, drop zones, power points, and the
 * lists and dictionaries that ability and turn logic read and write. Initiate sets the card up. It
 * loads parameters by card id, keeps a copy as the defaults, applies them through SetParams,
 * clears the power point history and then hands the card to GameCardFunctions.OnInitiated.
 * InitiateAfterCreation runs the same path and then calls
 * GameCardFunctions.OnInitiatedAfterCreation. Most collection properties return the stored
 * instance, so callers change the card's state by editing those collections in place.
 */
using System.Collections.Generic;
using System;
using ZalteNia;

namespace ZalteNia
{
    public class GameCardSM : UserObjectSM, IGameCard
    {
        /// <summary>
        /// Backing field for DefaultParams; it stays null until the getter first runs or a value is
        /// assigned.
        /// </summary>
        private Card.Params _defaultParams;
        /// <summary>
        /// Only SetAffiliation writes this, and MyAffiliation exposes it read-only.
        /// </summary>
        private Card.Affiliation _affiliation;

        /// <summary>
        /// Exposed as ActivePowerPointsInTurnsHistory and emptied on every Initiate call, after the
        /// new parameters are applied.
        /// </summary>
        private Dictionary<int, int> _powerPointsInTurnsHistory = new Dictionary<int, int>();
        /// <summary>
        /// This list and ExtraHistoryTicketsByCards have getter-only properties, so callers can add
        /// to them but cannot replace the instance.
        /// </summary>
        private List<string> _historyForDebugging = new List<string>();
        private List<AppliedAbility> _activeAbilitiesAppliedOnMe = new List<AppliedAbility>();
        private List<AppliedAbility> _passiveAbilitiesCurrentlyInfluencingMe = new List<AppliedAbility>();
        private List<GameCard> _extraHistoryTicketsByCards = new List<GameCard>();
        private List<GameCard.ExtraParamsObject> _permanentExtraParamsObjects = new List<GameCard.ExtraParamsObject>();
        private List<GameCard.ExtraParamsObject> _extraParamsObjects = new List<GameCard.ExtraParamsObject>();
        private Dictionary<GameCard.TurnExtraParamsType, int> _turnExtraParams = new Dictionary<GameCard.TurnExtraParamsType, int>();
        private Dictionary<GameCard.TurnExtraParamsListType, List<int>> _turnExtraParamsList = new Dictionary<GameCard.TurnExtraParamsListType, List<int>>();
        private Dictionary<GameCard.ExtraParamsType, int> _extraParams = new Dictionary<GameCard.ExtraParamsType, int>();
        private Dictionary<GameCard.PermanentExtraParamsType, int> _permanentExtraParams = new Dictionary<GameCard.PermanentExtraParamsType, int>();
        private List<int> _currentTurnClickedCardsUniqueIDs = new List<int>();
        private List<AbilityPassive.PassiveInfluenceManipulationType> _passiveInfluenceManipulationTypes = new List<AbilityPassive.PassiveInfluenceManipulationType>();

        public GameCardSM() : base() { }
        public GameCardSM(UserObject.Owner player_) : base(player_) { }
        public Ability MyAbility { get; set; }
        public Card.Rarity MyRarity { get; set; }
        public Card.Race MyRace { get; set; }
        /// <summary>
        /// Created lazily: a read before any assignment yields a fresh empty Card.Params, which is
        /// then kept, so repeated reads return the same object. Assigning null brings back that
        /// behavior.
        /// </summary>
        public Card.Params DefaultParams
        {
            get
            {
                if (_defaultParams == null)
                {
                    _defaultParams = new Card.Params();
                }
                return _defaultParams;
            }
            set { _defaultParams = value; }
        }
        public Card.Affiliation MyAffiliation { get => _affiliation; }
        public int ID { get; set; }
        public string Name { get; set; }
        public int UniqueID { get; set; }
        public int DiedInRound { get; set; }
        public int PlayedInTurn { get; set; }
        public bool IsPartOfGame { get; set; }
        public bool IsAvailableOptionCard { get; set; }
        public int MatchHistoryLinkID { get; set; }
        /// <summary>
        /// The setters here and on the collection properties below replace the instance outright,
        /// so code still holding the old reference no longer sees the card's changes.
        /// </summary>
        public Dictionary<int, int> ActivePowerPointsInTurnsHistory { get => _powerPointsInTurnsHistory; set => _powerPointsInTurnsHistory = value; }
        public List<string> HistoryForDebugging { get => _historyForDebugging; }
        public List<AppliedAbility> ActiveAbilitiesAppliedOnMe { get => _activeAbilitiesAppliedOnMe; set => _activeAbilitiesAppliedOnMe = value; }
        public List<AppliedAbility> PassiveAbilitiesCurrentlyInfluencingMe { get => _passiveAbilitiesCurrentlyInfluencingMe; set => _passiveAbilitiesCurrentlyInfluencingMe = value; }
        public OneShotCachedAction OnHandGridUpdateFinish { get; set; }
        public  int BattleFormationOptionNumber { get; set; }
        public bool IsSummoned { get; set; }

        public bool BAboutToChangeDropZone { get; set; }
        public bool BDrawnFromDeck { get; set; }
        public IDropZone CurrentDropZone { get; set; }
        public IDropZone PreviousDropZone { get; set; }
        public bool BPlayAbilityAutomatically { get; set; }
        public float ExtraTimeToWaitBeforeNextAutomaticClick { get; set; }
        public int CreatedByCardUniqueID { get; set; }
        public int PowerPoints { get; set; }
        public int LastPowerPointsValue { get; set; }
        public bool BInsideCarousel { get; set; }
        public List<GameCard> ExtraHistoryTicketsByCards { get => _extraHistoryTicketsByCards; }
        public Action ExtraNextSetDropZoneOnFinish { get; set; }
        public bool BPreventInteraction { get; set; }

        public bool BExcludeFromBeenAutoClicked { get; set; }

        public List<GameCard.ExtraParamsObject> PermanentExtraParamsObjects { get { return _permanentExtraParamsObjects; } set { _permanentExtraParamsObjects = value; } }
        public List<GameCard.ExtraParamsObject> ExtraParamsObjects { get { return _extraParamsObjects; } set { _extraParamsObjects = value; } }
        public Dictionary<GameCard.TurnExtraParamsType, int> TurnExtraParams { get { return _turnExtraParams; } set { _turnExtraParams = value; } }
        public Dictionary<GameCard.TurnExtraParamsListType, List<int>> TurnExtraParamsList { get { return _turnExtraParamsList; } set { _turnExtraParamsList = value; } }
        public Dictionary<GameCard.ExtraParamsType, int> ExtraParams { get { return _extraParams; } set { _extraParams = value; } }
        public Dictionary<GameCard.PermanentExtraParamsType, int> PermanentExtraParams { get { return _permanentExtraParams; } set { _permanentExtraParams = value; } }

        public bool IsImmuned { get; set; }
        public bool IsSuperImmuned { get; set; }

        public List<int> CurrentTurnClickedCardsUniqueIDs { get => _currentTurnClickedCardsUniqueIDs; set => _currentTurnClickedCardsUniqueIDs = value; }
        public List<AbilityPassive.PassiveInfluenceManipulationType> PassiveInfluenceManipulationTypes { get => _passiveInfluenceManipulationTypes; set => _passiveInfluenceManipulationTypes = value; }

        /// <summary>
        /// Copies power points, ability, rarity, race, affiliation, id and name from params_ onto
        /// the card, leaving DefaultParams untouched. A null argument is logged and leaves every
        /// field unchanged.
        /// </summary>
        public void SetParams(Card.Params params_)
        {
            if (params_ == null)
            {
                RWDebug.LogError("GameCardSM: params_ is null");
                return;
            }


            // Power points go through GameCardFunctions.SetPowerPoints rather than the PowerPoints
            // setter.
            GameCardFunctions.SetPowerPoints(this, params_.powerPoints);
   

            // Every call builds a new Ability from abilityParams, which replaces any earlier
            // Ability object.
            MyAbility = new Ability(params_.abilityParams);
            MyRarity = params_.rarity;
            MyRace = params_.race;
            SetAffiliation(params_.affiliation);
            ID = params_.id;
            Name = params_.name;
        }

        public void DisableSelectableEffect()
        {

        }

        public void EnableSelectableEffect()
        {

        }

        /// <summary>
        /// Steps run in the order reset, default capture, apply. With bSetAsDefault true, params_
        /// becomes the new DefaultParams. With it false, the card takes the values while
        /// DefaultParams keeps its previous contents.
        /// </summary>
        public void InitiateParams(Card.Params params_, bool bSetAsDefault = true, bool bReset_ = false, bool bResetMatchHistory_ = false)
        {
            if (bReset_)
            {
                // Runs before DefaultParams is replaced, so the reset sees the card's previous
                // defaults.
                GameCardFunctions.ResetCard(this, true, true, bResetMatchHistory_, true);
            }

            if (bSetAsDefault)
            {
                // DefaultParams gets its own Card.Params built from params_, not the caller's
                // object.
                DefaultParams = new Card.Params(params_);
            }

            SetParams(params_);
        }

        /// <summary>
        /// Player is assigned before the parameters load, and this path passes bReset_ as false, so
        /// ResetCard is not called from here.
        /// </summary>
        public void Initiate(int id_, UserObject.Owner player_, bool bResetMatchHistory_ = true, Action<IGameCard> onPreSetDropZone_ = null)
        {

            Player = player_;
            InitiateParams(Card.Params.GetCopyByID(id_, false), true, false, bResetMatchHistory_);
            // Read after InitiateParams, so it records whatever PowerPoints holds once the new
            // parameters are in place.
            LastPowerPointsValue = PowerPoints;

            ActivePowerPointsInTurnsHistory.Clear();

            // Runs last, when owner, parameters and the cleared history are all set.
            GameCardFunctions.OnInitiated(this);

        }

        /// <summary>
        /// Resets match history and passes no pre-drop-zone callback, then runs the creation hook
        /// after the normal OnInitiated one.
        /// </summary>
        public void InitiateAfterCreation(int id_, UserObject.Owner player_)
        {
            Initiate(id_, player_, true, null);
            GameCardFunctions.OnInitiatedAfterCreation(this);
        }

        public void SetAffiliation(Card.Affiliation affiliation_)
        {
            _affiliation = affiliation_;
        }
    }
}
