/*
 * Holds part of the Ability partial class: card ability coroutines, a registry of delegates
 * attached to cards, fallback ability coroutines that only log, card-filtering helpers and
 * wrappers that start the click-ability routine. A registered delegate is built from a Params
 * object through Initiate, stored in a global or per-round list reached through the game manager,
 * and fired through Activate, which uses up one of its activations. Round delegates are fired in
 * bulk by OnRoundBegin and OnRoundEnd, which then drop those whose counter has reached zero. Cards
 * are held by unique ID and looked up through GameCard.GetByUniqueID whenever they are read.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

#region AbilityDistribution

namespace Game
{
    /// <summary>
    /// This script is quite big, so Abilities are distributed on several scripts representing the abilities of cards in different Races
    /// </summary>

    public partial class Ability
    {
        public static partial class Delegates
        {
            #region GoldenEyesManticore

            /// <summary>
            /// Reveals three random cards from the opponent's hand and branches on how many of them
            /// are spells. With two or more, the owner gets a click ability limited to
            /// opponent-hand spells. With exactly one, the middle grid's cards are sent to the
            /// middle and that spell's ID is passed to CreateAndPlaySpell. With none, the
            /// opponent's hand is shown instead. delayBeforeActivation only lengthens the first
            /// wait, and it has no effect when BNorm is false.
            /// </summary>
            public static IEnumerator ActivateManticorEyesAbility(IGameCard this_, float delayBeforeActivation = 0f)
            {
                // When BNorm is false there is no visual effect and no wait, so the reveal logic
                // runs as soon as the coroutine starts.
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.6f + delayBeforeActivation);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Ability_EvilEye, null);
                    yield return CoroutinesYieldsCollection.GetForDuration(4.5f);
                }

                IUserHand opponent_hand = OwnerTools.GetHand(OwnerTools.GetOpponent(this_.Player));
                // spells_ is the part of the revealed cards that passes GetIsSpell, and its count
                // picks the branch. For example, revealing two spells and one unit takes the first
                // branch.
                List<IGameCard> randomCards_ = AbilityLogic.GetRandomCards(this_, opponent_hand.Cards, 3);
                List<IGameCard> spells_ = randomCards_.FindAll(GameCardFunctions.GetIsSpell);
                if (spells_.Count > 1)
                {
                    // Only the cards that were not revealed are flagged. Revealed cards, spells or
                    // not, keep whatever flag value they already had.
                    List<IGameCard> otherCardsInOppHand_ = opponent_hand.Cards.FindAll(dCard_ => !randomCards_.Contains(dCard_));
                    foreach (IGameCard dCard_ in otherCardsInOppHand_)
                    {
                        if (RWUtils.IsValid(dCard_))
                        {
                            dCard_.BExcludeFromBeenAutoClicked = true;
                        }
                    }

                    // The ability is reassigned to the result of GetCopy() before its permissions
                    // are overwritten, so the new ClickPermissions are set on the returned object,
                    // not on the instance the card held before.
                    this_.MyAbility = this_.MyAbility.GetCopy();
                    // Starts from fresh permissions, enables only opponent hand cards, and adds
                    // GetIsSpell as an extra per-card condition.
                    this_.MyAbility.MyClickPermissions = new Ability.ClickPermissions();
                    this_.MyAbility.MyClickPermissions.hand_cards_opponent = true;
                    this_.MyAbility.MyClickPermissions.extraCardCondition = GameCardFunctions.GetIsSpell;
                    // Runs when ShowCards calls it back; its dCards_ argument is not used. It
                    // starts the click routine with spells_ as extra cards, and it passes a
                    // success callback only when BNorm is true.
                    Action<List<IGameCard>> onShowingCardsEnded_ = (dCards_) =>
                    {
                        // On success, shows the select-a-card message only when GetIsMyTurn is
                        // true. It then moves the valid spells that pass IsMB onto the
                        // enlarged-card layer.
                        Action onHandAscendeFinished_ = BNorm ? (() =>
                        {
                            if (GameManagerFunctions.GetIsMyTurn(GManager))
                            {
                                GameSelectACardMessage.Show();
                            }

                            // Reassigning the captured spells_ here does not change the list
                            // already handed to Try_ClickAbilityRoutine, because that argument was
                            // evaluated when the call was made.
                            spells_ = RWUtils.GetFromMainDictionary(spells_);
                            foreach (IGameCard dCard_ in spells_)
                            {
                                if (RWUtils.IsValid(dCard_) && GameCardFunctions.IsMB(dCard_))
                                {
                                    ((GameCard)dCard_).SetLayerAsEnlargedCard();
                                }
                            }
                        }) : (Action)null;

                        // Started as a separate coroutine, so this callback returns without
                        // waiting for the click to finish.
                        MB.StartCoroutine(Try_ClickAbilityRoutine(this_, onSucceed_: onHandAscendeFinished_, extraCards_: spells_));
                    };

                    // The click ability only begins after the three revealed cards have been
                    // shown, through the callback above.
                    Delegates.ShowCards(this_, randomCards_, true, onShowingCardsEnded_, false);
                }
                else if (spells_.Count == 1)
                {
                    // ShowCards gets no callback here; the fixed two-second wait is what spaces
                    // the reveal from the steps that follow.
                    Delegates.ShowCards(this_, randomCards_, true, null, false);
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);

                    IGameCard drawnSpell_ = spells_[0];
                    if (RWUtils.IsValid(GManager.MiddleGrid))
                    {
                        // The middle grid's cards are copied into a new list, so SendToMiddle gets
                        // a list that is unaffected if the grid's own list changes while it runs.
                        List<IGameCard> middleCopy_ = new List<IGameCard>(GManager.MiddleGrid.Cards);
                        GameActions.SendToMiddle(middleCopy_, false);
                    }

                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                    // The spell is checked again after the waits. If it is no longer valid, the
                    // turn is ended instead of playing it.
                    if (RWUtils.IsValid(drawnSpell_))
                    {
                        MB.StartCoroutine(CreateAndPlaySpell(this_, drawnSpell_.ID));
                    }
                    else
                    {
                        GameActions.EndTurn();
                    }
                }
                else
                {
                    // With no spells among the revealed cards, the opponent's hand is shown with a
                    // count of 3 and no callback.
                    Delegates.ShowOpponentHand(this_, 3, null, false);
                }
            }

            #endregion

            #region GoldenArmorForest
            /// <summary>
            /// Starts ChangeAffiliation as its own coroutine and ends at once, so a caller yielding
            /// on this does not wait for the change.
            /// </summary>
            public static IEnumerator GoldenForestAbility(IGameCard this_, float delayBeforeActivation = 0f)
            {
                MB.StartCoroutine(ChangeAffiliation(this_, delayBeforeActivation));
                yield break;
            }
            #endregion

            #region HyperLizard
            /// <summary>
            /// Ends at once after starting the click routine, so callers do not wait for the click
            /// to finish.
            /// </summary>
            public static IEnumerator ActivateHyperLizardAbility(IGameCard this_)
            {
                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
                yield break;
            }
            #endregion

            /// <summary>
            /// Records the activation in history in a single step. The Succeeded variant below
            /// makes the same call.
            /// </summary>
            private static IEnumerator AddToHistoryForAbilityActivation_Initiated(IGameCard this_)
            {
                GameActions.AddToHistoryForAbilityActivation(this_);
                yield break;
            }

            private static IEnumerator AddToHistoryForAbilityActivation_Succeeded(IGameCard this_)
            {
                GameActions.AddToHistoryForAbilityActivation(this_);
                yield break;
            }

        }
    }
}

#endregion

#region RegisteredDelegateObject

namespace Game
{
    public partial class Ability
    {
        /// <summary>
        /// A delegate bound to two cards, the one that registered it and the one it sits on,
        /// together with an event Type and a count of remaining activations. Both cards are stored
        /// only as unique IDs.
        /// </summary>
        public class RegisteredDelegateObject
        {
            /// <summary>
            /// Carries the values Initiate copies into a RegisteredDelegateObject. The constructor
            /// converts the cards to unique IDs and resolves the delegate from its name.
            /// </summary>
            public class Params
            {
                public Params() { }

                public Params(bool bPermanent_, IGameCard registeredByCard_, IGameCard onCard_, DelegateName delegateName_, Type type_, int activationTimes_)
                {
                    this.bPermanent = bPermanent_;
                    this.registeredByCardUniqueID = GameCardFunctions.GetUniqueID(registeredByCard_);
                    this.registeredOnCardUniqueID = GameCardFunctions.GetUniqueID(onCard_);
                    this.delegateName = delegateName_;
                    this.type = type_;
                    this.activationTimes = activationTimes_;
                    // The delegate is looked up from delegateName, so the name and the callable
                    // stay paired from construction.
                    this.myDelegate = GetRegisterableDelegateByName(delegateName_);
                }

                public int registeredOnCardUniqueID, registeredByCardUniqueID;
                public bool bPermanent;
                public RegisteredDelegate myDelegate;
                public DelegateName delegateName;
                public Type type;
                public int activationTimes;
                public List<int> extraParams = new List<int>();

                public IGameCard GetOnCard()
                {
                    return GameCard.GetByUniqueID(registeredOnCardUniqueID);
                }

                public IGameCard GetRegisteredByCard()
                {
                    return GameCard.GetByUniqueID(registeredByCardUniqueID);
                }
            }

            public RegisteredDelegateObject() { }
            /// <summary>
            /// Copies the fields one by one. ExtraParams and MyParams are reference assignments, so
            /// the copy and the original share the same list and Params instance.
            /// ActivationsCounter is copied by value, so each object counts down on its own.
            /// </summary>
            public RegisteredDelegateObject(RegisteredDelegateObject object_)
            {
                this.RegisteredByCardUniqueID = object_.RegisteredByCardUniqueID;
                this.RegisteredOnCardUniqueID = object_.RegisteredOnCardUniqueID;
                this.MyDelegate = object_.MyDelegate;
                this.MyType = object_.MyType;
                this.ExtraParams = object_.ExtraParams;
                this.MyDelegateName = object_.MyDelegateName;
                this.IsPermanent = object_.IsPermanent;
                this.ActivationsCounter = object_.ActivationsCounter;
                this.MyParams = object_.MyParams;
            }

            //Main
            public void Initiate(Params params_)
            {
                // Overwrites every field except ExtraParams from params_, and keeps params_ itself
                // in MyParams.
                this.RegisteredByCardUniqueID = params_.registeredByCardUniqueID;
                this.RegisteredOnCardUniqueID = params_.registeredOnCardUniqueID;
                this.MyDelegate = params_.myDelegate;
                this.MyType = params_.type;
                this.ActivationsCounter = params_.activationTimes;
                this.IsPermanent = params_.bPermanent;
                this.MyDelegateName = params_.delegateName;
                this.MyParams = params_;
            }

            /// <summary>
            /// These properties are resolved on every read, not cached, so they reflect whatever
            /// GetByUniqueID returns at that moment.
            /// </summary>
            public IGameCard RegisteredByCard { get { return GameCard.GetByUniqueID(RegisteredByCardUniqueID); } }
            public IGameCard RegisteredOnCard { get { return GameCard.GetByUniqueID(RegisteredOnCardUniqueID); } }
            public bool IsPermanent { get; set; }

            /// <summary>
            /// The arguments are the registering card, the card the delegate is registered on, the
            /// card passed to Activate, and the integer parameters.
            /// </summary>
            public delegate void RegisteredDelegate(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_);

            //FIELDS
            public int RegisteredByCardUniqueID, RegisteredOnCardUniqueID;
            public RegisteredDelegate MyDelegate;
            public Type MyType;
            public List<int> ExtraParams = new List<int>();
            public DelegateName MyDelegateName;
            public int ActivationsCounter;
            public Params MyParams;

            public enum DelegateName
            {
                AshToAshes = 0,
                TouchOfImortality = 1,
                SpellTrap = 2,
                ArcanePower = 3,
                Hex = 4,
                BurnBabyBurn = 5,
                Absorption = 6,
                CircleOfBinding = 7,
                GiftOfSight = 8,
                Spyglass = 9,
                AcidBreath = 10,
                TheRoyalBall = 11,
                Spellslinger = 12,
                Guardian = 13,
                BloodElf = 14,
                AncientManticore = 15,
            }

            public enum Type
            {
                OnAbilityActivated = 0,
                OnDrawingCardFromDeck = 1,
                OnTurnEnd = 2,
                OnRoundBegin = 3,
                OnRoundEnd = 4
            }

            /// <summary>
            /// A counter equal to this value is never decremented by Activate, so the object fires
            /// on every call.
            /// </summary>
            public const int AS_LONG_AS_ABILITY_IS_WORKING = 999;

            #region Methods

            /// <summary>
            /// With no argument, the card the delegate is registered on is used as this_, and
            /// ExtraParams is passed as an array.
            /// </summary>
            public void Activate() { this.Activate(this.RegisteredOnCard, this.ExtraParams.ToArray()); }
            public void Activate(IGameCard this_) { this.Activate(this_, this.ExtraParams.ToArray()); }
            public void Activate(IGameCard this_, params int[] params_)
            {
                // With a counter of 2, the first call fires and leaves 1, the second fires and
                // leaves 0, and the third returns without firing. A counter of zero or less never
                // fires. The decrement happens before the delegate runs, so an activation is used
                // up even if the delegate throws.
                if (this.ActivationsCounter > 0)
                {
                    if (this.ActivationsCounter != AS_LONG_AS_ABILITY_IS_WORKING)
                    {
                        this.ActivationsCounter--;
                    }
                }
                else { return; }

                MyDelegate(this.RegisteredByCard, this.RegisteredOnCard, this_, params_);
            }

            #endregion

        }

        /// <summary>
        /// Entries live in the GlobalRegisteredDelegateObjects list of the game manager instance.
        /// The static members below add entries and remove them by card.
        /// </summary>
        public class GlobalRegisteredDelegateObject : RegisteredDelegateObject
        {
            public GlobalRegisteredDelegateObject() { }

            public GlobalRegisteredDelegateObject(GlobalRegisteredDelegateObject object_) : base(object_) { }

            public GlobalRegisteredDelegateObject(RegisteredDelegateObject object_) : base(object_) { }

            public GlobalRegisteredDelegateObject GetCopy()
            {
                return new GlobalRegisteredDelegateObject(this);
            }

            #region Main
            public static void Add(GlobalRegisteredDelegateObject delegateObject_)
            {
                List.Add(delegateObject_);
            }

            #endregion

            #region Getters

            /// <summary>
            /// Fetched from GameManager.GetInterfaceInstance() on each access, so every static
            /// member works on that one shared list.
            /// </summary>
            public static List<GlobalRegisteredDelegateObject> List
            {
                get
                {
                    return GameManager.GetInterfaceInstance().GlobalRegisteredDelegateObjects;
                }
            }

            public static void RemoveRegisteredBy(IGameCard card_, bool bRemovedPermanents_)
            {
                // Matches are collected first and removed afterwards, because removing from a List
                // inside a foreach over that same List would throw. Comparing interface-typed
                // values with == checks reference identity. Permanent entries are kept unless
                // bRemovedPermanents_ is true.
                List<GlobalRegisteredDelegateObject> dObjects_ = List.FindAll(item_ => item_.RegisteredByCard == card_);
                foreach (GlobalRegisteredDelegateObject dObject_ in dObjects_)
                {
                    if (dObject_.IsPermanent && !bRemovedPermanents_)
                    {
                        continue;
                    }

                    List.Remove(dObject_);
                }
            }

            public static void RemoveRegisteredOn(IGameCard card_)
            {
                // Removes every entry sitting on the card, permanent or not.
                List<GlobalRegisteredDelegateObject> dObjects_ = List.FindAll(item_ => item_.RegisteredOnCard == card_);
                foreach (GlobalRegisteredDelegateObject dObject_ in dObjects_)
                {
                    List.Remove(dObject_);
                }
            }

            #endregion

        }

        /// <summary>
        /// Entries live in GManager.RoundRegisteredDelegateObjects and are fired by type through
        /// OnRound.
        /// </summary>
        public class RoundRegisteredDelegateObject : RegisteredDelegateObject
        {
            public RoundRegisteredDelegateObject() { }
            public RoundRegisteredDelegateObject(RegisteredDelegateObject object_) : base(object_) { }
            public RoundRegisteredDelegateObject(RoundRegisteredDelegateObject object_) : base(object_) { }

            public RoundRegisteredDelegateObject GetCopy()
            {
                return new RoundRegisteredDelegateObject(this);
            }

            #region Main
            public static void Add(RoundRegisteredDelegateObject delegateObject_)
            {
                List.Add(delegateObject_);
            }

            #endregion

            #region Getters

            public static List<RoundRegisteredDelegateObject> List
            {
                get
                {
                    return Ability.GManager.RoundRegisteredDelegateObjects;
                }
            }

            public static bool Contains(IGameCard onCard_, DelegateName delegateName_)
            {
                // Matches on both the delegate name and the card it is registered on. An entry
                // with the same name on a different card does not count.
                RoundRegisteredDelegateObject foundObject_ = List.Find(dObject_ => dObject_.MyDelegateName == delegateName_ && dObject_.RegisteredOnCard == onCard_);
                return foundObject_ != null;
            }

            public static void RemoveRegisteredOn(IGameCard card_)
            {
                List<RoundRegisteredDelegateObject> dObjects_ = List.FindAll(item_ => item_.RegisteredOnCard == card_);
                foreach (RoundRegisteredDelegateObject dObject_ in dObjects_)
                {
                    List.Remove(dObject_);
                }
            }

            #endregion

            #region //ROUND DELEGATES
            public static void OnRoundBegin()
            {
                OnRound(Type.OnRoundBegin);
            }

            public static void OnRoundEnd()
            {
                OnRound(Type.OnRoundEnd);
            }

            /// <summary>
            /// Works on a snapshot of the list, so delegates can add or remove entries while they
            /// run without breaking the loop. Each entry of the given type is activated and
            /// remembered. Afterwards, those whose counter is now 0 and that are still in the list
            /// are removed. For example, an OnRoundEnd entry with counter 1 fires, drops to 0 and
            /// is removed, while an entry at 999 stays.
            /// </summary>
            private static void OnRound(Type type_)
            {
                // An empty list skips the snapshot copies entirely.
                if (List.Count == 0)
                {
                    return;
                }

                List<RoundRegisteredDelegateObject> clone_ = new List<RoundRegisteredDelegateObject>();
                List<RoundRegisteredDelegateObject> dObjects_ = new List<RoundRegisteredDelegateObject>(List);
                foreach (RoundRegisteredDelegateObject dObject_ in dObjects_)
                {
                    if (dObject_.MyType == type_)
                    {
                        dObject_.Activate();

                        clone_.Add(dObject_);
                    }
                }

                foreach (RoundRegisteredDelegateObject item in clone_)
                {
                    // This also removes matching entries that were already at 0 and so did not
                    // fire. The Contains check skips entries a delegate removed during the loop.
                    if (item.ActivationsCounter == 0 && List.Contains(item))
                    {
                        List.Remove(item);
                    }
                }
            }

            #endregion

        }
    }
}

#endregion AbilityDELEGATES

#region AbilityLOGIC

namespace Game
{
    public partial class Ability
    {
        #region //MAIN ABILITIES
        /// <summary>
        /// Fallback coroutine that does nothing except log the card's parameters in debug builds.
        /// It ends immediately.
        /// </summary>
        IEnumerator PassiveAbility(IGameCard this_, object extraParameter_ = null, params IGameCard[] cards_)
        {
            if (RWDebug.IsDebug)
            {
                RWDebug.LogDevelopementOnly("No ability Passive found:\nBy Card: \n" + GameCardFunctions.GetCurrentParams(this_).GetPrint(false, false));
            }

            yield break;
        }

        /// <summary>
        /// Same debug-only logging fallback, here for the logic ability.
        /// </summary>
        IEnumerator LogicAbility(IGameCard card_, object extraParameter_ = null, params IGameCard[] cards_)
        {
            if (RWDebug.IsDebug)
            {
                RWDebug.LogDevelopementOnly("No ability Logic found:\nBy Card: \n" + GameCardFunctions.GetCurrentParams(card_).GetPrint(false, false));
            }

            yield break;
        }

        /// <summary>
        /// Same debug-only logging fallback, here for the click ability.
        /// </summary>
        IEnumerator ClickAbility(IGameCard this_, object extraParameter_ = null, params IGameCard[] cards_)
        {
            if (RWDebug.IsDebug)
            {
                RWDebug.LogDevelopementOnly("No ability Logic found:\nBy Card: \n" + GameCardFunctions.GetCurrentParams(this_).GetPrint(false, false));
            }

            yield break;
        }

        #endregion //MAIN ABILITIES
    }
}
#endregion

#region AbilityCardsConditions

namespace Game
{
    public partial class Ability
    {
        #region FORMATION LISTS
        /// <summary>
        /// Filters this_'s grid by Agility affiliation and excludes this_. The helpers below filter
        /// this_.Grid.Cards unless another source is named.
        /// </summary>
        public static List<IGameCard> CalculateSupporters(IGameCard this_)
        {
            return this_.Grid.Cards.FindAll(dCard_ => dCard_.MyAffiliation == Card.Affiliation.Agility && dCard_ != this_);
        }

        public static List<IGameCard> CalculateTopLiners(IGameCard this_)
        {
            return this_.Grid.Cards.FindAll(dCard_ => dCard_.MyAffiliation == Card.Affiliation.Strength && dCard_ != this_);
        }

        public static List<IGameCard> CalculateBackLiners(IGameCard this_)
        {
            return this_.Grid.Cards.FindAll(dCard_ => dCard_.MyAffiliation == Card.Affiliation.Intelligence && dCard_ != this_);
        }

        public static List<IGameCard> CalculateNatureRace(IGameCard this_)
        {
            return this_.Grid.Cards.FindAll(dCard_ => dCard_ != this_ && dCard_.MyRace == Card.Race.Nature);
        }

        public static List<IGameCard> CalculateSpells(IGameCard this_)
        {
            // The result depends only on GetCanBeAffectedBy over the grid, and this_ is not
            // excluded explicitly. Several helpers below use this same predicate.
            return this_.Grid.Cards.FindAll(dCard_ => GameCardFunctions.GetCanBeAffectedBy(dCard_, this_));
        }

        public static List<IGameCard> CalculateMiddleSpells(IGameCard this_)
        {
            return this_.Grid.Cards.FindAll(dCard_ => GameCardFunctions.GetCanBeAffectedBy(dCard_, this_));
        }

        public static List<IGameCard> CalculateAllExceptSpells(IGameCard this_)
        {
            // Keeps every grid card except spells and this_ itself.
            return this_.Grid.Cards.FindAll(dCard_ => !GameCardFunctions.GetIsSpell(dCard_) && dCard_ != this_);

        }

        public static List<IGameCard> CalculateUnitsInHands(IGameCard this_)
        {
            return this_.Grid.Cards.FindAll(dCard_ => GameCardFunctions.GetCanBeAffectedBy(dCard_, this_));
        }

        public static List<IGameCard> CalculateOpponentUnits(IGameCard this_)
        {
            // Keeps units on this_'s BattleField, other than this_, for which the section matching
            // their affiliation on the battlefield of this_'s player can be placed on.
            return this_.BattleField.Cards.FindAll(dCard_ => GameCardFunctions.GetIsUnit(dCard_) && dCard_ != this_ && BattleFieldSectionFunctions.GetCanBePlacedOn(UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(this_.Player), dCard_.MyAffiliation)));
        }

        public static List<IGameCard> CalculateDragonCards(IGameCard this_)
        {
            // A card is kept when its ID appears in Constants.DRAGONS_IDS.
            return this_.Grid.Cards.FindAll(dCard_ => RWUtils.Contains(Constants.DRAGONS_IDS, dCard_.ID) && dCard_ != this_);
        }

        public static List<IGameCard> CalculateOpponentsWithCost(IGameCard this_)
        {
            return this_.BattleField.Cards.FindAll(dCard_ => GameCardFunctions.GetCanBeAffectedBy(dCard_, this_));
        }

        public static List<IGameCard> CalculateRaceableCards_VioletScottKraken(IGameCard this_)
        {
            // These two helpers keep grid cards with one fixed ID each, excluding this_.
            return this_.Grid.Cards.FindAll(dCard_ => dCard_.ID == 104 && dCard_ != this_);
        }

        public static List<IGameCard> CalculateRaceableCards_VioletSnake(IGameCard this_)
        {
            return this_.Grid.Cards.FindAll(dCard_ => dCard_.ID == 105 && dCard_ != this_);
        }

        public static List<IGameCard> CalculateRandomCards(IGameCard this_, int count_)
        {
            // The random helpers differ only in their source list: the grid here, then the owner's
            // hand, then the opponent's hand, with an optional condition in the last overload.
            return AbilityLogic.GetRandomCards(this_, this_.Grid.Cards, count_);
        }

        public static List<IGameCard> CalculateRandomOwnerCards(IGameCard this_, int count_)
        {
            return AbilityLogic.GetRandomCards(this_, OwnerTools.GetHand(this_.Player).Cards, count_);
        }

        public static List<IGameCard> CalculateRandomOpponentCards(IGameCard this_, int count_)
        {
            return AbilityLogic.GetRandomCards(this_, OwnerTools.GetHand(OwnerTools.GetOpponent(this_.Player)).Cards, count_);
        }

        public static List<IGameCard> CalculateRandomOpponentCards(IGameCard this_, int count_, Predicate<IGameCard> condition_)
        {
            return AbilityLogic.GetRandomCards(this_, OwnerTools.GetHand(OwnerTools.GetOpponent(this_.Player)).Cards, count_, condition_);
        }

        public static List<IGameCard> CalculateSummoned(IGameCard this_)
        {
            return this_.Grid.Cards.FindAll(dCard_ => dCard_.IsSummoned && dCard_ != this_);
        }

        public static List<IGameCard> CalculateSpellsThatCanBeSwitched(IGameCard this_)
        {
            return this_.Grid.Cards.FindAll(dCard_ => GameCardFunctions.GetCanBeAffectedBy(dCard_, this_));
        }

        public static List<IGameCard> CalculateMercenaryCards(IGameCard this_)
        {
            return this_.Grid.Cards.FindAll(dCard_ => dCard_ != this_ && dCard_.MyRace == Card.Race.Mercenaries);
        }

        public static List<IGameCard> CalculateOpponentMercenaryCards(IGameCard this_)
        {
            // Looks in the opponent's hand, not the grid, and keeps cards with one fixed ID.
            return OwnerTools.GetHand(OwnerTools.GetOpponent(this_.Player)).Cards.FindAll(dCard_ => dCard_ != this_ && dCard_.ID == 186);
        }

        public static List<IGameCard> CalculateSupporters_Strength(IGameCard this_)
        {
            // Looks in the owner's hand, not the grid, and keeps Agility cards other than this_.
            return OwnerTools.GetHand(this_.Player).Cards.FindAll(dCard_ => dCard_.MyAffiliation == Card.Affiliation.Agility && dCard_ != this_);
        }

        public static List<IGameCard> CalculateSpells_Intelligence(IGameCard this_)
        {
            return this_.Grid.Cards.FindAll(dCard_ => GameCardFunctions.GetCanBeAffectedBy(dCard_, this_));
        }

        public static List<IGameCard> CalculateHumanRace(IGameCard this_)
        {
            return this_.Grid.Cards.FindAll(dCard_ => GameCardFunctions.GetCanBeAffectedBy(dCard_, this_) && dCard_.MyRace == Card.Race.Humans);
        }

        public static List<IGameCard> CalculateTopLiners_Agility(IGameCard this_)
        {
            // Filters this_.BattleField, not the grid, keeping Intelligence cards other than
            // this_.
            return this_.BattleField.Cards.FindAll(dCard_ => dCard_.MyAffiliation == Card.Affiliation.Intelligence && dCard_ != this_);
        }

        public static List<IGameCard> CalculateElementalCards(IGameCard this_, int[] elementals_)
        {
            // Keeps grid cards whose ID is in the supplied array, excluding this_.
            return this_.Grid.Cards.FindAll(dCard_ => RWUtils.Contains(elementals_, dCard_.ID) && dCard_ != this_);
        }

        #endregion
    }
}

#endregion CardConditions

namespace Game
{
    public partial class Ability
    {
        #region CLICK ABILITIES

        /// <summary>
        /// Starts Try_ClickAbilityRoutine and ends at once, so callers do not wait for the click.
        /// It passes null cards with the two flags set to true then false. The battle-formation
        /// variant below passes its cards with the flags set to false then true.
        /// </summary>
        public static IEnumerator Try_ClickAbilityFromOpponentHandRoutine(IGameCard byCard_, Action onFailed_, Action onSucceed_)
        {
            MB.StartCoroutine(Try_ClickAbilityRoutine(byCard_, onFailed_, onSucceed_, null, true, false));
            yield break;
        }

        public static IEnumerator Try_ClickAbilityFromBattleFormationRoutine(IGameCard byCard_, Action onFailed_, Action onSucceed_, List<IGameCard> battleFormationCards_)
        {
            MB.StartCoroutine(Try_ClickAbilityRoutine(byCard_, onFailed_, onSucceed_, battleFormationCards_, false, true));
            yield break;
        }

        #endregion CLICK ABILITIES

    }
}
