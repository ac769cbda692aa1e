/*
 * Holds an ability's configuration, the rules for which cards a player may click while an ability
 * resolves, and several ability effects. Params carries an ability's id, delegates, texts and
 * click permissions; its static lookups scan the shared ParamsCollection by id or by a predicate
 * on the card params that share each key. ClickPermissions turns a flat bool array into per-side
 * affiliation lists, keyed true for the side whose turn it is and false for the other, and
 * GetCanBeClicked runs a fixed chain of checks against them. Delegates are coroutines for active
 * abilities that add visual effects and waits only when Ability.BNorm is set.
 * RegisterableDelegates are callbacks given the registering card, the card they sit on, and the
 * card that triggered them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Game
{
    public partial class Ability
    {
        public class Params
        {            

            /// <summary>
            /// Stays -1 when no ability is set; GetByID returns a fresh Params with this value when
            /// the id is not found.
            /// </summary>
            public int id;
            /// <summary>
            /// Defaults to NoAbilityDelegate, and GetUnitsWithAbility compares against it to tell
            /// cards without an active ability apart.
            /// </summary>
            public AbilityDelegate myDelegate;
            public AbilityPassiveDelegate myPassiveDelegate; 
            public string name;
            public string description;
            public InfluenceMethod influenceMethod;
            public ActivationMethod activationMethod;
            public ApplyingOrder applyingOrder;
            /// <summary>
            /// The copy constructor copies this reference, so a Params and its copies share one
            /// ClickPermissions object.
            /// </summary>
            public ClickPermissions clickPermissions;
            /// <summary>
            /// Indexed from one by GetOptionDescription, so entry 0 is option 1.
            /// </summary>
            public List<string> battleFormationDescriptions;
            public string abilityHistoryTicket;
            public List<GameEnlargedCardExtraInfo.Type> enlargedCardExtraInfos;
            public bool isPermanentPassive;

            /// <summary>
            /// Gives every reference field a non-null value, including a ClickPermissions that
            /// accepts nothing but available option cards; the enum fields and isPermanentPassive
            /// keep their default values.
            /// </summary>
            public Params()
            {
                id = -1;
                myDelegate = NoAbilityDelegate;
                myPassiveDelegate = NoAbilityPassiveDelegate;
                name = String.Empty;
                description = String.Empty;
                battleFormationDescriptions = new List<string>();
                abilityHistoryTicket = String.Empty;
                enlargedCardExtraInfos = new List<GameEnlargedCardExtraInfo.Type>();
                clickPermissions = new ClickPermissions();     
            }

            /// <summary>
            /// Copies every field from params_ by reference, so the lists and clickPermissions are
            /// shared with the source. If params_ is null, the early return leaves the defaults set
            /// above, and clickPermissions stays null, because this constructor does not create
            /// one.
            /// </summary>
            public Params(Params params_)
            {
                id = -1;
                myDelegate = NoAbilityDelegate;
                myPassiveDelegate = NoAbilityPassiveDelegate;
                name = String.Empty;
                description = String.Empty;
                battleFormationDescriptions = new List<string>();
                abilityHistoryTicket = String.Empty;
                enlargedCardExtraInfos = new List<GameEnlargedCardExtraInfo.Type>();

                // RWUtils.IsNull is given a tag string along with the value, and the constructor
                // stops here when it reports null.
                if (RWUtils.IsNull(params_, "1148"))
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
            /// Gives the copy its own battleFormationDescriptions list, but only when the source
            /// list has entries; an empty list, enlargedCardExtraInfos and clickPermissions stay
            /// shared with this instance. For example, with two descriptions, adding a third to the
            /// copy leaves this instance with two.
            /// </summary>
            public Params GetCopy()
            {
                var copy = new Params(this);

                if (battleFormationDescriptions != null && battleFormationDescriptions.Count > 0)
                {
                    copy.battleFormationDescriptions = new List<string>();
                    copy.battleFormationDescriptions.AddRange(battleFormationDescriptions);
                }

                return copy;
            }

            /// <summary>
            /// Builds multi-line debug text. A null clickPermissions or description list prints as
            /// "none" rather than throwing.
            /// </summary>
            public string GetPrint()
            {
                var sb = new StringBuilder();

                sb.Append(" --- Start - Ability.Params.Print ---");
                sb.Append("\n id: " + id);
                sb.Append("\n delegate: " + myDelegate);
                sb.Append("\n name: " + name);
                sb.Append("\n description: " + description);
                sb.Append("\n influenceMethod: " + influenceMethod);
                sb.Append("\n activastionMethod: " + activationMethod);
                sb.Append("\n applyingOrder: " + applyingOrder);
                sb.Append("\n    ------------------------------------- ");
                sb.Append("\n clickPermissions: \n  " + ((clickPermissions == null) ? "none" : clickPermissions.GetPrint()));
                sb.Append("\n    ------------------------------------- ");
                sb.Append("\n    ------------------------------------- ");
                sb.Append("\n battleFormationDescriptions: \n  " + ((battleFormationDescriptions == null) ? "none" : battleFormationDescriptions.ToPrint()));
                sb.Append("\n    ------------------------------------- ");
                sb.Append("\n --- End - Ability.Params.Print ---");

                return sb.ToString();
            }

            /// <summary>
            /// Looks the id up by walking every key. A found entry is the stored instance, so
            /// changes to it affect the collection. A missing id yields a new Params with id -1
            /// instead of null.
            /// </summary>
            public static Params GetByID(int id_)
            {
                foreach (var key in ParamsCollection.Keys)
                {
                    if (key == id_)
                    {
                        return ParamsCollection[key];
                    }
                }

                return new Ability.Params() { id = -1 };
            }

            /// <summary>
            /// number_ is one-based: passing 2 reads index 1. If the list fails the RWUtils
            /// validity or index check, the result stays empty. Either way it goes through
            /// JsonUtil.ClearQuates before it is returned.
            /// </summary>
            public string GetOptionDescription(int number_)
            {
                string result = String.Empty;
                int indexOfdDescriptions = number_ - 1;

                if (RWUtils.IsValid(battleFormationDescriptions, "1 ability params id: " + id) && RWUtils.IsIndexValid(battleFormationDescriptions, indexOfdDescriptions, "2 ability params id: " + id))
                {
                    result = battleFormationDescriptions[indexOfdDescriptions];
                }

                result = JsonUtil.ClearQuates(result);

                return result;
            }

            /// <summary>
            /// Each ParamsCollection key is also used as a card id, and the predicate sees the card
            /// params copied for that id. A null condition returns every entry. The list holds the
            /// stored Params instances, not copies.
            /// </summary>
            public static List<Params> GetByCondition(Predicate<Card.Params> condition_)
            {
                var resultParams = new List<Params>();

                foreach (var key in ParamsCollection.Keys)
                {
                    // A new card params copy is fetched for every key on each call, so the cost
                    // grows with the size of the collection.
                    if (condition_ == null || condition_(Card.Params.GetCopyByID(key)))
                    {
                        resultParams.Add(ParamsCollection[key]);
                    }
                }

                return resultParams;
            }

            /// <summary>
            /// Keeps entries whose card is neither Spell nor Hero, passes extraCondition_ if one is
            /// given, has an ability delegate other than NoAbilityDelegate, and whose ability id is
            /// not in Constants.ExcludedIDs.
            /// </summary>
            public static List<Params> GetUnitsWithAbility(Predicate<Card.Params> extraCondition_ = null)
            {
                return GetByCondition((dParams_) => 
                {
                    // The null check comes first because the checks after it read fields of
                    // dParams_. These checks read the card params' own abilityParams, not the
                    // collection entry being returned.
                    if (dParams_ != null && 
                        dParams_.affiliation != Card.Affiliation.Spell &&
                        dParams_.affiliation != Card.Affiliation.Hero &&
                        (extraCondition_ == null || extraCondition_(dParams_)) &&
                        dParams_.abilityParams.myDelegate != Ability.NoAbilityDelegate &&
                        !Constants.ExcludedIDs.Contains(dParams_.abilityParams.id))
                    {
                        return true;
                    }

                    return false;
                });
            }
        }

        public static partial class Delegates
        {
            /// <summary>
            /// When BNorm is set, shows the effect on the active hero's card and waits half a
            /// second. It then plays one random card from those the ability can influence. If there
            /// are none, it shows a no-cards effect after 2.5 seconds and ends the turn.
            /// </summary>
            public static IEnumerator ArcaneKnowledge(IGameCard this_, float delayBeforeActivation)
            {
                if (Ability.BNorm)
                {
                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.ArchmageLeshar,
                        (GameCard)OwnerTools.GetActiveHero(this_.Player).HeroCard,
                        null,
                        this_.Player);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }

                // The chosen card is played only when this list is non-empty; an empty list leads
                // to the end-turn branch.
                var cards_ = Ability.GetAbilityInfluenceableCards(this_);

                if (cards_.Count > 0)
                {
                    var card_ = AbilityLogic.GetRandomCard(this_, cards_, null, false);
                    
                    if (Ability.BNorm)
                    {
                        // The history and show calls cast to GameCard, so in the BNorm path the
                        // pick is converted with GetAsMB first. Outside that path the card
                        // returned by GetRandomCard goes straight to PlayCardImplement.
                        card_ = card_.GetAsMB();

                        GameActions.AddPlayedSpellFromDeckToMatchHistory((GameCard)this_, (GameCard)card_);
                        GameActions.SendToShowBeforeGo((GameCard)card_);
                        // The two-second wait lets the shown card stay on screen before it is
                        // played.
                        yield return CoroutinesYieldsCollection.GetForDuration(2.0f);
                    }

                    GameCardFunctions.PlayCardImplement(card_, false);
                }
                else
                {
                    if (Ability.BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.NoCardsLeftEffect,
                            null,
                            null,
                            this_.Player);
                    }

                    // Ending the turn happens only when nothing could be played, in both BNorm and
                    // non-BNorm runs.
                    GameActions.EndTurn();
                }

                yield break;
            }

            /// <summary>
            /// Acts only while the active hero's solo legend is active. It then gives each friendly
            /// Strength card a TempPowerPoints restore entry of 4. A null hero or hero card stops
            /// the coroutine without any change.
            /// </summary>
            public static IEnumerator TheLordMarshal(IGameCard this_, float delayBeforeActivation)
            {
                if (RWDebug.IsDebug)
                {
                    RWDebug.Log("Delegates.TheLordMarshal");
                }

                var hero_ = OwnerTools.GetActiveHero(this_.Player);

                if (RWUtils.IsNull(hero_, "1097")) { yield break; }
                if (hero_.IsSoloLegendActive)
                {

                    if (RWUtils.IsNull(hero_.HeroCard, "1135", false)) { yield break; }

                    // Both the returned object and its Value are checked before iterating, since
                    // either may be null.
                    var cardsWithParams = hero_.HeroCard.MyFriendlyCards.GetWithAffiliation(Card.Affiliation.Strength);

                    if (cardsWithParams != null && cardsWithParams.Value != null)
                    {
                        foreach (var dCard in cardsWithParams.Value)
                        {
                            // The entry is stored through AddRestoreParams on each card's
                            // restoreParams, with this card as the source; the power is not added
                            // directly here.
                            GameActions.AddRestoreParams(dCard.restoreParams, (GameCard)this_, (GameCard)dCard, RestoreParams.Type.TempPowerPoints, 4, true);
                        }
                    }
                }

                yield break;
            }
        }

        /// <summary>
        /// Permissions that control which cards may be clicked while an ability resolves. The
        /// bool-array constructor sets them, and GetCanBeClicked reads them.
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
            /// Only the bool-array constructor sets these flags, from indices 12 to 18; the
            /// parameterless constructor leaves all of them false.
            /// </summary>
            public readonly bool deck_opponent;            
            public readonly bool deck_self;
            public readonly bool graveyard_opponent;            
            public readonly bool graveyard_self;
            /// <summary>
            /// Unlike the other flags, this one is not readonly and can be changed after
            /// construction.
            /// </summary>
            public bool hand_cards_opponent;
            public readonly bool hand_cards_self;
            public readonly bool immuned;
            [Obsolete("All the cards in the Deck that are clickable have to be in the middle grid in order to be clickable")]
            public readonly bool middle_grid;
            public readonly bool use_extra_condition_by_function;

            /// <summary>
            /// Defaults to accepting every card. GetCanBeClicked checks it only after the
            /// available-option-card shortcut, so it cannot block such a card on its owner's turn.
            /// </summary>
            public Predicate<IGameCard> extraCardCondition;
            public Predicate<IBattleFieldSection> extraSectionCondition;

            /// <summary>
            /// Creates empty lists for both sides. All flags stay false, so GetCanBeClicked returns
            /// true only through the available-option-card shortcut.
            /// </summary>
            public ClickPermissions()
            {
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
            /// An empty array returns early, leaving both dictionaries with no keys and every flag
            /// false. Any other array must hold at least 19 entries, because indices 0 to 18 are
            /// read. For example, with only [1] and [7] true, opponent Intelligence cards and own
            /// Agility sections are allowed.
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

                // Card indices 0–2 cover opponent Agility, Intelligence and Strength, and indices
                // 3–5 cover the same for the own side.
                if (boolsArray_[0]) { allowed_battleField_cards[false].Add(Card.Affiliation.Agility); }
                if (boolsArray_[1]) { allowed_battleField_cards[false].Add(Card.Affiliation.Intelligence); }
                if (boolsArray_[2]) { allowed_battleField_cards[false].Add(Card.Affiliation.Strength); }
                if (boolsArray_[3]) { allowed_battleField_cards[true].Add(Card.Affiliation.Agility); }
                if (boolsArray_[4]) { allowed_battleField_cards[true].Add(Card.Affiliation.Intelligence); }
                if (boolsArray_[5]) { allowed_battleField_cards[true].Add(Card.Affiliation.Strength); }

                // Section indices alternate opponent then own for each affiliation: 6–7 Agility,
                // 8–9 Intelligence, 10–11 Strength.
                if (boolsArray_[6]) { allowed_battleField_sections[false].Add(Card.Affiliation.Agility); }
                if (boolsArray_[7]) { allowed_battleField_sections[true].Add(Card.Affiliation.Agility); }
                if (boolsArray_[8]) { allowed_battleField_sections[false].Add(Card.Affiliation.Intelligence); }
                if (boolsArray_[9]) { allowed_battleField_sections[true].Add(Card.Affiliation.Intelligence); }
                if (boolsArray_[10]) { allowed_battleField_sections[false].Add(Card.Affiliation.Strength); }
                if (boolsArray_[11]) { allowed_battleField_sections[true].Add(Card.Affiliation.Strength); }


                // Indices 12 to 18 map one to one onto the zone flags and immuned.
                deck_opponent = boolsArray_[12];
                deck_self = boolsArray_[13];
                graveyard_opponent = boolsArray_[14];
                graveyard_self = boolsArray_[15];
                hand_cards_opponent = boolsArray_[16];
                hand_cards_self = boolsArray_[17];
                immuned = boolsArray_[18];
            }

            /// <summary>
            /// Prints the zone flags, then whether each affiliation is allowed per side for cards
            /// and sections. A side whose key is missing, as after an empty-array construction, is
            /// left out.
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
            /// The order of checks matters. Dummy cards, excluded auto-played cards and cards with
            /// interaction prevented are always refused. An available option card on its owner's
            /// turn is then accepted before extraCardCondition and the immunity check are
            /// consulted.
            /// </summary>
            public bool GetCanBeClicked(IGameCard card_)
            {
                if (card_.GetIsDummy())
                {
                    if (RWDebug.IsDebug) { RWDebug.DeepLog("Ability.ClickPermissions.GetCanBeClicked: return false because: card_.GetIsDummy()) ||| card_ details: " + card_.GetHistoryForDebuggingLog()); }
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
                if (card_.IsAvailableOptionCard && card_.GetIsOwnerTurn())
                {
                    if (RWDebug.IsDebug) { RWDebug.DeepLog("Ability.ClickPermissions.GetCanBeClicked: return true because: card_.IsAvailableOptionCard && card_.GetIsOwnerTurn() ||| card_ details: " + card_.GetHistoryForDebuggingLog()); }
                    return true;
                }
                if (!extraCardCondition(card_))
                {
                    if (RWDebug.IsDebug) { RWDebug.DeepLog("Ability.ClickPermissions.GetCanBeClicked: return false because: !extraCardCondition(card_) ||| card_ details: " + card_.GetHistoryForDebuggingLog()); }
                    return false;
                }
                // An immune card can be clicked only when the immuned flag is set.
                if (card_.IsImmuned && !immuned)
                {
                    if (RWDebug.IsDebug) { RWDebug.DeepLog("Ability.ClickPermissions.GetCanBeClicked: return false because: card_.IsImmuned and !immuned ||| card_ details: " + card_.GetHistoryForDebuggingLog()); }
                    return false;
                }

                // The card's side picks the rule set: on its owner's turn it uses the self flags
                // and the true key, otherwise the opponent flags and the false key. The zones are
                // tested in order hand, battlefield, graveyard, deck, and the first match decides.
                if (card_.GetIsOwnerTurn())
                {
                    if (card_.GetInHand())
                    {
                        return hand_cards_self;
                    }

                    if (card_.GetInBattleField())
                    { 
                        // For example, an Agility card of the player on turn on the battlefield is
                        // clickable only if index 3 of the constructor array was true.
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
                    if (card_.GetInHand())
                    {
                        return hand_cards_opponent;
                    }

                    if (card_.GetInBattleField())
                    {
                         // This reads the false key, which an empty-array construction never
                         // creates.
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

                // Reached when the card is in none of the four zones tested above.
                return false;
            }
        }

        private static partial class RegisterableDelegates
        {
            /// <summary>
            /// Takes the paralysis off registeredOnCard_, removes it from its drop zone, then
            /// destroys it. With BNorm set and notifications shown, the destroy waits for the next
            /// round-begin view action; otherwise it runs at once. registeredOnCard_ is not
            /// null-checked here, so callers must pass a card.
            /// </summary>
            public static void AncientManticore(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
            {
                if (RWDebug.IsDebug)
                {
                    RWDebug.Log("Ability.RegisterableDelegates.AncientManticore");
                }

                if (RWUtils.IsNull(this_, "1078"))
                {
                    return;
                }
                if (RWUtils.IsNull(registeredByCard_, "1079"))
                {
                    return;
                }

                GameActions.SetParalyzed(registeredByCard_, registeredOnCard_, false);

                // The removal happens at once, even when the destroy itself is deferred.
                registeredOnCard_.RemoveFromCurrentDropZone();

                Action showAction = () =>
                {
                    GameActions.Destroy(registeredByCard_, registeredOnCard_, false);
                };

                if (Ability.BNorm)
                {
                    if (SingleplayerGameManager.BDontShowNotifications)
                    {
                        showAction();
                    }
                    else
                    {
                        var gameManager = GameManager.GetRealGameInstance();
                        // Adds the action to the manager's OnNextRoundBeginViewAction event, so
                        // destruction runs when that event next fires.
                        gameManager.OnNextRoundBeginViewAction += showAction;
                    }
                }
                else
                {
                    showAction();
                }
            }

            /// <summary>
            /// When the triggering card is a spell of the same player as registeredByCard_, adds 3
            /// power points to registeredByCard_, with that card as both source and target. The
            /// visual effect appears only under BNorm, but the power is added either way.
            /// </summary>
            public static void ArcanePower(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
            {
                if (RWDebug.IsDebug)
                {
                    RWDebug.Log("Ability.RegisterableDelegates.ArcanePower");
                }

                if (RWUtils.IsNull(this_, "1007 this_"))
                {
                    return;
                }
                if (RWUtils.IsNull(registeredByCard_, "1008 registeredByCard_"))
                {
                    return;
                }

                if (registeredByCard_.Player == this_.Player && this_.GetIsSpell())
                {
                    if (Ability.BNorm)
                    {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.WizardEffect,
                            (GameCard)registeredByCard_);
                    }

                    GameActions.AddPowerPointsToCard(registeredByCard_, registeredByCard_, 3);
                }                
            }

            /// <summary>
            /// Applies the same rule as ArcanePower: a spell from the same player gives
            /// registeredByCard_ 3 power points.
            /// </summary>
            public static void Hex(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
            {
                if (RWDebug.IsDebug)
                {
                    RWDebug.Log("Ability.RegisterableDelegates.ArcanePower");
                }

                if (RWUtils.IsNull(registeredByCard_, "1010 registeredByCard_"))
                {
                    return;
                }

                if (RWUtils.IsNull(this_, "1011 this_"))
                {
                    return;
                }

                if (registeredByCard_.Player == this_.Player && this_.GetIsSpell())
                {
                    if (Ability.BNorm)
                    {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.WizardEffect,
                            (GameCard)registeredByCard_);
                    }

                    GameActions.AddPowerPointsToCard(registeredByCard_, registeredByCard_, 3);
                }
            }

            /// <summary>
            /// Reverses the side test of ArcanePower: an opponent's spell gives registeredByCard_ 3
            /// power points.
            /// </summary>
            public static void BurnBabyBurn(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
            {
                if (RWDebug.IsDebug)
                {
                    RWDebug.Log("Ability.RegisterableDelegates.ArcanePower");
                }

                if (RWUtils.IsNull(registeredByCard_, "1031 registeredByCard_"))
                {
                    return;
                }
                if (RWUtils.IsNull(this_, "1032 this_"))
                {
                    return;
                }

                if (registeredByCard_.Player != this_.Player && this_.GetIsSpell())
                {
                    if (Ability.BNorm)
                    {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.WizardEffect,
                            (GameCard)registeredByCard_);
                    }

                    GameActions.AddPowerPointsToCard(registeredByCard_, registeredByCard_, 3);
                }
            }

            /// <summary>
            /// Applies the power gain only when the triggering card is a spell of the other player.
            /// </summary>
            public static void Absorption(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
            {
                if (RWDebug.IsDebug)
                {
                    RWDebug.Log("RegisterableDelegates.CircleOfBinding");
                }

                DoublePowerPointsIfActivatedCardIs(registeredByCard_, registeredOnCard_, this_, (dThis_) => 
                {
                    return dThis_.GetIsSpell() && !(dThis_.Player == registeredByCard_.Player);
                });
            }

            /// <summary>
            /// Applies the power gain only when the triggering card's ID is in
            /// Constants.SUMMONERS_IDS.
            /// </summary>
            public static void CircleOfBinding(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
            {
                if (RWDebug.IsDebug)
                {
                    RWDebug.Log("RegisterableDelegates.CircleOfBinding");
                }

                DoublePowerPointsIfActivatedCardIs(registeredByCard_, registeredOnCard_, this_, (dThis_) => 
                {
                    return Constants.SUMMONERS_IDS.Contains(dThis_.ID);
                });
            }

            /// <summary>
            /// Applies the power gain for any triggering card of the other player.
            /// </summary>
            public static void GiftOfSight(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
            {
                if (RWDebug.IsDebug)
                {
                    RWDebug.Log("RegisterableDelegates.GiftOfSight");
                }

                DoublePowerPointsIfActivatedCardIs(registeredByCard_, registeredOnCard_, this_, (dThis_) =>
                {
                    return !(dThis_.Player == registeredByCard_.Player);
                });
            }

            /// <summary>
            /// Adds to registeredOnCard_ the value of its own GetPowerPointsWithActiveGainOnly,
            /// with registeredByCard_ as the source; for example, a value of 5 adds 5. A null
            /// condition accepts every card. Only this_ is null-checked, and the conditions above
            /// read registeredByCard_.Player.
            /// </summary>
            private static void DoublePowerPointsIfActivatedCardIs(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, Func<IGameCard, bool> condition_)
            {
                if (RWUtils.IsNull(this_, "1068 this_"))
                {
                    return;
                }

                condition_ = condition_ ?? ((dCard_) => { return true; });

                if (condition_(this_))
                {
                    GameActions.AddPowerPointsToCard(registeredByCard_, registeredOnCard_, registeredOnCard_.GetPowerPointsWithActiveGainOnly(), false);
                }
            }

            /// <summary>
            /// Only presents the triggering card. Under BNorm, when registeredByCard_ is the local
            /// player's and this_ is not, it shows this_'s current params with the Alchemist effect
            /// type, and no game values change.
            /// </summary>
            public static void Spyglass(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
            {
                if (RWDebug.IsDebug)
                {
                    RWDebug.Log("RegisterableDelegates.Spyglass");
                }

                if (RWUtils.IsNull(this_, "1081 this_"))
                {
                    return;
                }

                if (RWUtils.IsNull(registeredByCard_, "1080 registeredByCard_"))
                {
                    return;
                }

                if (BNorm && registeredByCard_.GetIsMine() && !this_.GetIsMine())
                {
                    var cardParams = this_.GetCurrentParams();
                    var effectType = GrantedAbilityPresentorCard.EffectType.Alchemist;

                    GrantedAbilityPresentorCard.Show(cardParams, effectType);
                }
            }

            /// <summary>
            /// Acts only on turns of registeredByCard_'s player. If registeredOnCard_ stores the
            /// AcidBreath unique-id entry, the card with that id becomes the source of a -1 power
            /// change on registeredOnCard_. None of the arguments are null-checked here.
            /// </summary>
            public static void AcidBreath(IGameCard registeredByCard_, IGameCard registeredOnCard_, IGameCard this_, params int[] params_)
            {
                if (RWDebug.IsDebug)
                {
                    RWDebug.Log("RegisterableDelegates.AcidBreath");
                }

                if (registeredByCard_.Player == GameManager.GetInterfaceInstance().CurrentPlayerTurn)
                {
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.PaleskinEffect,
                            (GameCard)registeredOnCard_
                            );
                    }

                    // IsKeyValid is given a tag string along with the key; without the key only
                    // the visual effect runs, and no power is removed.
                    if (registeredOnCard_.ExtraParams.IsKeyValid(GameCard.ExtraParamsType.AcidBreath_NoMBCardUniqueID, "1184"))
                    {
                        var NoMBCardUniqueID = registeredOnCard_.ExtraParams[GameCard.ExtraParamsType.AcidBreath_NoMBCardUniqueID];
                        var NoMBCard = GameCard.GetByUniqueID(NoMBCardUniqueID);

                        GameActions.AddPowerPointsToCard(NoMBCard, registeredOnCard_, -1);
                    }
                }
            }
        }
    }
}
