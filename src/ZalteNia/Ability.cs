/*
 * Holds one card's ability and runs it. An Ability wraps a private Params copy, so each card edits
 * its own data while ParamsCollection keeps the shared entries; GetCopy and
 * SyncTextsWithGlobalParamsCollection move data between them. The activation entry points look up
 * a delegate by id and run it on MB as a coroutine, or through RWUtils.RunSimCoroutine when BNorm
 * is false. They yield the card's global pre- and post-activation hooks around that delegate.
 * GetAbilityInfluenceableCards maps an ability id to the cards it can reach, and ClickPermissions
 * decides which cards may be clicked during a choice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// A card's ability: its params (id, texts, influence and activation method, click
    /// permissions) and the routines that run it. The id is the card's id (MasterAbilityData.ID);
    /// AbilityDelegates, AbilityOnClickDelegates and AbilityPassiveDelegates map it to the
    /// routines. Each card holds its own Ability, built from the shared entry in ParamsCollection.
    /// </summary>
    public class Ability
    {
        #region Constants

        /// <summary>
        /// Id of a card with no ability; negative so it never collides with a real id.
        /// </summary>
        public const int NO_ABILITY = -1;

        /// <summary>
        /// Id returned where no card was found.
        /// </summary>
        public const int NO_CARD = -1;

        public const int DONT_USE_BATTLEFORMATION_DATA = -3;

        #endregion

        #region Enums

        /// <summary>
        /// The server's effect code: how the ability influences other cards. Card data reads it
        /// by number.
        /// </summary>
        public enum InfluenceMethod
        {
            None,
            Active,
            Passive,
        }

        /// <summary>
        /// The server's target code: whether the ability runs by itself or waits for a chosen
        /// card or row.
        /// </summary>
        public enum ActivationMethod
        {
            None,
            Automatically,
            ByChoosing,
        }

        /// <summary>
        /// Order in which applied abilities are worked out each pass.
        /// </summary>
        public enum ApplyingOrder
        {
            Normal,
            PostNormal,
            PowerPointsDepended,
        }

        /// <summary>
        /// Kind of drop zone a highlight is drawn for; None highlights the card alone.
        /// </summary>
        public enum DropZoneType
        {
            None,
        }

        /// <summary>
        /// Ids of cards whose post-death, pre-death and power-points routines switch on them.
        /// The values are card ids of the card data.
        /// </summary>
        public enum MyData
        {
            BearonTheEarthbreaker = 54,
            SkeletonSquad = 102,
            Onslaught = 174,
            DrYankul = 218,
            BlackMarshesLizard = 243,
            SwampLurker = 256,
            GorgaChieftan = 257,
            Yaggrasil = 2091,
            PrimordialWatcherUnitCampaign = 3035,
            TheLadyOfTheLakeUnitCampaign = 3037,
            ElderSistersUnitCampaign = 3182,
            ElderSistersHeroCampaign = 3183,
            ElderSistersMapCampaign = 3184,
        }

        /// <summary>
        /// Ability ids that one card gives another (111000 plus the giver's id), passed to
        /// GameActions.SetAbility.
        /// </summary>
        public static class Type
        {
            /// <summary>
            /// The enum values are cast to int so these stay compile-time constants, usable as case
            /// labels.
            /// </summary>
            public const int TouchOfImmortality_Target = (int)MasterAbilityData.ID.TouchOfImortality_GivenAbility;
            public const int Enemy_WitchsCurse_Place09Card = (int)MasterAbilityData.ID.WitchsCurse_GivenAbility;
        }

        #endregion

        #region Static

        /// <summary>
        /// False while the AI simulates or runs off the main thread; every visual step and wait
        /// of the ability routines is gated on it.
        /// </summary>
        public static bool BNorm
        {
            get
            {
                // It is read afresh on every access, so a routine that checks it at several steps
                // follows the current mode each time.
                return !OpponentAI.InSimulatingModeOrOtherThread;
            }
        }

        /// <summary>
        /// The MonoBehaviour that hosts the ability coroutines of the real game.
        /// </summary>
        public static MonoBehaviour MB
        {
            get
            {
                // Forwards to GameManager.MB on each access; no reference is kept here.
                return GameManager.MB;
            }
        }

        /// <summary>
        /// The ability params of every card by id, filled when the card data is read.
        /// </summary>
        public static Dictionary<int, Params> ParamsCollection = new Dictionary<int, Params>();

        /// <summary>
        /// Set while newly created cards are being moved to their drop zones;
        /// WaitForBSettingCardsDropZonesAfterCreationInProgress waits for it to clear.
        /// </summary>
        public static bool BSettingCardsDropZonesAfterCreationInProgress = false;

        /// <summary>
        /// Waits until the created cards have reached their drop zones, but gives up after about
        /// 10 seconds of frame time so a flag that stays set cannot hang the ability.
        /// </summary>
        public static IEnumerator WaitForBSettingCardsDropZonesAfterCreationInProgress(string logIfTooLong_ = "")
        {
            // The counter adds Time.deltaTime each frame and the loop stops once it passes 10. At
            // 60 frames per second it gives up after about 601 frames. When the flag is already
            // clear on entry, the routine ends without waiting a frame.
            float safeCounter_ = 0f;
            while (BSettingCardsDropZonesAfterCreationInProgress)
            {
                if (safeCounter_ > 10f)
                {
                    RWDebug.LogError("Ability.WaitForBSettingCardsDropZonesAfterCreationInProgress waiting for too long " + logIfTooLong_);
                    break;
                }
                safeCounter_ += Time.deltaTime;
                yield return null;
            }
        }

        /// <summary>
        /// Orders params by id, so a list sorted with it is the same on both clients.
        /// </summary>
        public static int CompareParamsById(Params a_, Params b_)
        {
            // Nulls sort first. Two nulls compare equal, a null against a value gives -1, and a
            // value against null gives 1. Otherwise ids compare numerically, so 12 sorts before
            // 40.
            if (a_ == null)
            {
                return b_ == null ? 0 : -1;
            }
            if (b_ == null)
            {
                return 1;
            }
            return a_.id.CompareTo(b_.id);
        }

        /// <summary>
        /// Hook for changes that an ability makes to one of its battle-formation option cards
        /// after the card got its option number and description (AbilityDelegates creates the
        /// option cards). No ability the game holds changes its option cards further, so only
        /// the debug story records the option.
        /// </summary>
        public static void MakeExtraChangesToCardsForBattleFormation(IGameCard optionCard_, IGameCard byCard_, int optionNumber_)
        {
            if (RWDebug.IsDebug)
            {
                RWDebug.GameStory(byCard_, optionCard_, "Battle formation option " + optionNumber_ + " for ability " + RWUtils.Get(byCard_.MyAbility, x => x.ID));
            }
        }

        #endregion

        #region Instance

        /// <summary>
        /// This is the one store that every property reads and writes. Both constructors leave it
        /// non-null.
        /// </summary>
        private Params _params;

        public Ability()
        {
            // The default params have id NO_ABILITY, the no-ability active and passive routines,
            // and empty texts and lists.
            _params = new Params();
        }

        /// <summary>
        /// The card gets its own copy of the params, so changing one card's ability (its click
        /// permissions, its influence method) leaves the shared entry and other cards alone.
        /// </summary>
        public Ability(Params params_)
        {
            // A null params_ gives default params instead of a copy.
            _params = params_ == null ? new Params() : params_.GetCopy();
            // This covers a source whose clickPermissions is null, so MyClickPermissions starts
            // non-null; non-null permissions were already copied by GetCopy.
            if (_params.clickPermissions == null)
            {
                _params.clickPermissions = new ClickPermissions();
            }
        }

        /// <summary>
        /// Each property passes straight through to _params. For an Ability built from Params,
        /// writes touch only this card's copy, never the ParamsCollection entry.
        /// </summary>
        public int ID { get { return _params.id; } set { _params.id = value; } }
        public string Name { get { return _params.name; } set { _params.name = value; } }
        public string Description { get { return _params.description; } set { _params.description = value; } }
        public InfluenceMethod MyInfluenceMethod { get { return _params.influenceMethod; } set { _params.influenceMethod = value; } }
        public ActivationMethod MyActivationMethod { get { return _params.activationMethod; } set { _params.activationMethod = value; } }
        public ApplyingOrder MyApplyingOrder { get { return _params.applyingOrder; } set { _params.applyingOrder = value; } }
        public ClickPermissions MyClickPermissions { get { return _params.clickPermissions; } set { _params.clickPermissions = value; } }
        /// <summary>
        /// The getter hands out the params' own list, so adding to it edits this card's ability as
        /// well.
        /// </summary>
        public List<string> BattleFormationDescriptions { get { return _params.battleFormationDescriptions; } set { _params.battleFormationDescriptions = value; } }
        public List<GameEnlargedCardExtraInfo.Type> EnlargedCardExtraInfos { get { return _params.enlargedCardExtraInfos; } set { _params.enlargedCardExtraInfos = value; } }
        public bool IsPermanentPassive { get { return _params.isPermanentPassive; } set { _params.isPermanentPassive = value; } }
        public AbilityDelegates.AbilityDelegate Delegate { get { return _params.myDelegate; } set { _params.myDelegate = value; } }
        public AbilityPassive.AbilityPassiveDelegate PassiveDelegate { get { return _params.myPassiveDelegate; } set { _params.myPassiveDelegate = value; } }

        /// <summary>
        /// An active ability also runs in the passive pass while this is set.
        /// </summary>
        public bool BWorkInActivePassToo { get; set; }

        /// <summary>
        /// Which option of a new ability's click handler runs when the chosen card is clicked.
        /// </summary>
        public int GetNewAbilityClickedCallbackGenericIndex { get; set; }

        /// <summary>
        /// Extra state of this card's ability, kept as text so it travels in the game image JSON.
        /// </summary>
        public string ExtraParams { get; set; } = string.Empty;

        /// <summary>
        /// With InfluenceMethod.None an ability is neither active nor passive.
        /// </summary>
        public bool IsActive { get { return MyInfluenceMethod == InfluenceMethod.Active; } }
        public bool IsPassive { get { return MyInfluenceMethod == InfluenceMethod.Passive; } }
        /// <summary>
        /// ActivateRoutine uses this to decide whether the post-activation hook runs there or is
        /// left to the click routines.
        /// </summary>
        public bool IsByChoosing { get { return MyActivationMethod == ActivationMethod.ByChoosing; } }

        /// <summary>
        /// True for the weather abilities that other cards' passive rules check for.
        /// </summary>
        public bool IsFireWall { get { return ID == (int)MasterAbilityData.ID.Firewall; } }
        /// <summary>
        /// This compares the ability id, not the card id, so any card carrying that ability
        /// matches.
        /// </summary>
        public bool IsBlizzard { get { return ID == (int)MasterAbilityData.ID.Blizzard; } }

        /// <summary>
        /// A copy with its own params and the same flags, for changing one card's ability.
        /// </summary>
        public Ability GetCopy()
        {
            // new Ability(_params) deep-copies the params through Params.GetCopy. The three
            // properties held outside _params are copied by hand, so any new property of that kind
            // has to be added here too.
            Ability copy_ = new Ability(_params);
            copy_.BWorkInActivePassToo = BWorkInActivePassToo;
            copy_.GetNewAbilityClickedCallbackGenericIndex = GetNewAbilityClickedCallbackGenericIndex;
            copy_.ExtraParams = ExtraParams;
            return copy_;
        }

        /// <summary>
        /// The params as they stand on this card now.
        /// </summary>
        public Params GetCurrentParams()
        {
            // Returns the live object, not a copy, so changes through it act on this card's
            // ability at once.
            return _params;
        }

        /// <summary>
        /// Takes the texts (name, description, history ticket, battle-formation options) from the
        /// shared entry, after the language changed.
        /// </summary>
        public void SyncTextsWithGlobalParamsCollection()
        {
            Params reference_;
            // A missing id or a null entry leaves the texts as they are.
            if (!ParamsCollection.TryGetValue(ID, out reference_) || reference_ == null)
            {
                return;
            }

            _params.name = reference_.name;
            _params.description = reference_.description;
            _params.abilityHistoryTicket = reference_.abilityHistoryTicket;
            // The description list is taken by reference, so after the sync this card shares it
            // with the collection entry. Click permissions, routines and extra infos stay this
            // card's own.
            _params.battleFormationDescriptions = reference_.battleFormationDescriptions;
        }

        #endregion

        #region Activate

        /// <summary>
        /// Runs the ability of this_ after delayAbilityBy_ seconds: the global pre-activation
        /// registrations first, then the card's own routine, then, for an ability that does not
        /// wait for a click, the post-activation registrations. In simulation it runs at once.
        /// </summary>
        public void Activate(IGameCard this_, float delayAbilityBy_ = 0f)
        {
            // Outside BNorm the delay is dropped to 0, and RWUtils.RunSimCoroutine drives the
            // routine instead of Unity.
            if (BNorm)
            {
                MB.StartCoroutine(ActivateRoutine(this_, delayAbilityBy_));
            }
            else
            {
                RWUtils.RunSimCoroutine(ActivateRoutine(this_, 0f));
            }
        }

        private IEnumerator ActivateRoutine(IGameCard this_, float delayAbilityBy_)
        {
            // A zero or negative delay skips the wait, so no frame is spent.
            if (delayAbilityBy_ > 0f)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(delayAbilityBy_);
            }

            // The card's global pre-activation hook finishes before the ability's own routine
            // starts.
            yield return this_.GlobalOnPreAbilityActivationOnDragCardRelease();

            // A null Delegate falls back to AbilityDelegates.NoAbilityDelegate, so a card without
            // an ability still passes through the hooks.
            AbilityDelegates.AbilityDelegate delegate_ = Delegate ?? AbilityDelegates.NoAbilityDelegate;
            yield return delegate_(this_);

            // ByChoosing abilities stop here. They get the post-activation hook from
            // ActivateOnClickCardRoutine or ActivateOnClickBFSectionRoutine once the player picks,
            // so running it here as well would run it twice.
            if (!IsByChoosing)
            {
                yield return this_.GlobalOnPostAbilityActivation();
            }
        }

        /// <summary>
        /// Runs the passive routine of this ability for byCard_ in a passive pass. Its first run
        /// (bFirst_ true: recorded, and the turn ends) is the card's deploy, by its active delegate.
        /// </summary>
        public IEnumerator ActivatePassive(IGameCard byCard_)
        {
            // A null PassiveDelegate is looked up by ability id. The routine always gets false as
            // its second argument here.
            AbilityPassive.AbilityPassiveDelegate delegate_ = PassiveDelegate ?? AbilityPassiveDelegates.GetByID(ID);
            yield return delegate_(byCard_, false);
        }

        /// <summary>
        /// Runs the click handler of this ability for the card clicked_card_ that this_ chose.
        /// step_ is the index of this click in the turn, which several handlers use to tell their
        /// steps apart.
        /// </summary>
        public void ActivateOnClickCard(IGameCard this_, IGameCard clicked_card_, int step_, Action onFinish_)
        {
            // The routine is built once and handed to whichever runner the mode calls for.
            IEnumerator routine_ = ActivateOnClickCardRoutine(this_, clicked_card_, step_, onFinish_);
            if (BNorm)
            {
                MB.StartCoroutine(routine_);
            }
            else
            {
                RWUtils.RunSimCoroutine(routine_);
            }
        }

        private IEnumerator ActivateOnClickCardRoutine(IGameCard this_, IGameCard clicked_card_, int step_, Action onFinish_)
        {
            // The handler is chosen by ability id and step_, so one ability can give each click of
            // the turn its own handler.
            AbilityOnClickDelegates.OnClickAbilityDelegate delegate_ = AbilityOnClickDelegates.GetByID(ID, step_);
            yield return delegate_(this_, clicked_card_, onFinish_);
            // The post-activation hook runs only after the click handler has finished.
            yield return this_.GlobalOnPostAbilityActivation();
        }

        /// <summary>
        /// Runs the section-click handler of this ability for the row this_ chose.
        /// </summary>
        public void ActivateOnClickBFSection(IGameCard this_, IBattleFieldSection clickedSection_)
        {
            IEnumerator routine_ = ActivateOnClickBFSectionRoutine(this_, clickedSection_);
            if (BNorm)
            {
                MB.StartCoroutine(routine_);
            }
            else
            {
                RWUtils.RunSimCoroutine(routine_);
            }
        }

        private IEnumerator ActivateOnClickBFSectionRoutine(IGameCard this_, IBattleFieldSection clickedSection_)
        {
            // Section handlers are looked up by ability id alone; there is no step index.
            BattleFieldSection.OnClickAbilityDelegate delegate_ = AbilityOnClickDelegates.GetByIDForSection(ID);
            yield return delegate_(this_, clickedSection_);
            yield return this_.GlobalOnPostAbilityActivation();
        }

        #endregion

        #region Influenceable Cards

        /// <summary>
        /// Returns the cards the ability of this_ can act on, chosen by a switch on its ability id,
        /// not its card id. A null card or ability gives an empty list. Ids with no case, apart
        /// from 211, 217 and 2025 in the default branch, call onNoCaseFound_ and give an empty
        /// list. Some cases return a zone's own Cards list rather than a copy, so callers should
        /// not modify the result.
        /// </summary>
        public static List<IGameCard> GetAbilityInfluenceableCards(IGameCard this_, Action onNoCaseFound_ = null)
        {
            var _this_ = this_;
            List<IGameCard> gameCards = new List<IGameCard>();
            if (_this_ == null || _this_.MyAbility == null)
            {
                return gameCards;
            }
            switch (_this_.MyAbility.ID)
            {
                case 1:
                    {
                        // Ability 1: every spell in the owner's deck, as a new list from FindAll.
                        gameCards = OwnerTools.GetDeck(_this_.Player).Cards.FindAll(GameCardFunctions.IsSpell);
                        break;
                    }
                case 2:
                    {
                        List<IGameCard> cards = OwnerTools.GetDeck(_this_.Player).Cards;
                        for (int i = 0; i < cards.Count; i++)
                        {
                            // Ability 2: only the first Rare unit in deck order. The inner break
                            // ends the loop, so the list holds at most one card.
                            if (cards[i].MyRarity == Card.Rarity.Rare && GameCardFunctions.IsUnit(cards[i]))
                            {
                                gameCards.Add(cards[i]);
                                break;
                            }
                        }
                        break;
                    }
                case 3:
                    {
                        // Ability 3: every spell in the opponent's deck.
                        List<IGameCard> cards1 = OwnerTools.GetDeck(OwnerTools.GetOpponent(_this_.Player)).Cards;
                        for (int j = 0; j < cards1.Count; j++)
                        {
                            if (GameCardFunctions.IsSpell(cards1[j]))
                            {
                                gameCards.Add(cards1[j]);
                            }
                        }
                        break;
                    }
                case 5:
                    {
                        // Ability 5: affectable cards in the opponent's Intelligence section. A
                        // missing section is logged and leaves the list empty.
                        IBattleFieldSection section = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)), Card.Affiliation.Intelligence);
                        if (section == null)
                        {
                            RWDebug.LogError("section_ is null!");
                        }
                        else
                        {
                            List<IGameCard> cards2 = section.Cards;
                            for (int k = 0; k < cards2.Count; k++)
                            {
                                if (GameCardFunctions.GetCanBeAffectedBy(cards2[k], _this_))
                                {
                                    gameCards.Add(cards2[k]);
                                }
                            }
                        }
                        break;
                    }
                case 7:
                    {
                        // Ability 7: cards on both battlefields whose owner is Player2.
                        gameCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((IGameCard dCard_) => dCard_.Player == UserObject.Owner.Player2);
                        break;
                    }
                case 10:
                    {
                        List<IGameCard> cards3 = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)));
                        for (int l = 0; l < cards3.Count; l++)
                        {
                            // Ability 10: opponent Mercenaries below 4 power points that this_ can
                            // affect, and whose affiliation's section on this_'s own battlefield
                            // accepts cards. A card with 3 power passes; one with 4 does not.
                            if (cards3[l].MyRace == Card.Race.Mercenaries && GameCardFunctions.GetPowerPoints(cards3[l]) < 4 && GameCardFunctions.GetCanBeAffectedBy(cards3[l], _this_) && BattleFieldSectionFunctions.GetCanBePlacedOn(UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(_this_.Player), cards3[l].MyAffiliation)))
                            {
                                gameCards.Add(cards3[l]);
                            }
                        }
                        break;
                    }
                case 11:
                    {
                        // Ability 11: Mercenaries on either battlefield below 5 power points, with
                        // no affectability check.
                        gameCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((IGameCard dCard_) => dCard_.MyRace == Card.Race.Mercenaries && GameCardFunctions.GetPowerPoints(dCard_) < 5);
                        break;
                    }
                case 14:
                    {
                        // Ability 14: every Monster on either battlefield.
                        gameCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((IGameCard dCard_) => dCard_.MyRace == Card.Race.Monsters);
                        break;
                    }
                case 18:
                    {
                        // Abilities 18 and 175: the top card (index 0) of each player's deck,
                        // Player1 first, skipping empty decks, so the list holds 0 to 2 cards.
                        // Ability 175 also skips a null top card.
                        foreach (UserObject.Owner player in new UserObject.Owner[] { UserObject.Owner.Player1, UserObject.Owner.Player2 })
                        {
                            if (OwnerTools.GetDeck(player).Cards.Count == 0)
                            {
                                continue;
                            }
                            gameCards.Add(OwnerTools.GetDeck(player).Cards[0]);
                        }
                        break;
                    }
                case 23:
                    {
                        // Abilities 23 and 3203: every card on the opponent's battlefield, with no
                        // affectability check.
                        gameCards = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)));
                        break;
                    }
                case 44:
                    {
                        List<IGameCard> cards4 = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(_this_.Player));
                        for (int m = 0; m < cards4.Count; m++)
                        {
                            // Ability 44: Basic cards on the owner's battlefield.
                            if (cards4[m].MyRarity == Card.Rarity.Basic)
                            {
                                gameCards.Add(cards4[m]);
                            }
                        }
                        break;
                    }
                case 49:
                    {
                        List<IGameCard> allCardsOnTheBattleFields = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                        for (int n = 0; n < allCardsOnTheBattleFields.Count; n++)
                        {
                            // Ability 49 compares card ids: every other card with card id 49 on
                            // the battlefields, this_ excluded.
                            if (allCardsOnTheBattleFields[n].ID != 49 || allCardsOnTheBattleFields[n] == _this_)
                            {
                                continue;
                            }
                            gameCards.Add(allCardsOnTheBattleFields[n]);
                        }
                        break;
                    }
                case 50:
                    {
                        List<IGameCard> cards5 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                        for (int o = 0; o < cards5.Count; o++)
                        {
                            // Ability 50: cards on either battlefield whose card id is 45.
                            if (cards5[o].ID != 45)
                            {
                                continue;
                            }
                            gameCards.Add(cards5[o]);
                        }
                        break;
                    }
                case 51:
                    {
                        // Ability 51: spells in the owner's hand.
                        gameCards = OwnerTools.GetHand(_this_.Player).Cards.FindAll(GameCardFunctions.IsSpell);
                        break;
                    }
                case 52:
                    {
                        // Ability 52: affectable cards in the opponent's Strength section.
                        gameCards = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)), Card.Affiliation.Strength).Cards.FindAll((IGameCard dCard_) => GameCardFunctions.GetCanBeAffectedBy(dCard_, _this_));
                        break;
                    }
                case 53:
                    {
                        foreach (UserObject.Owner owner in new UserObject.Owner[] { UserObject.Owner.Player1, UserObject.Owner.Player2 })
                        {
                            // Abilities 53 and 127: for each side, Player1 first,
                            // RWUtils.GetStrongestCards picks among that battlefield's affectable
                            // cards, so each side adds its own strongest.
                            List<IGameCard> cards6 = RWUtils.GetStrongestCards(UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(owner)), (IGameCard dCard_) => GameCardFunctions.GetCanBeAffectedBy(dCard_, _this_), null, _this_, false);
                            gameCards.AddRange(cards6);
                        }
                        break;
                    }
                case 60:
                    {
                        // Ability 60: every card of the section
                        // GameCardFunctions.GetFittingBattleFieldSection returns for this_. A null
                        // section is logged as a warning and leaves the list empty.
                        IBattleFieldSection extremeClickableSectionBasedOnAffinity = GameCardFunctions.GetFittingBattleFieldSection(_this_, true);
                        if (extremeClickableSectionBasedOnAffinity == null)
                        {
                            RWDebug.LogWarning("GetAbilityInfluenceableCards: case 60:LastBearStanding: section_ is null!");
                        }
                        else
                        {
                            gameCards.AddRange(extremeClickableSectionBasedOnAffinity.Cards);
                        }
                        break;
                    }
                case 62:
                    {
                        foreach (UserObject.Owner player1 in new UserObject.Owner[] { UserObject.Owner.Player1, UserObject.Owner.Player2 })
                        {
                            // Ability 62: every unit in both decks, Player1's first. The count
                            // check only skips empty matches.
                            List<IGameCard> gameCards1 = OwnerTools.GetDeck(player1).Cards.FindAll(GameCardFunctions.IsUnit);
                            if (gameCards1.Count <= 0)
                            {
                                continue;
                            }
                            gameCards.AddRange(gameCards1);
                        }
                        break;
                    }
                case 64:
                    {
                        // Ability 64: hand cards that can be placed on the battlefield.
                        gameCards = OwnerTools.GetHand(_this_.Player).Cards.FindAll((IGameCard dCard_) => GameCardFunctions.GetCanBePlacedOnTheBattleField(dCard_));
                        break;
                    }
                case 68:
                    {
                        foreach (UserObject.Owner owner1 in new UserObject.Owner[] { UserObject.Owner.Player1, UserObject.Owner.Player2 })
                        {
                            // Ability 68: for each side, the summoned cards
                            // RWUtils.GetWeakestCards picks as weakest.
                            List<IGameCard> gameCards2 = RWUtils.GetWeakestCards(UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(owner1)), (IGameCard dCard_) => dCard_.IsSummoned, null, _this_, false);
                            gameCards.AddRange(gameCards2);
                        }
                        break;
                    }
                case 69:
                    {
                        // Abilities 69, 150 and 166 share one rule: spells in the opponent's hand.
                        List<IGameCard> cards7 = OwnerTools.GetHand(OwnerTools.GetOpponent(_this_.Player)).Cards;
                        for (int p = 0; p < cards7.Count; p++)
                        {
                            if (GameCardFunctions.IsSpell(cards7[p]))
                            {
                                gameCards.Add(cards7[p]);
                            }
                        }
                        break;
                    }
                case 71:
                    {
                        // Ability 71: deck cards that can be placed on the battlefield.
                        gameCards = OwnerTools.GetDeck(_this_.Player).Cards.FindAll((IGameCard dCard_) => GameCardFunctions.GetCanBePlacedOnTheBattleField(dCard_));
                        break;
                    }
                case 72:
                    {
                        List<IGameCard> cards8 = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(_this_.Player));
                        for (int q = 0; q < cards8.Count; q++)
                        {
                            // Abilities 72 and 85: summoned cards on the owner's battlefield that
                            // this_ can affect.
                            if (cards8[q].IsSummoned && GameCardFunctions.GetCanBeAffectedBy(cards8[q], _this_))
                            {
                                gameCards.Add(cards8[q]);
                            }
                        }
                        break;
                    }
                case 74:
                    {
                        List<IGameCard> cards9 = OwnerTools.GetGraveyard(_this_.Player).Cards;
                        for (int r = 0; r < cards9.Count; r++)
                        {
                            // Ability 74: summoned cards in the owner's graveyard.
                            if (cards9[r].IsSummoned)
                            {
                                gameCards.Add(cards9[r]);
                            }
                        }
                        break;
                    }
                case 79:
                    {
                        gameCards = OwnerTools.GetHand(_this_.Player).Cards.FindAll((IGameCard dCard_) => dCard_.MyRace == Card.Race.Mercenaries);
                        break;
                    }
                case 85:
                    {
                        List<IGameCard> cards10 = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(_this_.Player));
                        for (int s = 0; s < cards10.Count; s++)
                        {
                            if (cards10[s].IsSummoned && GameCardFunctions.GetCanBeAffectedBy(cards10[s], _this_))
                            {
                                gameCards.Add(cards10[s]);
                            }
                        }
                        break;
                    }
                case 88:
                    {
                        // Ability 88 returns the opponent graveyard's own Cards list, not a copy.
                        gameCards = OwnerTools.GetGraveyard(OwnerTools.GetOpponent(_this_.Player)).Cards;
                        break;
                    }
                case 91:
                    {
                        // Abilities 91, 109, 159 and 186 select summoned cards on either
                        // battlefield.
                        gameCards.AddRange(GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((IGameCard dCard_) => dCard_.IsSummoned));
                        break;
                    }
                case 94:
                    {
                        List<IGameCard> cards11 = OwnerTools.GetGraveyard(_this_.Player).Cards;
                        for (int t = 0; t < cards11.Count; t++)
                        {
                            // Ability 94: Agility cards in the owner's graveyard that died in the
                            // round before the current one. In round 3 that means DiedInRound 2.
                            if (cards11[t].MyAffiliation != Card.Affiliation.Agility || cards11[t].DiedInRound != GameManager.GetInterfaceInstance().CurrentRound - 1)
                            {
                                continue;
                            }
                            gameCards.Add(cards11[t]);
                        }
                        break;
                    }
                case 95:
                    {
                        // Ability 95 reads the affiliation from this_'s current params, not from
                        // MyAffiliation. It takes the opponent's section of that affiliation and
                        // leaves out this_ and any card it cannot affect.
                        Card.Affiliation currentParams = GameCardFunctions.GetCurrentParams(_this_).affiliation;
                        IBattleFieldSection section1 = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)), currentParams);
                        if (section1 == null)
                        {
                            RWDebug.LogError("Ability.GetInfluenceableCards... section_ is null!");
                        }
                        else
                        {
                            List<IGameCard> cards12 = section1.Cards;
                            for (int u = 0; u < cards12.Count; u++)
                            {
                                if (cards12[u] == _this_ || !GameCardFunctions.GetCanBeAffectedBy(cards12[u], _this_))
                                {
                                    continue;
                                }
                                gameCards.Add(cards12[u]);
                            }
                        }
                        break;
                    }
                case 101:
                    {
                        List<IGameCard> cards13 = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)), _this_.MyAffiliation).Cards;
                        // Ability 101: within the opponent's section matching this_'s affiliation,
                        // Player1's cards are kept as they are, and any other card only when its
                        // affiliation equals this_'s.
                        gameCards = cards13.FindAll((IGameCard dCard_) => (dCard_.Player == UserObject.Owner.Player1 ? true : dCard_.MyAffiliation == _this_.MyAffiliation));
                        break;
                    }
                case 104:
                    {
                        gameCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((IGameCard dCard_) => dCard_.MyRace == Card.Race.Mercenaries);
                        break;
                    }
                case 105:
                    {
                        gameCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((IGameCard dCard_) => dCard_.MyRace == Card.Race.Humans);
                        break;
                    }
                case 109:
                    {
                        List<IGameCard> allCardsOnTheBattleFields1 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                        for (int v = 0; v < allCardsOnTheBattleFields1.Count; v++)
                        {
                            if (allCardsOnTheBattleFields1[v].IsSummoned)
                            {
                                gameCards.Add(allCardsOnTheBattleFields1[v]);
                            }
                        }
                        break;
                    }
                case 110:
                    {
                        gameCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((IGameCard dCard_) => dCard_.MyAffiliation == Card.Affiliation.Intelligence);
                        break;
                    }
                case 112:
                    {
                        foreach (UserObject.Owner owner2 in new UserObject.Owner[] { UserObject.Owner.Player1, UserObject.Owner.Player2 })
                        {
                            // Ability 112: every card in both players' active-spells sections,
                            // Player1 first.
                            foreach (IGameCard card in OwnerTools.GetBoard(owner2).MyActiveSpellsSection.Cards)
                            {
                                gameCards.Add(card);
                            }
                        }
                        break;
                    }
                case 122:
                    {
                        List<IGameCard> allCardsOnTheBattleFields2 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                        for (int w = 0; w < allCardsOnTheBattleFields2.Count; w++)
                        {
                            // Ability 122: every battlefield card this_ can affect, itself
                            // included.
                            if (!GameCardFunctions.GetCanBeAffectedBy(allCardsOnTheBattleFields2[w], _this_))
                            {
                                continue;
                            }
                            gameCards.Add(allCardsOnTheBattleFields2[w]);
                        }
                        break;
                    }
                // The tutorial's Innkeeper hero gives its +2 to one of these: its player's units.
                case 1011:
                case 124:
                    {
                        List<IGameCard> cards14 = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(_this_.Player));
                        for (int x = 0; x < cards14.Count; x++)
                        {
                            // Abilities 1011 and 124: cards on the owner's battlefield that this_
                            // can affect.
                            if (!GameCardFunctions.GetCanBeAffectedBy(cards14[x], _this_))
                            {
                                continue;
                            }
                            gameCards.Add(cards14[x]);
                        }
                        break;
                    }
                case 127:
                    {
                        foreach (UserObject.Owner player2 in new UserObject.Owner[] { UserObject.Owner.Player1, UserObject.Owner.Player2 })
                        {
                            List<IGameCard> cards15 = RWUtils.GetStrongestCards(UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(player2)), (IGameCard dCard_) => GameCardFunctions.GetCanBeAffectedBy(dCard_, _this_), null, _this_, false);
                            gameCards.AddRange(cards15);
                        }
                        break;
                    }
                case 129:
                    {
                        List<IGameCard> cards16 = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)));
                        for (int y = 0; y < cards16.Count; y++)
                        {
                            // Ability 129: affectable cards on the opponent's battlefield.
                            if (!GameCardFunctions.GetCanBeAffectedBy(cards16[y], _this_))
                            {
                                continue;
                            }
                            gameCards.Add(cards16[y]);
                        }
                        break;
                    }
                case 131:
                    {
                        List<IGameCard> allCardsOnTheBattleFields3 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                        for (int z = 0; z < allCardsOnTheBattleFields3.Count; z++)
                        {
                            // Abilities 131 and 146: affectable Mercenaries on either battlefield.
                            if (allCardsOnTheBattleFields3[z].MyRace != Card.Race.Mercenaries || !GameCardFunctions.GetCanBeAffectedBy(allCardsOnTheBattleFields3[z], _this_))
                            {
                                continue;
                            }
                            gameCards.Add(allCardsOnTheBattleFields3[z]);
                        }
                        break;
                    }
                case 133:
                    {
                        // Abilities 133 and 154: summoned cards on the owner's battlefield, with
                        // no affectability check.
                        gameCards = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(_this_.Player)).FindAll((IGameCard dCard_) => dCard_.IsSummoned);
                        break;
                    }
                case 143:
                    {
                        List<IGameCard> cards17 = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)));
                        for (int aa = 0; aa < cards17.Count; aa++)
                        {
                            // Ability 143: opponent cards with more than 9 power points, other
                            // than this_. A card with 10 passes; one with 9 does not.
                            if (GameCardFunctions.GetPowerPoints(cards17[aa]) <= 9 || cards17[aa] == _this_)
                            {
                                continue;
                            }
                            gameCards.Add(cards17[aa]);
                        }
                        break;
                    }
                case 144:
                    {
                        // Ability 144: the same Monsters as ability 14, added with AddRange.
                        gameCards.AddRange(GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((IGameCard dCard_) => dCard_.MyRace == Card.Race.Monsters));
                        break;
                    }
                case 145:
                    {
                        // Ability 145: the opponent's whole deck, copied into the result.
                        gameCards.AddRange(OwnerTools.GetDeck(OwnerTools.GetOpponent(_this_.Player)).Cards);
                        break;
                    }
                case 146:
                    {
                        List<IGameCard> allCardsOnTheBattleFields4 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                        for (int ab = 0; ab < allCardsOnTheBattleFields4.Count; ab++)
                        {
                            if (allCardsOnTheBattleFields4[ab].MyRace != Card.Race.Mercenaries || !GameCardFunctions.GetCanBeAffectedBy(allCardsOnTheBattleFields4[ab], _this_))
                            {
                                continue;
                            }
                            gameCards.Add(allCardsOnTheBattleFields4[ab]);
                        }
                        break;
                    }
                case 149:
                    {
                        // Ability 149 has a case of its own, so it returns an empty list without
                        // calling onNoCaseFound_.
                        break;
                    }
                case 150:
                    {
                        List<IGameCard> cards18 = OwnerTools.GetHand(OwnerTools.GetOpponent(_this_.Player)).Cards;
                        for (int ac = 0; ac < cards18.Count; ac++)
                        {
                            if (GameCardFunctions.IsSpell(cards18[ac]))
                            {
                                gameCards.Add(cards18[ac]);
                            }
                        }
                        break;
                    }
                case 152:
                    {
                        List<IGameCard> allCardsOnTheBattleFields5 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                        for (int ad = 0; ad < allCardsOnTheBattleFields5.Count; ad++)
                        {
                            // Ability 152: every affectable battlefield card except this_.
                            if (allCardsOnTheBattleFields5[ad] == _this_ || !GameCardFunctions.GetCanBeAffectedBy(allCardsOnTheBattleFields5[ad], _this_))
                            {
                                continue;
                            }
                            gameCards.Add(allCardsOnTheBattleFields5[ad]);
                        }
                        break;
                    }
                case 154:
                    {
                        gameCards = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(_this_.Player)).FindAll((IGameCard dCard_) => dCard_.IsSummoned);
                        break;
                    }
                case 157:
                    {
                        // Ability 157: deck cards whose card id is 116, 117 or 118.
                        gameCards = OwnerTools.GetDeck(_this_.Player).Cards.FindAll((IGameCard dCard_) => dCard_.ID == 116 || dCard_.ID == 117 || dCard_.ID == 118);
                        break;
                    }
                case 159:
                    {
                        List<IGameCard> allCardsOnTheBattleFields6 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((IGameCard dCard_) => dCard_.IsSummoned);
                        // The count check does not change the result, since an empty match would
                        // add nothing anyway.
                        if (allCardsOnTheBattleFields6.Count > 0)
                        {
                            gameCards.AddRange(allCardsOnTheBattleFields6);
                        }
                        break;
                    }
                case 160:
                    {
                        List<IGameCard> cards20 = OwnerTools.GetDeck(_this_.Player).Cards;
                        for (int af = 0; af < cards20.Count; af++)
                        {
                            // Ability 160: Mercenary spells in the owner's deck.
                            if (cards20[af].MyRace != Card.Race.Mercenaries || !GameCardFunctions.IsSpell(cards20[af]))
                            {
                                continue;
                            }
                            gameCards.Add(cards20[af]);
                        }
                        break;
                    }
                case 163:
                    {
                        foreach (UserObject.Owner player3 in new UserObject.Owner[] { UserObject.Owner.Player1, UserObject.Owner.Player2 })
                        {
                            // Ability 163: affectable cards in both Strength sections. A missing
                            // section is logged, and the other side is still read.
                            IBattleFieldSection extremeClickableSectionBasedOnAffinity1 = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(player3), Card.Affiliation.Strength);
                            if (extremeClickableSectionBasedOnAffinity1 == null)
                            {
                                RWDebug.LogError("section_ is null!");
                            }
                            else
                            {
                                List<IGameCard> cards21 = extremeClickableSectionBasedOnAffinity1.Cards;
                                for (int ag = 0; ag < cards21.Count; ag++)
                                {
                                    if (GameCardFunctions.GetCanBeAffectedBy(cards21[ag], _this_))
                                    {
                                        gameCards.Add(cards21[ag]);
                                    }
                                }
                            }
                        }
                        break;
                    }
                case 165:
                    {
                        IBattleFieldSection section2 = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(_this_.Player), _this_.MyAffiliation);
                        if (section2 == null)
                        {
                            RWDebug.LogError("section_ is null!");
                        }
                        else
                        {
                            // Ability 165: summoned cards in the owner's section of this_'s
                            // affiliation, with this_ left out.
                            gameCards.AddRange(section2.Cards.FindAll((IGameCard dCard_) => dCard_ != _this_ && dCard_.IsSummoned));
                        }
                        break;
                    }
                case 166:
                    {
                        List<IGameCard> cards22 = OwnerTools.GetHand(OwnerTools.GetOpponent(_this_.Player)).Cards;
                        for (int ah = 0; ah < cards22.Count; ah++)
                        {
                            if (GameCardFunctions.IsSpell(cards22[ah]))
                            {
                                gameCards.Add(cards22[ah]);
                            }
                        }
                        break;
                    }
                case 175:
                    {
                        foreach (UserObject.Owner owner3 in new UserObject.Owner[] { UserObject.Owner.Player1, UserObject.Owner.Player2 })
                        {
                            if (OwnerTools.GetDeck(owner3).Cards.Count == 0)
                            {
                                continue;
                            }
                            IGameCard item = OwnerTools.GetDeck(owner3).Cards[0];
                            if (item == null)
                            {
                                continue;
                            }
                            gameCards.Add(item);
                        }
                        break;
                    }
                case 177:
                    {
                        // Ability 177: the owner's battlefield cards other than this_.
                        gameCards = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(_this_.Player)).FindAll((IGameCard dCard_) => dCard_ != _this_);
                        break;
                    }
                case 179:
                    {
                        // Ability 179: deck cards whose id is in Constants.DRAGONS_IDS and that
                        // can be placed on the battlefield.
                        gameCards = OwnerTools.GetDeck(_this_.Player).Cards.FindAll((IGameCard dCard_) => Array.IndexOf(Constants.DRAGONS_IDS, dCard_.ID) >= 0 && GameCardFunctions.GetCanBePlacedOnTheBattleField(dCard_));
                        break;
                    }
                case 180:
                    {
                        // Ability 180: battlefield cards whose card id is 180, 45 or 50, including
                        // this_ when its card id is one of them. The battlefields are read through
                        // RWUtils.GManager.
                        int[] numArray = new int[] { 180, 45, 50 };
                        gameCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(RWUtils.GManager).FindAll((IGameCard dCard_) => Array.IndexOf(numArray, dCard_.ID) >= 0);
                        break;
                    }
                case 186:
                    {
                        gameCards = GameManagerFunctions.GetAllCardsOnTheBattleFields(RWUtils.GManager).FindAll((IGameCard dCard_) => dCard_.IsSummoned);
                        break;
                    }
                case 2010:
                    {
                        List<IGameCard> cards23 = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)));
                        for (int aj = 0; aj < cards23.Count; aj++)
                        {
                            // Ability 2010: affectable opponent cards with at most 2 power points,
                            // whose affiliation's section on this_'s battlefield accepts cards.
                            if (GameCardFunctions.GetPowerPoints(cards23[aj]) <= 2 && GameCardFunctions.GetCanBeAffectedBy(cards23[aj], _this_) && BattleFieldSectionFunctions.GetCanBePlacedOn(UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(_this_.Player), cards23[aj].MyAffiliation)))
                            {
                                gameCards.Add(cards23[aj]);
                            }
                        }
                        break;
                    }
                case 2077:
                    {
                        // Ability 2077: all of the owner's battlefield cards.
                        gameCards = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(_this_.Player));
                        break;
                    }
                case 2095:
                    {
                        List<IGameCard> allCardsOnTheBattleFields8 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                        for (int ak = 0; ak < allCardsOnTheBattleFields8.Count; ak++)
                        {
                            // Ability 2095: other affectable battlefield cards that have no
                            // ability.
                            if (allCardsOnTheBattleFields8[ak] == _this_ || !GameCardFunctions.GetCanBeAffectedBy(allCardsOnTheBattleFields8[ak], _this_) || GameCardFunctions.GetBHasAbility(allCardsOnTheBattleFields8[ak]))
                            {
                                continue;
                            }
                            gameCards.Add(allCardsOnTheBattleFields8[ak]);
                        }
                        break;
                    }
                case 3188:
                    {
                        // Ability 3188: Mercenary spells in the owner's hand.
                        gameCards = OwnerTools.GetHand(_this_.Player).Cards.FindAll((IGameCard dCard_) => GameCardFunctions.IsSpell(dCard_) && dCard_.MyRace == Card.Race.Mercenaries);
                        break;
                    }
                case 3200:
                    {
                        List<IGameCard> allCardsOnTheBattleFields9 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                        for (int al = 0; al < allCardsOnTheBattleFields9.Count; al++)
                        {
                            // Ability 3200: all affectable battlefield cards, this_ included.
                            if (GameCardFunctions.GetCanBeAffectedBy(allCardsOnTheBattleFields9[al], _this_))
                            {
                                gameCards.Add(allCardsOnTheBattleFields9[al]);
                            }
                        }
                        break;
                    }
                case 3203:
                    {
                        gameCards = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(OwnerTools.GetOpponent(_this_.Player)));
                        break;
                    }
                default:
                    {
                        // The default branch still handles 211, 217 and 2025 through an if chain
                        // before falling back to onNoCaseFound_. For 211 it takes the summoned
                        // cards in the owner's section of this_'s affiliation; an invalid section
                        // leaves the list empty.
                        if (_this_.MyAbility.ID == 211)
                        {
                            IBattleFieldSection extremeClickableSectionBasedOnAffinity2 = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(_this_.Player), _this_.MyAffiliation);
                            if (RWUtils.IsValid(extremeClickableSectionBasedOnAffinity2, "1693 section_"))
                            {
                                gameCards = extremeClickableSectionBasedOnAffinity2.Cards.FindAll((IGameCard dCard_) => dCard_.IsSummoned);
                            }
                            break;
                        }
                        else if (_this_.MyAbility.ID == 217)
                        {
                            // Ability 217: Strength-affiliated cards within the owner's section of
                            // this_'s affiliation.
                            IBattleFieldSection extremeClickableSectionBasedOnAffinity3 = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(_this_.Player), _this_.MyAffiliation);
                            if (extremeClickableSectionBasedOnAffinity3 == null)
                            {
                                RWDebug.LogError("section_ is null!");
                            }
                            else
                            {
                                gameCards.AddRange(extremeClickableSectionBasedOnAffinity3.Cards.FindAll((IGameCard dCard_) => dCard_.MyAffiliation == Card.Affiliation.Strength));
                            }
                            break;
                        }
                        else if (_this_.MyAbility.ID == 2025)
                        {
                            // Ability 2025: other affectable Humans on either battlefield.
                            List<IGameCard> allCardsOnTheBattleFields7 = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance());
                            for (int ai = 0; ai < allCardsOnTheBattleFields7.Count; ai++)
                            {
                                if (allCardsOnTheBattleFields7[ai] == _this_ || allCardsOnTheBattleFields7[ai].MyRace != Card.Race.Humans || !GameCardFunctions.GetCanBeAffectedBy(allCardsOnTheBattleFields7[ai], _this_))
                                {
                                    continue;
                                }
                                gameCards.Add(allCardsOnTheBattleFields7[ai]);
                            }
                            break;
                        }
                        else
                        {
                            // Any other id runs the callback and keeps the list empty.
                            if (onNoCaseFound_ != null)
                            {
                                onNoCaseFound_();
                            }
                            break;
                        }
                    }
            }
            return gameCards;
        }


        #endregion

        #region Params

        /// <summary>
        /// Plain data of one ability. The copy constructor shares its reference fields with the
        /// source; Ability keeps its own instance made by GetCopy.
        /// </summary>
        public class Params
        {
            /// <summary>
            /// This id is the key into ParamsCollection and the id that the delegate lookups by id
            /// receive.
            /// </summary>
            public int id;
            /// <summary>
            /// HasAbility compares this field against AbilityDelegates.NoAbilityDelegate.
            /// </summary>
            public AbilityDelegates.AbilityDelegate myDelegate;
            public AbilityPassive.AbilityPassiveDelegate myPassiveDelegate;
            public string name;
            public string description;
            public InfluenceMethod influenceMethod;
            public ActivationMethod activationMethod;
            public ApplyingOrder applyingOrder;
            /// <summary>
            /// Both constructors set this non-null.
            /// </summary>
            public ClickPermissions clickPermissions;
            /// <summary>
            /// Entry n-1 holds the text of option n, as GetOptionDescription reads it.
            /// </summary>
            public List<string> battleFormationDescriptions;
            /// <summary>
            /// SyncTextsWithGlobalParamsCollection refreshes this field together with the texts.
            /// </summary>
            public string abilityHistoryTicket;
            public List<GameEnlargedCardExtraInfo.Type> enlargedCardExtraInfos;
            public bool isPermanentPassive;

            public Params()
            {
                // These defaults make HasAbility false: the id is NO_ABILITY and the routine is
                // the no-ability one.
                id = NO_ABILITY;
                myDelegate = AbilityDelegates.NoAbilityDelegate;
                myPassiveDelegate = AbilityPassiveDelegates.NoAbilityPassiveDelegate;
                name = String.Empty;
                description = String.Empty;
                battleFormationDescriptions = new List<string>();
                abilityHistoryTicket = String.Empty;
                enlargedCardExtraInfos = new List<GameEnlargedCardExtraInfo.Type>();
                clickPermissions = new ClickPermissions();
            }

            /// <summary>
            /// The copy shares clickPermissions, battleFormationDescriptions and
            /// enlargedCardExtraInfos with the source by reference. Use GetCopy when they must be
            /// independent.
            /// </summary>
            public Params(Params params_) : this()
            {
                // A null source keeps the defaults set by this().
                if (params_ == null)
                {
                    return;
                }

                id = params_.id;
                myDelegate = params_.myDelegate;
                myPassiveDelegate = params_.myPassiveDelegate;
                name = params_.name;
                description = params_.description;
                influenceMethod = params_.influenceMethod;
                activationMethod = params_.activationMethod;
                applyingOrder = params_.applyingOrder;
                clickPermissions = params_.clickPermissions;
                battleFormationDescriptions = params_.battleFormationDescriptions;
                abilityHistoryTicket = params_.abilityHistoryTicket;
                enlargedCardExtraInfos = params_.enlargedCardExtraInfos;
                isPermanentPassive = params_.isPermanentPassive;
            }

            /// <summary>
            /// True when the ability has a routine of its own.
            /// </summary>
            public bool HasAbility
            {
                get
                {
                    // All three tests must pass, so a Params with id 5 but the default routine
                    // still reports false. The cast turns the method group into a delegate, so the
                    // comparison uses delegate equality, which matches on target and method.
                    return id != NO_ABILITY && myDelegate != null && myDelegate != (AbilityDelegates.AbilityDelegate)AbilityDelegates.NoAbilityDelegate;
                }
            }

            /// <summary>
            /// A copy with its own lists and click permissions, so a card can change them without
            /// touching the shared entry.
            /// </summary>
            public Params GetCopy()
            {
                // It starts from the shallow copy constructor and then swaps in new lists and new
                // permissions. Strings, enums and delegates stay shared.
                Params copy_ = new Params(this);

                if (battleFormationDescriptions != null)
                {
                    copy_.battleFormationDescriptions = new List<string>(battleFormationDescriptions);
                }
                if (enlargedCardExtraInfos != null)
                {
                    copy_.enlargedCardExtraInfos = new List<GameEnlargedCardExtraInfo.Type>(enlargedCardExtraInfos);
                }
                if (clickPermissions != null)
                {
                    // ClickPermissions' copy constructor gives new affiliation lists but keeps the
                    // same condition predicates.
                    copy_.clickPermissions = new ClickPermissions(clickPermissions);
                }

                return copy_;
            }

            public string GetPrint()
            {
                // The dump leaves out the passive routine, the history ticket, the extra infos and
                // isPermanentPassive.
                StringBuilder sb = new StringBuilder();

                sb.Append(" --- Start - Ability.Params.Print ---");
                sb.Append("\n id: " + id);
                sb.Append("\n delegate: " + myDelegate);
                sb.Append("\n name: " + name);
                sb.Append("\n description: " + description);
                sb.Append("\n influenceMethod: " + influenceMethod);
                sb.Append("\n activationMethod: " + activationMethod);
                sb.Append("\n applyingOrder: " + applyingOrder);
                sb.Append("\n clickPermissions: \n  " + ((clickPermissions == null) ? "none" : clickPermissions.GetPrint()));
                sb.Append("\n battleFormationDescriptions: \n  " + ((battleFormationDescriptions == null) ? "none" : string.Join(", ", battleFormationDescriptions)));
                sb.Append("\n --- End - Ability.Params.Print ---");

                return sb.ToString();
            }

            /// <summary>
            /// Returns the stored instance itself, so edits to it affect every later lookup. An
            /// unknown id yields fresh Params with id -1 and the no-ability routines.
            /// </summary>
            public static Params GetByID(int id_)
            {
                Params params_;
                if (ParamsCollection.TryGetValue(id_, out params_))
                {
                    return params_;
                }

                // The fresh Params is not added to ParamsCollection, so each unknown lookup gives
                // a new object.
                return new Params();
            }

            /// <summary>
            /// number_ is 1-based, so 1 reads entry 0. An invalid list or index gives an empty text.
            /// </summary>
            public string GetOptionDescription(int number_)
            {
                string result_ = String.Empty;
                // Out-of-range numbers fall back to the empty text: 0 gives index -1, and 4 with
                // three descriptions gives index 3.
                int index_ = number_ - 1;

                if (battleFormationDescriptions != null && index_ >= 0 && index_ < battleFormationDescriptions.Count)
                {
                    result_ = battleFormationDescriptions[index_];
                }

                return result_.ClearQuates();
            }

            /// <summary>
            /// A null condition includes every ability. Each ability key is also looked up as a
            /// card id, and the predicate sees a copy of those card params.
            /// </summary>
            public static List<Params> GetByCondition(Predicate<Card.Params> condition_)
            {
                List<Params> resultParams_ = new List<Params>();

                foreach (KeyValuePair<int, Params> pair_ in ParamsCollection)
                {
                    // The card params for a key may be null; GetUnitsWithAbility's condition
                    // checks for that before reading them.
                    if (condition_ == null || condition_(Card.Params.GetCopyByID(pair_.Key)))
                    {
                        // The result holds the collection's own instances, not copies, in the
                        // dictionary's enumeration order.
                        resultParams_.Add(pair_.Value);
                    }
                }

                return resultParams_;
            }

            /// <summary>
            /// Keeps only units that have an ability of their own: no spells, no heroes, no ids
            /// in Constants.ExcludedIDs. extraCondition_ runs only on non-null params.
            /// </summary>
            public static List<Params> GetUnitsWithAbility(Predicate<Card.Params> extraCondition_ = null)
            {
                return GetByCondition((dParams_) =>
                {
                    // The checks short-circuit left to right, so extraCondition_ runs before the
                    // ability checks. It can therefore see cards that are rejected afterwards for
                    // lacking an ability or for an ability id in Constants.ExcludedIDs.
                    return dParams_ != null &&
                        dParams_.affiliation != Card.Affiliation.Spell &&
                        dParams_.affiliation != Card.Affiliation.Hero &&
                        (extraCondition_ == null || extraCondition_(dParams_)) &&
                        dParams_.abilityParams != null &&
                        dParams_.abilityParams.HasAbility &&
                        !Constants.ExcludedIDs.Contains(dParams_.abilityParams.id);
                });
            }
        }

        #endregion

        #region Click Permissions

        /// <summary>
        /// Tells GetCanBeClicked which cards an ability waiting for a choice may target. In both
        /// dictionaries the key true covers cards whose owner has the turn and false covers the
        /// other player's. Each list holds the affiliations allowed there.
        /// </summary>
        public class ClickPermissions
        {

            /// <summary>
            /// prop[0]: agility-enemy / prop[1]: intelligence-enemy / prop[2]: strength-enemy < br />
            /// prop[3]: agility-my / prop[4]: intelligence-my / prop[5]: strength-my < br />
            /// prop[6]: agility-enemy(section) / prop[7]: agility-my(section) / ...
            /// </summary>
            public readonly Dictionary<bool, List<Card.Affiliation>> allowed_battleField_sections;            
            
            /// <summary>
            /// prop[0]: agility-enemy / prop[1]: intelligence-enemy / prop[2]: strength-enemy < br />
            /// prop[3]: agility-my / prop[4]: intelligence-my / prop[5]: strength-my < br />
            /// prop[6]: agility-enemy(section) / prop[7]: agility-my(section) / ...
            /// </summary>
            public readonly Dictionary<bool, List<Card.Affiliation>> allowed_battleField_cards;            

            /// <summary>
            /// These zone flags are returned as they are by GetCanBeClicked for a card in the
            /// matching zone and side.
            /// </summary>
            public bool deck_opponent;            
            public bool deck_self;
            public bool graveyard_opponent;            
            public bool graveyard_self;
            public bool hand_cards_opponent;
            public bool hand_cards_self;
            /// <summary>
            /// When this is false, immune cards cannot be clicked.
            /// </summary>
            public bool immuned;

            /// <summary>
            /// Both conditions default to always true. GetCanBeClicked tests extraCardCondition
            /// only after the option-card rule.
            /// </summary>
            public Predicate<IGameCard> extraCardCondition;
            public Predicate<IBattleFieldSection> extraSectionCondition;

            public ClickPermissions()
            {
                // Both dictionaries get both keys with empty lists, so no battlefield card or
                // section is allowed until the lists are filled.
                allowed_battleField_sections = new Dictionary<bool, List<Card.Affiliation>>();
                allowed_battleField_cards = new Dictionary<bool, List<Card.Affiliation>>();

                extraCardCondition = (dCard_) => true;
                extraSectionCondition = (dSection_) => true;

                allowed_battleField_sections[true] = new List<Card.Affiliation>();
                allowed_battleField_sections[false] = new List<Card.Affiliation>();
                allowed_battleField_cards[true] = new List<Card.Affiliation>();
                allowed_battleField_cards[false] = new List<Card.Affiliation>();
            }

            /// <summary>
            /// Copies the flags and the conditions, with lists of its own, so the copy can change
            /// without touching the source.
            /// </summary>
            public ClickPermissions(ClickPermissions other_) : this()
            {
                if (other_ == null)
                {
                    return;
                }

                // ContainsKey guards against a source built from an empty bool array, whose
                // dictionaries have no keys. This copy keeps both keys either way.
                foreach (bool key_ in new bool[] { true, false })
                {
                    if (other_.allowed_battleField_sections.ContainsKey(key_))
                    {
                        allowed_battleField_sections[key_].AddRange(other_.allowed_battleField_sections[key_]);
                    }
                    if (other_.allowed_battleField_cards.ContainsKey(key_))
                    {
                        allowed_battleField_cards[key_].AddRange(other_.allowed_battleField_cards[key_]);
                    }
                }

                deck_opponent = other_.deck_opponent;
                deck_self = other_.deck_self;
                graveyard_opponent = other_.graveyard_opponent;
                graveyard_self = other_.graveyard_self;
                hand_cards_opponent = other_.hand_cards_opponent;
                hand_cards_self = other_.hand_cards_self;
                immuned = other_.immuned;
                // The predicates are delegates and are shared with the source, not cloned.
                extraCardCondition = other_.extraCardCondition;
                extraSectionCondition = other_.extraSectionCondition;
            }

            /// <summary>
            /// Reads 19 entries. Entries 0-2 allow enemy cards of Agility, Intelligence and
            /// Strength, and 3-5 the turn player's own. Entries 6-11 alternate enemy and own
            /// sections for Agility, Intelligence and Strength, and 12-18 set the zone flags and
            /// immuned. With entry 7 true, the own Agility section is allowed. An empty array
            /// returns early, leaving no dictionary keys and every flag false.
            /// </summary>
            public ClickPermissions(bool[] boolsArray_)
            {
                allowed_battleField_sections = new Dictionary<bool, List<Card.Affiliation>>();
                allowed_battleField_cards = new Dictionary<bool, List<Card.Affiliation>>();

                extraCardCondition = (dCard_) => true;
                extraSectionCondition = (dSection_) => true;

                if (boolsArray_.Length == 0)
                {
                    return;
                }

                allowed_battleField_sections[true] = new List<Card.Affiliation>();
                allowed_battleField_sections[false] = new List<Card.Affiliation>();
                allowed_battleField_cards[true] = new List<Card.Affiliation>();
                allowed_battleField_cards[false] = new List<Card.Affiliation>();

                if (boolsArray_[0]) { allowed_battleField_cards[false].Add(Card.Affiliation.Agility); }
                if (boolsArray_[1]) { allowed_battleField_cards[false].Add(Card.Affiliation.Intelligence); }
                if (boolsArray_[2]) { allowed_battleField_cards[false].Add(Card.Affiliation.Strength); }
                if (boolsArray_[3]) { allowed_battleField_cards[true].Add(Card.Affiliation.Agility); }
                if (boolsArray_[4]) { allowed_battleField_cards[true].Add(Card.Affiliation.Intelligence); }
                if (boolsArray_[5]) { allowed_battleField_cards[true].Add(Card.Affiliation.Strength); }

                if (boolsArray_[6]) { allowed_battleField_sections[false].Add(Card.Affiliation.Agility); }
                if (boolsArray_[7]) { allowed_battleField_sections[true].Add(Card.Affiliation.Agility); }
                if (boolsArray_[8]) { allowed_battleField_sections[false].Add(Card.Affiliation.Intelligence); }
                if (boolsArray_[9]) { allowed_battleField_sections[true].Add(Card.Affiliation.Intelligence); }
                if (boolsArray_[10]) { allowed_battleField_sections[false].Add(Card.Affiliation.Strength); }
                if (boolsArray_[11]) { allowed_battleField_sections[true].Add(Card.Affiliation.Strength); }


                deck_opponent = boolsArray_[12];
                deck_self = boolsArray_[13];
                graveyard_opponent = boolsArray_[14];
                graveyard_self = boolsArray_[15];
                hand_cards_opponent = boolsArray_[16];
                hand_cards_self = boolsArray_[17];
                immuned = boolsArray_[18];
            }

            /// <summary>
            /// Each affiliation block prints only when its key exists, so permissions built from an
            /// empty array print only the flags.
            /// </summary>
            public string GetPrint()
            {
                var sb = new StringBuilder();

                sb.Append("--- ClickPermissions ---");
                sb.Append("\n deck_opponent: " + deck_opponent);
                sb.Append("\n deck_self: " + deck_self);
                sb.Append("\n graveyard_opponent: " + graveyard_opponent);
                sb.Append("\n graveyard_self: " + graveyard_self);
                sb.Append("\n hand_cards_opponent: " + hand_cards_opponent);
                sb.Append("\n hand_cards_self: " + hand_cards_self);
                sb.Append("\n immuned: " + immuned);

                if (allowed_battleField_cards.ContainsKey(true))
                {
                    sb.Append("\n Cards(" + Card.Affiliation.Strength + ") self: " + allowed_battleField_cards[true].Contains(Card.Affiliation.Strength));
                    sb.Append("\n Cards(" + Card.Affiliation.Agility + ") self: " + allowed_battleField_cards[true].Contains(Card.Affiliation.Agility));
                    sb.Append("\n Cards(" + Card.Affiliation.Intelligence + ") self: " + allowed_battleField_cards[true].Contains(Card.Affiliation.Intelligence));
                }

                if (allowed_battleField_cards.ContainsKey(false))
                {
                    sb.Append("\n Cards(" + Card.Affiliation.Strength + ") opponent: " + allowed_battleField_cards[false].Contains(Card.Affiliation.Strength));
                    sb.Append("\n Cards(" + Card.Affiliation.Agility + ") opponent: " + allowed_battleField_cards[false].Contains(Card.Affiliation.Agility));
                    sb.Append("\n Cards(" + Card.Affiliation.Intelligence + ") opponent: " + allowed_battleField_cards[false].Contains(Card.Affiliation.Intelligence));
                }

                if (allowed_battleField_sections.ContainsKey(true))
                {
                    sb.Append("\n BattleFieldSeciton(" + Card.Affiliation.Strength + ") self: " + allowed_battleField_sections[true].Contains(Card.Affiliation.Strength));
                    sb.Append("\n BattleFieldSeciton(" + Card.Affiliation.Agility + ") self: " + allowed_battleField_sections[true].Contains(Card.Affiliation.Agility));
                    sb.Append("\n BattleFieldSeciton(" + Card.Affiliation.Intelligence + ") self: " + allowed_battleField_sections[true].Contains(Card.Affiliation.Intelligence));
                }

                if (allowed_battleField_sections.ContainsKey(false))
                {
                    sb.Append("\n BattleFieldSeciton(" + Card.Affiliation.Strength + ") opponent: " + allowed_battleField_sections[false].Contains(Card.Affiliation.Strength));
                    sb.Append("\n BattleFieldSeciton(" + Card.Affiliation.Agility + ") opponent: " + allowed_battleField_sections[false].Contains(Card.Affiliation.Agility));
                    sb.Append("\n BattleFieldSeciton(" + Card.Affiliation.Intelligence + ") opponent: " + allowed_battleField_sections[false].Contains(Card.Affiliation.Intelligence));
                }

                return sb.ToString();
            }

            /// <summary>
            /// The checks run in a fixed order. A dummy card, an auto-played card flagged as
            /// excluded, and a card with interaction prevented are rejected first. An available
            /// option card on its owner's turn is accepted before the extra condition and immunity
            /// are tested. After that, the card's zone and side decide. A card in none of the four
            /// zones tested gives false.
            /// </summary>
            public bool GetCanBeClicked(IGameCard card_)
            {
                // Each early return logs its reason through RWDebug.DeepLog, but only in debug
                // builds.
                if (card_.IsDummy())
                {
                    if (RWDebug.IsDebug) { RWDebug.DeepLog("Ability.ClickPermissions.GetCanBeClicked: return false because: card_.IsDummy()) ||| card_ details: " + card_.GetHistoryForDebuggingLog()); }
                    return false;
                }
                if (card_.BPlayAbilityAutomatically && card_.BExcludeFromBeenAutoClicked)
                {
                    if (RWDebug.IsDebug) { RWDebug.DeepLog("Ability.ClickPermissions.GetCanBeClicked: return false because: card_.BPlayAbilityAutomatically && card_.BExcludeFromBeenAutoclicked ||| card_ details: " + card_.GetHistoryForDebuggingLog()); }
                    return false;
                }
                if (card_.BPreventInteraction)
                {
                    if (RWDebug.IsDebug) { RWDebug.DeepLog("Ability.ClickPermissions.GetCanBeClicked: return false because: card_.BPreventInteraction ||| card_ details: " + card_.GetHistoryForDebuggingLog()); }
                    return false;
                }
                // This early accept bypasses both extraCardCondition and the immunity check.
                if (card_.IsAvailableOptionCard && card_.IsOwnerTurn())
                {
                    if (RWDebug.IsDebug) { RWDebug.DeepLog("Ability.ClickPermissions.GetCanBeClicked: return true because: card_.IsAvailableOptionCard && card_.IsOwnerTurn() ||| card_ details: " + card_.GetHistoryForDebuggingLog()); }
                    return true;
                }
                if (!extraCardCondition(card_))
                {
                    if (RWDebug.IsDebug) { RWDebug.DeepLog("Ability.ClickPermissions.GetCanBeClicked: return false because: !extraCardCondition(card_) ||| card_ details: " + card_.GetHistoryForDebuggingLog()); }
                    return false;
                }
                // An immune card passes this point only when immuned is set.
                if (card_.IsImmuned && !immuned)
                {
                    if (RWDebug.IsDebug) { RWDebug.DeepLog("Ability.ClickPermissions.GetCanBeClicked: return false because: card_.IsImmuned and !immuned ||| card_ details: " + card_.GetHistoryForDebuggingLog()); }
                    return false;
                }

                // On its owner's turn a card is judged by the self flags and the true lists,
                // otherwise by the opponent flags and the false lists. For example, a hand card
                // whose owner is not on turn returns hand_cards_opponent.
                if (card_.IsOwnerTurn())
                {
                    if (card_.InHand())
                    {
                        return hand_cards_self;
                    }

                    if (card_.InBattleField())
                    { 
                        // Battlefield cards are allowed by affiliation: a Strength unit on the
                        // turn player's side needs Strength in the true list.
                        return allowed_battleField_cards[true].Contains(card_.MyAffiliation);
                    }

                    if (card_.GetInGraveyard())
                    {
                        return graveyard_self;
                    }

                    if (card_.GetInDeck())
                    {
                        return deck_self;
                    }
                }
                else
                {
                    if (card_.InHand())
                    {
                        return hand_cards_opponent;
                    }

                    if (card_.InBattleField())
                    {
                         return allowed_battleField_cards[false].Contains(card_.MyAffiliation);
                    }

                    if (card_.GetInGraveyard())
                    {
                        return graveyard_opponent;
                    }

                    if (card_.GetInDeck())
                    {
                        return deck_opponent;
                    }
                }               

                return false;
            }

        }

        #endregion
    }
}
