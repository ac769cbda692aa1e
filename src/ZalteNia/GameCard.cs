using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// The card of a running match as a scene object. It holds the same per-match state as
    /// GameCardSM (the plain twin used by the AI simulation and for deck cards that have no scene
    /// object yet) and adds the view: its state (hand, battlefield, hidden ...), its moves between
    /// drop zones, glows, indicators and input. The rules reach both through IGameCard and the
    /// GameCardFunctions helpers; the helpers call the ...View members of this class only outside
    /// the simulation.
    /// </summary>
    public class GameCard : Card, IGameCard
    {
        #region Nested types
        /// <summary>
        /// Values an ability leaves on a card for the current play; ResetCard clears them.
        /// </summary>
        public enum ExtraParamsType
        {
            MyPowerPoints,
            MyPowerPointsBeforePlay,
            OpponentPowerPointsBeforePlay,
            OverrideBattleFieldSectionID,
            Barghest_BShouldAddPassivePowerToSection,
            SinetraTheWyrmage_BShouldAddPassivePowerToDragons,
            HeadOrTail_ReducePowerFromTarget,
            Rogue_ReducePowerFromTarget,
            Thief_ReducePowerFromTarget,
            TouchOfImmortality_ByCardUniqueID,
            WitchsCurse_ByCardUniqueID,
        }

        /// <summary>
        /// Values kept on a card for the whole match, through deaths and new rounds.
        /// </summary>
        public enum PermanentExtraParamsType
        {
            AbilityIDToAssignOnNextPostDeath,
            BLastDeathDueToRoundChange,
            BWasParalyzed,
            ExtraPermanentPowerPoints,
            LastChosenBattleFormationOption,
            LastDeathReason,
            LastPlayCardFromAbilityType,
            PowerPointsToAdd,
            SectionIDToResurractTo,
            Yaggrasil_SectionIDToResurractTo,
        }

        /// <summary>
        /// Values kept on a card for the current turn only.
        /// </summary>
        public enum TurnExtraParamsType
        {
            ArmedForBattle,
            ArmyOftheDead,
            BattleFormationOption,
            Dreaddon,
            FirstClickedCardUniqueID,
            LogisticOfficer,
        }

        public enum TurnExtraParamsListType
        {
            UnhallowedGroundChosenOption,
            VFXActivatedOnCard,
        }

        /// <summary>
        /// How the card shows: its face in the hand or on the table, its back for the opponent's
        /// hand and face-down cards, its small battlefield look in a lane, or nothing at all.
        /// </summary>
        public enum State
        {
            None,
            Normal,
            NormalHidden,
            InHand,
            InHandOp,
            OnDrag,
            BattleField,
            BattleFieldHidden,
            FIELD_FRONT,
            FIELD_BACK,
            PlayerFacedown,
            OpponentFacedown,
        }

        /// <summary>
        /// The collider size: the normal card, or the bigger one of a card in the hand that is
        /// enlarged on mobile.
        /// </summary>
        public enum ColliderMode
        {
            Normal,
            MobileEnlargedHand,
        }

        /// <summary>
        /// Where a card goes and how it gets there. The default destination is NO_DROP_ZONE, the
        /// card's own lane on its owner's battlefield.
        /// </summary>
        public class SetDropZoneParams
        {
            public int dropZoneID = DropZone.NO_DROP_ZONE;
            public bool bAnimate = true;
            public bool bForceHide = false;
            public bool bSmoothDestinationGrid = true;
            public bool bSmoothLastDropZoneGrid = true;
            public bool bUpdateDestinationGrid = true;
            public bool bUpdateLastDropZoneGrid = true;

            private Action _onFinish;

            /// <summary>
            /// Callbacks run in the order they were added.
            /// </summary>
            public void AddOnFinish(Action onFinish_)
            {
                if (onFinish_ == null)
                {
                    return;
                }
                _onFinish += onFinish_;
            }

            /// <summary>
            /// Runs the callbacks once; they are cleared first, so a callback that adds another
            /// one leaves it for the next call.
            /// </summary>
            public void ExecuteOnFinish()
            {
                Action onFinish_ = _onFinish;
                _onFinish = null;
                if (onFinish_ != null)
                {
                    onFinish_();
                }
            }
        }

        /// <summary>
        /// A typed value (or list of values) an ability keeps on a card, with the card that put
        /// it there.
        /// </summary>
        public class ExtraParamsObject : ICloneable
        {
            public enum Type
            {
                None,
                HeartOfTheForestHeroCampaign_UsedSpellsIds,
            }

            public Type type = Type.None;
            public int byCardUniqueID = Constants.GAMECARD.NO_CARD;
            public int value;
            public List<int> values = new List<int>();

            public object Clone()
            {
                return GetClone();
            }

            public ExtraParamsObject GetClone()
            {
                return new ExtraParamsObject
                {
                    type = type,
                    byCardUniqueID = byCardUniqueID,
                    value = value,
                    values = new List<int>(values),
                };
            }
        }

        /// <summary>
        /// How a card drawn by GameActions.Draw appears.
        /// </summary>
        public class DrawParams
        {
            public Card.AppearOptions appearOptions;
        }
        #endregion

        #region FieldsAndProps
        private const float MOVE_DURATION = 0.3f;

        private int _uniqueID = Constants.GAMECARD.NO_CARD;
        private State _currentState = State.None;
        private Transform _lastAssignedTransformParent;
        private GameCardBattleFieldMode _battleFieldMode;
        private GameCardFlipped _flipped;
        private Vector3 _normalColliderSize;
        private bool _bPeeked;
        private bool _bPeekedByOwner;
        private bool _bGlowBase;
        private bool _bGlowHover;

        private Dictionary<int, int> _powerPointsInTurnsHistory = new Dictionary<int, int>();
        private List<string> _historyForDebugging = new List<string>();
        private List<AppliedAbility> _activeAbilitiesAppliedOnMe = new List<AppliedAbility>();
        private List<AppliedAbility> _passiveAbilitiesCurrentlyInfluencingMe = new List<AppliedAbility>();
        private List<AbilityPassive.PassiveInfluenceManipulationType> _passiveInfluenceManipulationTypes = new List<AbilityPassive.PassiveInfluenceManipulationType>();
        private List<ExtraParamsObject> _extraParamsObjects = new List<ExtraParamsObject>();
        private List<ExtraParamsObject> _permanentExtraParamsObjects = new List<ExtraParamsObject>();
        private Dictionary<ExtraParamsType, int> _extraParams = new Dictionary<ExtraParamsType, int>();
        private Dictionary<TurnExtraParamsType, int> _turnExtraParams = new Dictionary<TurnExtraParamsType, int>();
        private Dictionary<TurnExtraParamsListType, List<int>> _turnExtraParamsList = new Dictionary<TurnExtraParamsListType, List<int>>();
        private Dictionary<PermanentExtraParamsType, int> _permanentExtraParams = new Dictionary<PermanentExtraParamsType, int>();
        private List<int> _currentTurnClickedCardsUniqueIDs = new List<int>();
        private OneShotCachedAction _onHandGridUpdateFinish = new OneShotCachedAction();

        // ---- IGameCard: per-match state, the same as GameCardSM ----
        public int UniqueID { get => _uniqueID; set => _uniqueID = value; }
        public int PlayedInTurn { get; set; }
        public bool IsPartOfGame { get; set; }
        public int DiedInRound { get; set; } = Constants.GAMECARD.DIDNT_DIE;
        public int MatchHistoryLinkID { get; set; }
        public bool IsAvailableOptionCard { get; set; }
        public int BattleFormationOptionNumber { get; set; }
        public bool IsSummoned { get; set; }
        public bool BAboutToChangeDropZone { get; set; }
        public bool BDrawnFromDeck { get; set; }
        public IDropZone CurrentDropZone { get; set; }
        public IDropZone PreviousDropZone { get; set; }
        public bool BPlayAbilityAutomatically { get; set; }
        public float ExtraTimeToWaitBeforeNextAutomaticClick { get; set; }
        public int CreatedByCardUniqueID { get; set; } = Constants.GAMECARD.NO_CARD;
        public int LastPowerPointsValue { get; set; }
        public bool BInsideCarousel { get; set; }
        public Action ExtraNextSetDropZoneOnFinish { get; set; }
        public bool BPreventInteraction { get; set; }
        public bool BExcludeFromBeenAutoClicked { get; set; }
        public bool IsImmuned { get; set; }
        public bool IsSuperImmuned { get; set; }

        public Dictionary<int, int> ActivePowerPointsInTurnsHistory { get => _powerPointsInTurnsHistory; set => _powerPointsInTurnsHistory = value; }
        public List<string> HistoryForDebugging => _historyForDebugging;
        public List<AppliedAbility> ActiveAbilitiesAppliedOnMe { get => _activeAbilitiesAppliedOnMe; set => _activeAbilitiesAppliedOnMe = value; }
        public List<AppliedAbility> PassiveAbilitiesCurrentlyInfluencingMe { get => _passiveAbilitiesCurrentlyInfluencingMe; set => _passiveAbilitiesCurrentlyInfluencingMe = value; }
        public List<AbilityPassive.PassiveInfluenceManipulationType> PassiveInfluenceManipulationTypes { get => _passiveInfluenceManipulationTypes; set => _passiveInfluenceManipulationTypes = value; }
        public OneShotCachedAction OnHandGridUpdateFinish => _onHandGridUpdateFinish;
        public List<ExtraParamsObject> ExtraParamsObjects { get => _extraParamsObjects; set => _extraParamsObjects = value; }
        public List<ExtraParamsObject> PermanentExtraParamsObjects { get => _permanentExtraParamsObjects; set => _permanentExtraParamsObjects = value; }
        public Dictionary<ExtraParamsType, int> ExtraParams { get => _extraParams; set => _extraParams = value; }
        public Dictionary<TurnExtraParamsType, int> TurnExtraParams { get => _turnExtraParams; set => _turnExtraParams = value; }
        public Dictionary<TurnExtraParamsListType, List<int>> TurnExtraParamsList { get => _turnExtraParamsList; set => _turnExtraParamsList = value; }
        public Dictionary<PermanentExtraParamsType, int> PermanentExtraParams { get => _permanentExtraParams; set => _permanentExtraParams = value; }
        public List<int> CurrentTurnClickedCardsUniqueIDs { get => _currentTurnClickedCardsUniqueIDs; set => _currentTurnClickedCardsUniqueIDs = value; }

        // ---- View state ----
        public State CurrentState => _currentState;

        /// <summary>
        /// While set, SetState leaves the look of the card as it is (a card some effect is
        /// presenting).
        /// </summary>
        public bool BIgnoreStateChanges { get; set; }

        public bool BDeckToHandInProgress { get; set; }
        public bool BMiddleToHandInProgress { get; set; }
        public bool BReturningToHandInProgress { get; set; }
        public bool BPlacingOnBattleFieldAnimationInProgress { get; set; }
        public bool BAnimationInProgress { get; set; }

        /// <summary>
        /// True while any of the card's position, scale or rotation tweens is still playing.
        /// </summary>
        public bool BTweensInProgress
        {
            get
            {
                return (MyTweenPosition != null && MyTweenPosition.enabled) ||
                    (MyTweenScale != null && MyTweenScale.enabled) ||
                    (MyTweenRotation != null && MyTweenRotation.enabled);
            }
        }

        public bool BShowEnteringVisualEffect { get; set; } = true;
        public bool BDontPlayTalkingSoundOnNextPlacingOnBattleField { get; set; }
        public bool BDontPlayAnySpecialEffectOnNextPlaceOnBattleField { get; set; }
        public bool BActivateCardDissapearEffect { get; set; } = true;
        public bool BActivateDust { get; set; } = true;
        public float AdditionTimeBeforeAnimateCardOnBattlefield { get; set; }
        public bool BChangedParamsWhileOnBattleField { get; set; }
        public int ModifiedByBattleFormaitonOption { get; set; } = -1;
        public Card.Params ParamsForGrantedAbilityPresentorCardForEnlargedCard { get; set; }

        /// <summary>
        /// The strength of the glow that marks a changed card (0 is none).
        /// </summary>
        public float ChangeGlow { get; set; }

        public bool BShowToBothPlayersInMatchHistory { get; set; }

        /// <summary>
        /// Set once the card's match history piece must not change any more.
        /// </summary>
        public bool BMatchHistoryIsLocked { get; set; }

        public bool InHand => GameCardFunctions.InHand(this);
        public bool InBattleField => GameCardFunctions.InBattleField(this);
        public bool InGraveyard => GameCardFunctions.GetInGraveyard(this);
        #endregion

        #region Unity
        protected override void Awake()
        {
            base.Awake();
            _battleFieldMode = GetComponentInChildren<GameCardBattleFieldMode>(true);
            _flipped = GetComponentInChildren<GameCardFlipped>(true);
            if (MyBoxColldier != null)
            {
                _normalColliderSize = MyBoxColldier.size;
            }
        }
        #endregion

        #region Creation and look-up
        /// <summary>
        /// Creates a card of the match: a scene card, or (bNoMB_, and always inside the AI
        /// simulation) a card that lives only in the logic, like the deck cards until they are
        /// drawn. The card is registered under a new unique id of its type, initiated from the
        /// card data of id_ and sent where params_ says (the owner's own lane by default).
        /// onPreInitialization_ runs on the new card before it is initiated; onPostSetDropZone_
        /// runs when it has reached its drop zone. The card returned is the one the match holds
        /// at the end (a logic-only card may have been replaced by its scene card on the way).
        /// </summary>
        public static IGameCard Create(int id_, UserObject.Owner player_, SetDropZoneParams params_ = null,
            Action<IGameCard> onPreInitialization_ = null, Action<IGameCard> onPostSetDropZone_ = null,
            bool bNoMB_ = false, GameManager.CardType cardType_ = GameManager.CardType.Logic)
        {
            IGameManager gameManager_ = GameManager.Me;
            if (RWUtils.IsNull(gameManager_, "1"))
            {
                return null;
            }

            IGameCard card_ = null;

            // Option cards come back from the pool before new ones are made.
            if (cardType_ == GameManager.CardType.Option)
            {
                card_ = gameManager_.GetCardFromPool();
            }

            if (card_ == null)
            {
                if (bNoMB_ || OpponentAI.InSimulatingModeOrOtherThread)
                {
                    card_ = gameManager_.GetNoMBGameCardForRealGameInstance(cardType_);
                }
                else
                {
                    card_ = gameManager_.GetGameCardInstance(cardType_);
                }
            }

            if (RWUtils.IsNull(card_, "2 id " + id_))
            {
                return null;
            }

            int uniqueID_ = card_.GetUniqueID();

            if (onPreInitialization_ != null)
            {
                onPreInitialization_(card_);
            }

            card_.Initiate(id_, player_, true, null);

            if (card_.IsMB())
            {
                ((GameCard)card_).SetCardActive(true);
            }

            if (RWDebug.IsDebug)
            {
                card_.HistoryForDebugging.Add("Created with id " + id_ + " for " + player_);
            }

            if (params_ == null)
            {
                params_ = new SetDropZoneParams();
            }
            if (onPostSetDropZone_ != null)
            {
                params_.AddOnFinish(() => onPostSetDropZone_(GetByUniqueID(uniqueID_, false) ?? card_));
            }

            card_.SetDropZoneAfterInitialization(params_);

            return GetByUniqueID(uniqueID_, false) ?? card_;
        }

        /// <summary>
        /// Creates a card the player can pick among (for example one of the battle formation
        /// options). It goes to no drop zone: it waits in the middle grid until it is chosen or
        /// RemoveOptionCards takes it back.
        /// </summary>
        public static IGameCard CreateOptionCard(UserObject.Owner player_, int id_, Card.Affiliation affiliation_ = Card.Affiliation.None)
        {
            SetDropZoneParams params_ = new SetDropZoneParams
            {
                dropZoneID = DropZone.BIsMidSpell.ID,
                bAnimate = false,
            };

            IGameCard card_ = Create(id_, player_, params_, null, null, false, GameManager.CardType.Option);
            if (card_ == null)
            {
                return null;
            }

            if (affiliation_ != Card.Affiliation.None)
            {
                card_.SetAffiliation(affiliation_);
            }
            card_.IsAvailableOptionCard = true;

            IGameManager gameManager_ = GameManager.Me;
            if (!gameManager_.OptionCards.Contains(card_))
            {
                gameManager_.OptionCards.Add(card_);
            }
            card_.SendToMiddle(true);

            return card_;
        }

        /// <summary>
        /// An option card with the current params of templateCard_ (its power and ability as they
        /// stand, not as the card data gives them).
        /// </summary>
        public static IGameCard CreateOptionCard(UserObject.Owner player_, IGameCard templateCard_, Card.Affiliation affiliation_ = Card.Affiliation.None)
        {
            if (RWUtils.IsNull(templateCard_, "1"))
            {
                return null;
            }

            IGameCard card_ = CreateOptionCard(player_, templateCard_.ID, affiliation_);
            if (card_ == null)
            {
                return null;
            }

            Card.Params params_ = templateCard_.GetCurrentParams();
            if (affiliation_ != Card.Affiliation.None)
            {
                params_.affiliation = affiliation_;
            }
            card_.InitiateParams(params_, false, false, false);

            return card_;
        }

        /// <summary>
        /// The developer tools' way to add a card to a side (drawn by id from the debug console).
        /// </summary>
        public static IGameCard CreateCardForDebugging(int id_, UserObject.Owner player_, int dropZoneID_, bool bSmooth_, bool bForceHide_, bool bAnimate_)
        {
            return NetworkActionsImplementations.CreateCardFor_Debugging(id_, player_, dropZoneID_, bSmooth_, bForceHide_, bAnimate_);
        }

        /// <summary>
        /// The card of the running match (the simulated one during the AI simulation) with this
        /// unique id; null and a log when there is none.
        /// </summary>
        public static IGameCard GetByUniqueID(int uniqueID_, bool bLogIfError_ = true)
        {
            IGameManager gameManager_ = GameManager.Me;
            if (gameManager_ == null)
            {
                return null;
            }

            IGameCard card_;
            if (!gameManager_.AllCardsInGame.TryGetValue(uniqueID_, out card_))
            {
                if (bLogIfError_)
                {
                    RWDebug.LogError("GameCard.GetByUniqueID: " + uniqueID_ + " is not in AllCardsInGame!");
                }
                return null;
            }
            return card_;
        }

        /// <summary>
        /// The scene card with this unique id in the real game, made now if the card so far lived
        /// only in the logic.
        /// </summary>
        public static GameCard GetByUniqueIDMB(int uniqueID_, bool bLogIfError_ = true)
        {
            GameManager gameManager_ = GameManager.GetRealGameInstance();
            if (RWUtils.IsNull(gameManager_, "1"))
            {
                return null;
            }

            IGameCard card_;
            if (!gameManager_.AllCardsInGame.TryGetValue(uniqueID_, out card_))
            {
                if (bLogIfError_)
                {
                    RWDebug.LogError("GameCard.GetByUniqueIDMB: " + uniqueID_ + " is not in AllCardsInGame!");
                }
                return null;
            }
            return card_.GetOrCreateMB();
        }

        /// <summary>
        /// Orders by unique id, so both players of a network match see lists in the same order.
        /// </summary>
        public static int CompareGameCardByUniqueId(IGameCard a_, IGameCard b_)
        {
            if (a_ == null && b_ == null) { return 0; }
            if (a_ == null) { return -1; }
            if (b_ == null) { return 1; }
            return a_.GetUniqueID().CompareTo(b_.GetUniqueID());
        }

        public static List<IGameCard> GetClickableCardsByCard(IGameCard byCard_, List<IGameCard> cards_)
        {
            List<IGameCard> result_ = new List<IGameCard>();
            if (cards_ == null)
            {
                return result_;
            }
            foreach (IGameCard iCard_ in cards_)
            {
                if (iCard_ != null && iCard_.GetCanBeClickedBy(byCard_))
                {
                    result_.Add(iCard_);
                }
            }
            return result_;
        }

        /// <summary>
        /// A new match starts with no card of the last one still held by a drag.
        /// </summary>
        public static void ResetStaticVariables()
        {
            CardDragDropBase.ResetStaticVariables();
        }
        #endregion

        #region IGameCard
        public override void Initiate(int id_, UserObject.Owner player_ = UserObject.Owner.Player1, bool bResetMatchHistory_ = true, Action<IGameCard> onPreSetDropZone_ = null)
        {
            Player = player_;
            InitiateParams(Card.Params.GetCopyByID(id_, false), true, false, bResetMatchHistory_);
            LastPowerPointsValue = PowerPoints;
            ActivePowerPointsInTurnsHistory.Clear();

            GameCardFunctions.OnInitiated(this);

            if (onPreSetDropZone_ != null)
            {
                onPreSetDropZone_(this);
            }

            RefreshFlippedCardMeshes();
        }

        public void InitiateAfterCreation(int id_, UserObject.Owner player_)
        {
            Initiate(id_, player_, true, null);
            GameCardFunctions.OnInitiatedAfterCreation(this);
        }

        public override void InitiateParams(Card.Params params_, bool bSetAsDefault = true, bool bReset_ = false, bool bResetMatchHistory_ = false)
        {
            if (RWUtils.IsNull(params_, "1"))
            {
                return;
            }

            if (bReset_)
            {
                GameCardFunctions.ResetCard(this, true, true, bResetMatchHistory_, true);
            }

            // The defaults are a copy, so later changes of the params never reach them. They are
            // set first, because the card's look is built from them.
            if (bSetAsDefault)
            {
                DefaultParams = new Card.Params(params_);
            }
            base.InitiateParams(params_, false, false, bResetMatchHistory_);

            RefreshPowerPointsDisplay();
        }

        public void DisableSelectableEffect()
        {
            SetActiveGlowBase(false);
        }

        public void EnableSelectableEffect()
        {
            SetActiveGlowBase(true);
        }

        public override void RefreshPowerPointsDisplay()
        {
            base.RefreshPowerPointsDisplay();
            // The lane look shows the power once SetState has given it the card (on a lane).
            if (_battleFieldMode != null && CurrentState == State.BattleField)
            {
                _battleFieldMode.SetPowerPoints(PowerPoints);
            }
        }

        /// <summary>
        /// Green above the card's base power, red below it, white when equal.
        /// </summary>
        public Color GetColorForPowerPoints()
        {
            int basePower_ = this.GetBasePowerPoints();
            if (PowerPoints > basePower_)
            {
                return Color.green;
            }
            if (PowerPoints < basePower_)
            {
                return Color.red;
            }
            return Color.white;
        }
        #endregion

        #region State
        /// <summary>
        /// Shows the card as state_ says. Nothing changes while BIgnoreStateChanges is set.
        /// </summary>
        public void SetState(State state_)
        {
            if (BIgnoreStateChanges)
            {
                return;
            }

            _currentState = state_;

            bool bFront_ = false;
            bool bBack_ = false;
            bool bBattleField_ = false;

            switch (state_)
            {
                case State.None:
                    return;
                case State.Normal:
                case State.InHand:
                case State.OnDrag:
                case State.FIELD_FRONT:
                    bFront_ = true;
                    break;
                case State.InHandOp:
                case State.FIELD_BACK:
                case State.PlayerFacedown:
                case State.OpponentFacedown:
                    bBack_ = true;
                    break;
                case State.BattleField:
                    bBattleField_ = true;
                    break;
                case State.NormalHidden:
                case State.BattleFieldHidden:
                    break;
            }

            ShowNormalCard(bFront_);
            ShowBackMesh(bBack_);
            if (_flipped != null)
            {
                _flipped.Show(bBack_);
            }
            if (_battleFieldMode != null)
            {
                _battleFieldMode.Show(bBattleField_);
                if (bBattleField_)
                {
                    _battleFieldMode.Initiate(this);
                }
            }
        }

        /// <summary>
        /// The state a card in a hand has: its face for its owner, its back for the other side.
        /// </summary>
        public void FitStateToHand()
        {
            SetState(this.IsMine() ? State.InHand : State.InHandOp);
        }

        /// <summary>
        /// Sets the look that fits the drop zone the card is in.
        /// </summary>
        public void FitCardToLocation()
        {
            IDropZone dropZone_ = CurrentDropZone;
            if (dropZone_ == null)
            {
                SetCardActive(true);
                SetState(State.Normal);
                return;
            }

            // Cards put away (deck, spells section, destroyed cards) are switched off; every other
            // place shows them.
            bool bPutAway_ = dropZone_.IsDeck() || dropZone_.IsActiveSpellsSection() || dropZone_.IsDestroyedCardsZone();
            SetCardActive(!bPutAway_);

            if (dropZone_.IsHand())
            {
                FitStateToHand();
            }
            else if (dropZone_.IsBattleFieldSection())
            {
                SetState(State.BattleField);
            }
            else if (dropZone_.IsDeck() || dropZone_.IsActiveSpellsSection() || dropZone_.IsDestroyedCardsZone() ||
                dropZone_.IsActiveHero())
            {
                // The hero zone shows the hero's portrait, not the card.
                SetState(State.NormalHidden);
            }
            else
            {
                SetState(State.Normal);
            }
            FitScaleInsideDropZone(false);
        }

        public void SetProperAppearanceForHand()
        {
            FitStateToHand();
            SetGrayedOut(this.IsMine() && GameManager.Me.IsMyTurn() && !this.GetCanBePlayed());
        }

        /// <summary>
        /// Scales the card to the size its drop zone shows cards at: 1 in a hand or lane, smaller
        /// in a graveyard page.
        /// </summary>
        public void FitScaleInsideDropZone(bool bSmooth_ = true)
        {
            float size_ = 1f;
            if (CurrentDropZone != null && CurrentDropZone.IsGraveyard())
            {
                size_ = Constants.GetCardGraveyardScale();
            }

            if (bSmooth_)
            {
                Scale(size_, MOVE_DURATION);
            }
            else
            {
                ScaleImmediately(size_);
            }
        }

        public void SetFlippedCardAccordingToOwnership()
        {
            RefreshFlippedCardMeshes();
            if (CurrentState == State.InHand || CurrentState == State.InHandOp)
            {
                FitStateToHand();
            }
        }

        public void RefreshFlippedCardMeshes()
        {
            if (_flipped != null && Player != UserObject.Owner.None)
            {
                _flipped.InitiateMeshes(Player);
            }
            RefreshBackCardMesh();
        }

        public void SetColliderMode(ColliderMode mode_)
        {
            if (MyBoxColldier == null)
            {
                return;
            }
            MyBoxColldier.size = mode_ == ColliderMode.MobileEnlargedHand
                ? new Vector3(_normalColliderSize.x, _normalColliderSize.y * 2f, _normalColliderSize.z)
                : _normalColliderSize;
        }

        public void SetLayerAsEnlargedCard()
        {
            SetLayer(Constants.CAMERA_LAYERS.EnlargedCard);
        }

        public void SetSiblingIndex(int index_, string logIfError_ = "")
        {
            if (RWUtils.IsNull(transform.parent, logIfError_))
            {
                return;
            }
            transform.SetSiblingIndex(index_);
        }

        public Transform GetTransform()
        {
            return transform;
        }

        public void SetParent(Transform parent_)
        {
            _lastAssignedTransformParent = parent_;
            transform.SetParent(parent_);
        }

        public Transform GetLastAssignedTransformParent()
        {
            return _lastAssignedTransformParent;
        }
        #endregion

        #region Drop zones
        /// <summary>
        /// The scene side of GameCardFunctions.SetDropZone: the card leaves its zone, is recorded
        /// in the new one, is laid out under the new zone's grid and takes the look of the zone.
        /// The finish callbacks run when the move is over.
        /// </summary>
        public void SetDropZoneView(SetDropZoneParams params_)
        {
            if (RWUtils.IsNull(params_, "1"))
            {
                return;
            }
            if (TutorialManager.InTutorialMode)
            {
                TutorialManager.SetDropZoneHandler(params_);
            }

            IDropZone dropZone_ = DropZone.GetByID(params_.dropZoneID);
            if (RWUtils.IsNull(dropZone_, "2 id " + params_.dropZoneID))
            {
                return;
            }

            bool bFromDeck_ = CurrentDropZone != null && CurrentDropZone.IsDeck();
            bool bToHand_ = dropZone_.IsHand();

            if (CurrentDropZone != null)
            {
                CurrentDropZone.RemoveCard(this, params_.bUpdateLastDropZoneGrid);
            }

            this.SetPreviousDropZone(CurrentDropZone);
            this.SetCurrentDropZone(dropZone_);
            this.RemoveFromMiddleGridsLists();

            DropZone dropZoneMB_ = dropZone_ as DropZone;
            if (dropZoneMB_ != null)
            {
                Transform parent_ = dropZoneMB_.GridTransform != null ? dropZoneMB_.GridTransform : dropZoneMB_.transform;
                SetParent(parent_);
            }

            dropZone_.AddCard(this, params_.bSmoothDestinationGrid, true, params_.bUpdateDestinationGrid);

            FitCardToLocation();
            if (params_.bForceHide)
            {
                SetState(State.NormalHidden);
            }
            if (bToHand_)
            {
                SetProperAppearanceForHand();
            }

            BAboutToChangeDropZone = false;

            bool bDrawn_ = BDrawnFromDeck;
            BDrawnFromDeck = false;

            float duration_ = params_.bAnimate && GameManager.Me.BGameHasBegan ? MOVE_DURATION : 0f;

            if (bToHand_ && bFromDeck_)
            {
                BDeckToHandInProgress = true;
            }
            BAnimationInProgress = duration_ > 0f;

            Action finish_ = () =>
            {
                BDeckToHandInProgress = false;
                BAnimationInProgress = false;
                params_.ExecuteOnFinish();
                if (bDrawn_)
                {
                    GameManager.MB.StartCoroutine(this.GlobalOnDrawingCardFromDeck());
                }
            };

            if (duration_ > 0f)
            {
                GameManager.GMSetTimer(finish_, duration_);
            }
            else
            {
                finish_();
            }
        }

        /// <summary>
        /// Called by a drop zone the card leaves: the marks that belong to the old place go.
        /// </summary>
        public void OnRemovedFromDropZone(DropZone dropZone_)
        {
            if (dropZone_ is BattleFieldSection)
            {
                ShowSummonedIndicator(false);
                HideImmunedIndicator();
                HideSuperImmunedIndicator();
            }
            if (dropZone_ is UserHand)
            {
                SetGrayedOut(false);
                SetColliderMode(ColliderMode.Normal);
            }
            ShowGlow(false);
        }

        /// <summary>
        /// Lays the card out again under the grid of the zone it is in (after its look, size or parent changed,
        /// as for a hand card back from the redraw carousel).
        /// </summary>
        public void RefreshCurrentDropZone()
        {
            DropZone dropZone_ = CurrentDropZone as DropZone;
            if (dropZone_ == null)
            {
                return;
            }
            SetParent(dropZone_.GridTransform != null ? dropZone_.GridTransform : dropZone_.transform);
            FitCardToLocation();
            dropZone_.UpdateGrid(true, true);
        }

        /// <summary>
        /// The view of a spell that was just played: an active spell stays on the table a moment
        /// before it is destroyed; any other spell goes hidden to its owner's spells section.
        /// </summary>
        public void DealWithSpellCardView()
        {
            SetState(State.Normal);
            GameManager.GMSetTimer(() => this.DealWithSpellCardImplement(), Constants.GAMECARD.DURATIN_BEFORE_GO);
        }

        public void SendToGraveyardView(DeathReason deathReason_, bool bShowBeforeGo_ = false, bool bShowToBothPlayers_ = false)
        {
            BShowToBothPlayersInMatchHistory = bShowToBothPlayers_;
            if (bShowBeforeGo_)
            {
                SetState(State.Normal);
                GameManager.GMSetTimer(() => this.SendToGraveyardImplement(deathReason_, false), Constants.GAMECARD.DURATIN_BEFORE_GO);
            }
            else
            {
                this.SendToGraveyardImplement(deathReason_, false);
            }
        }

        /// <summary>
        /// The burn of a card headed for the graveyard or the destroyed cards zone: the effect
        /// plays, then the card goes to its owner's graveyard.
        /// </summary>
        public void BurnView()
        {
            ActivateBurnCardEffect();
            SetColliderEnabled(false);
            GameManager.GMSetTimer(() =>
            {
                SetColliderEnabled(true);
                SetDropZoneParams params_ = new SetDropZoneParams
                {
                    dropZoneID = OwnerTools.GetGraveyard(Player).ID,
                    bAnimate = false,
                };
                this.SetDropZone(params_);
            }, MOVE_DURATION);
        }

        /// <summary>
        /// The move from the middle grid to the hand or out of it; onFinish_ runs when the cards
        /// are laid out.
        /// </summary>
        public static void SendToMiddleView(List<IGameCard> cards_, bool bToMiddle_, UserObject.Owner player_, Action onFinish_, bool bForceAnimateGrid_)
        {
            Transform parent_ = null;
            UIGrid grid_ = null;

            if (player_ == UserObject.Owner.None)
            {
                GameMiddleGrid middleGrid_ = GameManager.GetRealGameMiddleGrid();
                if (middleGrid_ != null)
                {
                    parent_ = middleGrid_.MyTransform;
                    grid_ = middleGrid_.Grid;
                }
            }
            else
            {
                UserMiddleGrid middleGrid_ = OwnerTools.GetMiddleGridMB(player_);
                if (middleGrid_ != null)
                {
                    parent_ = middleGrid_.GetTransform();
                    grid_ = middleGrid_.Grid;
                }
            }

            foreach (IGameCard iCard_ in cards_)
            {
                GameCard card_ = iCard_.GetOrCreateMB();
                if (card_ == null)
                {
                    continue;
                }

                if (bToMiddle_)
                {
                    card_.SetCardActive(true);
                    card_.SetState(State.Normal);
                    if (parent_ != null)
                    {
                        card_.SetParent(parent_);
                    }
                }
                else if (card_.CurrentDropZone is DropZone)
                {
                    card_.BMiddleToHandInProgress = card_.CurrentDropZone.IsHand();
                    card_.SetParent(((DropZone)card_.CurrentDropZone).GridTransform);
                    card_.FitCardToLocation();
                }
            }

            if (grid_ != null)
            {
                grid_.animateSmoothly = bForceAnimateGrid_ || GameManager.Me.BGameHasBegan;
                grid_.Reposition();
            }

            GameManager.GMSetTimer(() =>
            {
                foreach (IGameCard iCard_ in cards_)
                {
                    RWUtils.Do(iCard_ as GameCard, "1", x => x.BMiddleToHandInProgress = false);
                }
                if (onFinish_ != null)
                {
                    onFinish_();
                }
            }, MOVE_DURATION);
        }

        /// <summary>
        /// A card of the middle grid going into its owner's deck: it is hidden and laid under the
        /// deck before the logic moves it there.
        /// </summary>
        public void PlayFromMiddleGridToMyDeckAnimation()
        {
            DropZone deck_ = OwnerTools.GetDeck(Player) as DropZone;
            if (deck_ != null)
            {
                SetParent(deck_.GridTransform != null ? deck_.GridTransform : deck_.transform);
            }
            SetState(State.NormalHidden);
        }

        public void PlayFromMyMiddleGridToMyDeckAnimation()
        {
            PlayFromMiddleGridToMyDeckAnimation();
        }

        /// <summary>
        /// A card of the middle grid going into its owner's hand: it is laid under the hand with
        /// the look of a hand card before the logic moves it there.
        /// </summary>
        public void PlayFromMiddleGridToUserHandAnimation()
        {
            UserHand hand_ = OwnerTools.GetHandMB(Player);
            if (hand_ != null)
            {
                BMiddleToHandInProgress = true;
                SetParent(hand_.GridTransform);
                GameManager.GMSetTimer(() => BMiddleToHandInProgress = false, MOVE_DURATION);
            }
            FitStateToHand();
        }

        /// <summary>
        /// A card shown to both players before it goes somewhere waits above the board in the
        /// floating area; false puts it back under its drop zone.
        /// </summary>
        public void SendToFloatingArea(bool bSend_)
        {
            if (bSend_)
            {
                if (CardFloatingArea.MyTransform != null)
                {
                    SetParent(CardFloatingArea.MyTransform);
                    transform.localPosition = Vector3.zero;
                }
                SetCardActive(true);
                SetState(State.Normal);
            }
            else
            {
                RefreshCurrentDropZone();
            }
        }

        /// <summary>
        /// A card in a graveyard is drawn on the graveyard's layer, one above the card under it.
        /// </summary>
        public void FitCardLayerAndDepthToGraveyard()
        {
            DropZone graveyard_ = CurrentDropZone as DropZone;
            if (graveyard_ != null)
            {
                SetLayer(LayerMask.LayerToName(graveyard_.gameObject.layer));
                int index_ = graveyard_.Cards.IndexOf(this);
                SetSortingOrderAndLayer("DONT_CHANGE", index_ < 0 ? 0 : index_);
            }
        }

        /// <summary>
        /// After a saved match image was applied the card takes the look of where it now is.
        /// </summary>
        public void RefreshAfterApplyingGameImage()
        {
            BAnimationInProgress = false;
            BDeckToHandInProgress = false;
            BMiddleToHandInProgress = false;
            BReturningToHandInProgress = false;
            BPlacingOnBattleFieldAnimationInProgress = false;

            DropZone dropZone_ = CurrentDropZone as DropZone;
            if (dropZone_ != null)
            {
                SetParent(dropZone_.GridTransform != null ? dropZone_.GridTransform : dropZone_.transform);
                SetCardActive(true);
                FitCardToLocation();
            }
            else if (!this.GetBInMiddleGrid())
            {
                SetCardActive(false);
            }
            RefreshPowerPointsDisplay();
            SetSummonedView(IsSummoned);
        }
        #endregion

        #region Interaction
        /// <summary>
        /// A card can be dragged by its owner, from the hand, on the owner's turn, when the rules
        /// let it be played and nothing else is waiting (a click to choose, a turn change).
        /// </summary>
        public bool GetCanBeDragged()
        {
            IGameManager gameManager_ = GameManager.Me;
            if (gameManager_ == null) { return false; }
            if (BPreventInteraction) { return false; }
            if (Player != RWNetworkManager.GetMyPlayer()) { return false; }
            if (!gameManager_.IsMyTurn()) { return false; }
            if (gameManager_.BTurnChangingInProgress || gameManager_.BRoundChangingInProgress) { return false; }
            if (gameManager_.BCurrentPlayerAlreadyMadeAMove) { return false; }
            if (gameManager_.GetBWaitForPlayerClick()) { return false; }
            if (!InHand && !this.IsHero()) { return false; }
            if (TutorialManager.InTutorialMode && !TutorialManager.GetCanBeDraggedHandler(this)) { return false; }
            return this.GetCanBePlayed();
        }

        /// <summary>
        /// Lets every scene card of the match respond to drags only when it can be dragged now.
        /// </summary>
        public static void RefreshInteractionPermissions()
        {
            GameManager gameManager_ = GameManager.GetRealGameInstance();
            if (gameManager_ == null || OpponentAI.InSimulatingModeOrOtherThread)
            {
                return;
            }
            foreach (IGameCard iCard_ in gameManager_.AllCardsInGame.Values)
            {
                GameCard card_ = iCard_ as GameCard;
                if (card_ == null || card_.MyCardDragDrop == null)
                {
                    continue;
                }
                card_.BRespondToDragEvents = card_.GetCanBeDragged();
            }
        }

        /// <summary>
        /// Refreshes the glows of every scene card of the match, and their power points display
        /// when asked.
        /// </summary>
        public static void RefreshVisualEffects(bool bRefreshCardsPowerPoints_)
        {
            GameManager gameManager_ = GameManager.GetRealGameInstance();
            if (gameManager_ == null || OpponentAI.InSimulatingModeOrOtherThread)
            {
                return;
            }
            foreach (IGameCard iCard_ in gameManager_.AllCardsInGame.Values)
            {
                GameCard card_ = iCard_ as GameCard;
                if (card_ == null)
                {
                    continue;
                }
                card_.RefreshMyVisualEffects();
                if (bRefreshCardsPowerPoints_)
                {
                    card_.RefreshPowerPointsDisplay();
                }
            }
        }

        /// <summary>
        /// A card glows while it can be played (in my hand on my turn) or clicked (a click ability
        /// waits for a target).
        /// </summary>
        public void RefreshMyVisualEffects(bool bForce_ = false)
        {
            bool bGlow_ = false;
            if (GameManager.Me != null && GameManager.Me.IsMyTurn())
            {
                bGlow_ = this.GetCanBeClicked() || (InHand && this.IsMine() && GetCanBeDragged());
            }

            if (bForce_ || BGlowShouldBeOn != bGlow_)
            {
                BGlowShouldBeOn = bGlow_;
                ShowGlow(bGlow_);
                if (bGlow_ && TutorialManager.InTutorialMode)
                {
                    TutorialManager.ShowTargetArrowIfNeeded(this);
                }
            }

            if (_battleFieldMode != null && CurrentState == State.BattleField)
            {
                _battleFieldMode.SetAvailableTargetIndicatorActive(this.GetCanBeClicked());
            }
        }

        public static void RefreshMiddleGridsGlows()
        {
            List<IGameCard> cards_ = new List<IGameCard>(GameManager.Me.MiddleGrid.Cards);
            foreach (UserObject.Owner iPlayer_ in RWUtils.GetPlayers())
            {
                cards_.AddRange(OwnerTools.GetMiddleGrid(iPlayer_).Cards);
            }
            foreach (IGameCard iCard_ in cards_)
            {
                RWUtils.Do(iCard_ as GameCard, "1", x => x.RefreshMyVisualEffects(true));
            }
        }

        public static void SetColliderEnabledForAllCardsOnBattleField(bool bEnabled_)
        {
            foreach (IGameCard iCard_ in GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.Me))
            {
                RWUtils.Do(iCard_ as GameCard, "1", x => x.SetColliderEnabledIfShouldBe(bEnabled_));
            }
        }

        /// <summary>
        /// Every card of the match takes its per-turn power values anew.
        /// </summary>
        public static void RefreshAllForNewTurnCalculation()
        {
            IGameManager gameManager_ = GameManager.Me;
            if (gameManager_ == null)
            {
                return;
            }
            foreach (IGameCard iCard_ in new List<IGameCard>(gameManager_.AllCardsInGame.Values))
            {
                iCard_.RefreshForNewTurnCalculation();
            }
        }

        /// <summary>
        /// The end of a click ability: the choices are over, so the cards respond again and the
        /// glows follow the new situation.
        /// </summary>
        public static void OnFinishClickSelection()
        {
            if (OpponentAI.InSimulatingModeOrOtherThread)
            {
                return;
            }
            ChoosingTargetArrow.Deactivate();
            RefreshInteractionPermissions();
            RefreshVisualEffects(false);
            BattleFieldSection.MarkAsNeedToGlowOrNotForAllSections();
        }

        /// <summary>
        /// The release of a dragged card: over a place where it can be played it is played (on
        /// both sides in a network match); otherwise it goes back to the hand.
        /// </summary>
        public void DragDropRelease(GameObject gameObject_, bool bGoBackToHand_)
        {
            bool bPlayed_ = false;

            if (!bGoBackToHand_ && this.GetCanBePlayed())
            {
                int sectionID_ = Constants.GAMECARD.DONT_OVERRIDE_DROPZONE;
                BattleFieldSection section_ = null;
                if (gameObject_ != null)
                {
                    // Released over a lane, or over a card that lies in a lane.
                    section_ = gameObject_.GetComponent<BattleFieldSection>();
                    GameCard cardUnder_ = gameObject_.GetComponent<GameCard>();
                    if (section_ == null && cardUnder_ != null)
                    {
                        section_ = cardUnder_.CurrentDropZone as BattleFieldSection;
                    }
                }

                if (this.IsUnit())
                {
                    // A unit is played on the lane it was dropped on, if that lane can take it.
                    if (section_ != null && section_.Player == Player && section_.GetCanBePlacedOn() &&
                        (this.CanBePlacedOnAnyAffiliation() || section_.MyAffiliation == MyAffiliation))
                    {
                        sectionID_ = section_.ID;
                        bPlayed_ = this.PlayCardOnBothSides(true, sectionID_);
                    }
                }
                else if (gameObject_ != null)
                {
                    // Spells and the hero are played when they are dropped anywhere on the board.
                    bPlayed_ = this.PlayCardOnBothSides(true, sectionID_);
                }
            }

            if (!bPlayed_)
            {
                ReturnToHandView();
            }
        }

        private void ReturnToHandView()
        {
            DropZone hand_ = CurrentDropZone as DropZone;
            if (hand_ == null)
            {
                return;
            }
            BReturningToHandInProgress = true;
            SetParent(hand_.GridTransform);
            FitCardToLocation();
            hand_.UpdateGrid(true, true);
            GameManager.GMSetTimer(() => BReturningToHandInProgress = false, MOVE_DURATION);
        }

        /// <summary>
        /// Starts a drag of this card from code: from the hero socket, or (bStartedOnOtherCard_)
        /// from another card of the enlarged hand on mobile, which then starts at once.
        /// </summary>
        public void SimulateDrag(bool bStartedOnOtherCard_)
        {
            GameCardDragDrop dragDrop_ = MyCardDragDrop as GameCardDragDrop;
            if (dragDrop_ == null)
            {
                return;
            }
            dragDrop_.BDragStartedOnOtherCard = bStartedOnOtherCard_;
            dragDrop_.ForceDragStart();
        }

        /// <summary>
        /// Drag deltas forwarded from elsewhere (the hero socket) to a card whose drag was started
        /// from code; the card's own drag events are handled by its drag component.
        /// </summary>
        public void OnDrag(Vector2 delta_)
        {
            GameCardDragDrop dragDrop_ = MyCardDragDrop as GameCardDragDrop;
            if (dragDrop_ != null && IsDragging && dragDrop_.IsSimulatingDrag && !dragDrop_.BSnapsToMouse)
            {
                transform.localPosition += new Vector3(delta_.x, delta_.y, 0f);
            }
        }

        public override void DragStart()
        {
            base.DragStart();
            if (TutorialManager.InTutorialMode)
            {
                TutorialManager.OnGameCardDragHandler(this);
            }
            SetState(State.OnDrag);
            PlayDraggingSound(true);
        }

        public override void DragEnd()
        {
            base.DragEnd();
            PlayDraggingSound(false);
        }

        /// <summary>
        /// A click on the card: it answers a click ability that waits for a target.
        /// </summary>
        public void ClickMe()
        {
            IGameManager gameManager_ = GameManager.Me;
            if (!gameManager_.IsMyTurn()) { return; }
            if (!this.GetCanBeClicked()) { return; }
            this.ActivateClickAbility();
        }

        /// <summary>
        /// A card of the redraw carousel is chosen as the one to redraw; any other answers ClickMe.
        /// </summary>
        private void OnClick()
        {
            if (BInsideCarousel)
            {
                RedrawCardsCarousel.FocusOn(this);
                return;
            }
            if (RWUtils.GetBCurrentTurnEndedByTime()) { return; }
            if (TutorialManager.InTutorialMode)
            {
                TutorialManager.OnGameCardClickHandler(this);
            }
            ClickMe();
        }

        public void Enlarge()
        {
            EnlargedCard.Show(this);
        }

        /// <summary>
        /// Hovering a card the player may look at (a card of the own hand, a card on the table, a
        /// hero) shows it enlarged; leaving it hides the enlarged card again.
        /// </summary>
        public override bool Hover(bool isOver)
        {
            if (!base.Hover(isOver))
            {
                return false;
            }

            bool bCanBeLookedAt_ = (InHand && this.IsMine()) || InBattleField || this.IsHero();
            if (isOver && bCanBeLookedAt_)
            {
                Enlarge();
            }
            else if (!isOver && EnlargedCard.CurrentCard == this)
            {
                EnlargedCard.Hide();
            }
            return true;
        }

        public void OnEnlargedHandClosedForMobile()
        {
            SetColliderMode(ColliderMode.Normal);
            IsMouseHoveringOnMe = false;
        }

        public void ShowChoosingTargetArrow()
        {
            ChoosingTargetArrow.Activate(transform, true);
        }

        public void HoverViaNetwork(bool bHover_, NetworkHandler.Sender sender_)
        {
            if (_battleFieldMode != null)
            {
                _battleFieldMode.HoverViaNetwork(bHover_);
            }
            if (sender_ == NetworkHandler.Sender.Opponent)
            {
                SetActiveGlowHover(bHover_);
            }
        }

        /// <summary>
        /// The owner hovers the card: the glow shows it (and, in a spectated match, the spectators
        /// see it).
        /// </summary>
        public void HoverFromOwner(bool bHover_)
        {
            SetActiveGlowHover(bHover_);
        }

        /// <summary>
        /// A short lift of the card in its hand, the way a player glances at a card; it drops
        /// back by itself.
        /// </summary>
        public void Peek(bool bPeek_, NetworkHandler.Sender sender_)
        {
            _bPeeked = bPeek_;
            if (sender_ == NetworkHandler.Sender.Opponent)
            {
                HoverViaNetwork(bPeek_, sender_);
            }
            RefreshPeekedOutViaNetworkStatus();

            if (bPeek_)
            {
                GameManager.GMSetTimer(() => Peek(false, sender_), 0.5f);
            }
        }

        public void PeekFromOwner(bool bPeek_)
        {
            _bPeekedByOwner = bPeek_;
            RefreshPeekedOutViaNetworkStatus();
        }

        public void RefreshPeekedOutViaNetworkStatus()
        {
            Vector3 position_ = transform.localPosition;
            position_.y = (_bPeeked || _bPeekedByOwner) && InHand ? 30f : 0f;
            transform.localPosition = position_;
        }

        public void SetActiveGlowBase(bool bActive_)
        {
            _bGlowBase = bActive_;
            SetActiveGlow(_bGlowBase || _bGlowHover);
        }

        public void SetActiveGlowHover(bool bActive_)
        {
            SetActiveGlowHoverImplement(bActive_);
        }

        /// <summary>
        /// The hover glow alone, without what a hover would show to the other side.
        /// </summary>
        public void SetActiveGlowHoverImplement(bool bActive_)
        {
            _bGlowHover = bActive_;
            SetActiveGlow(_bGlowBase || _bGlowHover);
        }
        #endregion

        #region Effects and indicators
        /// <summary>
        /// The visual effects that abilities put on the card, removed again by
        /// DestroyEffectsByAbilitiesOnMe.
        /// </summary>
        public List<GameObject> appliedEffects = new List<GameObject>();

        /// <summary>
        /// The object card effects are parented to (the animated part of the card).
        /// </summary>
        public GameObject AnimationGameObject => _animationGameObject != null ? _animationGameObject : gameObject;
        [SerializeField] private GameObject _animationGameObject;

        public void ShowSummonedIndicator(bool bShow_)
        {
            RWUtils.SetActiveSafe(_summonedIndicator, bShow_);
        }
        [SerializeField] private GameObject _summonedIndicator;
        [SerializeField] private GameObject _immunedIndicator;
        [SerializeField] private GameObject _superImmunedIndicator;
        [SerializeField] private GameObject _burnEffect;

        public void SetSummonedView(bool bSummoned_)
        {
            ShowSummonedIndicator(bSummoned_ && CurrentState == State.BattleField);
        }

        public void ShowImmunedIndicator() { RWUtils.SetActiveSafe(_immunedIndicator, true); }
        public void HideImmunedIndicator() { RWUtils.SetActiveSafe(_immunedIndicator, false); }
        public void ShowSuperImmunedIndicator() { RWUtils.SetActiveSafe(_superImmunedIndicator, true); }
        public void HideSuperImmunedIndicator() { RWUtils.SetActiveSafe(_superImmunedIndicator, false); }

        public void ActivateBurnCardEffect()
        {
            RWUtils.SetActiveSafe(_burnEffect, true);
            GameManager.GMSetTimer(() => RWUtils.SetActiveSafe(_burnEffect, false), Constants.GAMECARD.DURATIN_BEFORE_GO);
        }

        public void ActivateBurnCardEffectInGraveyard()
        {
            ActivateBurnCardEffect();
        }

        public void ActivateBattleFormationAppearEffect()
        {
            SetCardActive(true);
            SetState(State.Normal);
            ScaleImmediately(0f);
            Scale(1f, MOVE_DURATION);
        }

        /// <summary>
        /// Takes away the effects that abilities left on the card (glows and indicators).
        /// </summary>
        public void DestroyEffectsByAbilitiesOnMe()
        {
            foreach (GameObject iEffect_ in appliedEffects)
            {
                if (iEffect_ != null)
                {
                    Destroy(iEffect_);
                }
            }
            appliedEffects.Clear();

            HideImmunedIndicator();
            HideSuperImmunedIndicator();
            ShowSummonedIndicator(false);
            SetActiveGlowBase(false);
            SetActiveGlowHover(false);
            ChangeGlow = 0f;
        }

        /// <summary>
        /// Called at the end of the turn the card was played in: its match history piece is made,
        /// or takes the card's state as it stands.
        /// </summary>
        public void UpdateMatchHistory()
        {
            GameManager.Me.OnTurnEndAction -= UpdateMatchHistory;
            GameActions.UpdateMatchHistory(this);
        }
        #endregion
    }
}
