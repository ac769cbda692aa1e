/*
 * Maps numeric ability IDs to the coroutines that run when a card's click ability resolves, and
 * holds those coroutines. GetOnClickDelegateByID serves abilities that target a card, and its step
 * argument picks the first or second stage of two-stage abilities.
 * GetOnClickBattleFieldDelegateByID serves abilities that target a whole battlefield section. Each
 * coroutine gets the acting card and the clicked card or section and changes game state through
 * GameActions; visual effects, hiding and timed waits run only when BNorm is set. Most paths end
 * with GameActions.EndTurn, or hand control to GameCardFunctions.PlayCardImplement, a spell or
 * another started routine. The two-stage change-affiliation flow carries its extra visual step in
 * the static Ability._extraActions_ChangeAffiliation field, which is set and cleared within one
 * call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Ability subtype with an empty constructor; what it adds is the pair of static ID lookups and
    /// the nested OnClickDelegates class, all reached without an instance.
    /// </summary>
    public class AbilityOnClick : Ability
    {
        public AbilityOnClick()
        {
        }


        /// <summary>
        /// Returns the card-target coroutine for an ability ID. An ID with no case keeps the
        /// default NoAbilityOnClickDelegate. For the two-stage IDs 36, 66, 120, 153 and 3190, a
        /// step other than 0 or 1 also keeps the default; every other ID ignores step. Example: id
        /// 153 with step 0 gives HeadOrTail, with step 1 gives
        /// HeadOrTail_BattleFormation_OwnerClickAbility, and with step 2 gives
        /// NoAbilityOnClickDelegate.
        /// </summary>
        public static OnClickAbilityDelegate GetOnClickDelegateByID(int id_, int step = 0)
        {
            OnClickAbilityDelegate returnValue = NoAbilityOnClickDelegate;
            switch (id_)
            {
                // Case order has no effect in a switch, so the IDs need not be sorted. A new ID
                // can go anywhere, but each value may appear only once, because duplicate case
                // labels do not compile.
                case 114:
                    returnValue = OnClickDelegates.EvilEye;
                    break;
                case 115:
                    returnValue = OnClickDelegates.MirrorImage;
                    break;
                case 119:
                    returnValue = OnClickDelegates.Oblivion;
                    break;
                // ID 120 is one of three IDs, with 36 and 66, that share the ChangeAffiliation
                // pair. Step 0 builds the option cards and step 1 applies the chosen one.
                // GetExtraActionsForChangeAffiliation later tells the three apart by the acting
                // card's ability ID.
                case 120:
                    switch (step)
                    {
                        case 0:
                            returnValue = OnClickDelegates.ChangeAffiliation;
                            break;
                        case 1:
                            returnValue = OnClickDelegates.ChangeAffiliation_BattleFormation_OwnerClickAbility;
                            break;
                    }

                    break;
                case 121:
                    returnValue = OnClickDelegates.TouchOfImortality;
                    break;
                case 123:
                    returnValue = OnClickDelegates.Typhus;
                    break;
                case 125:
                    returnValue = OnClickDelegates.PowerLust;
                    break;
                case 126:
                    returnValue = OnClickDelegates.Symbiosis;
                    break;
                case 128:
                    returnValue = OnClickDelegates.Reincarnation;
                    break;
                case 130:
                    returnValue = OnClickDelegates.Metamorphosis;
                    break;
                // IDs 132 and 17 both resolve to Resurrection, so on click those two abilities run
                // the same coroutine.
                case 132:
                    returnValue = OnClickDelegates.Resurrection;
                    break;
                case 134:
                    returnValue = OnClickDelegates.Transcendence;
                    break;
                case 135:
                    returnValue = OnClickDelegates.ManaLeech;
                    break;
                case 136:
                    returnValue = OnClickDelegates.Simulati;
                    break;
                case 138:
                    returnValue = OnClickDelegates.CycleOfDeath;
                    break;
                case 140:
                    returnValue = OnClickDelegates.FarSight;
                    break;
                case 141:
                    returnValue = OnClickDelegates.Immunity;
                    break;
                case 142:
                    returnValue = OnClickDelegates.Paralysis142;
                    break;
                case 22:
                    returnValue = OnClickDelegates.Flair;
                    break;
                case 24:
                    returnValue = OnClickDelegates.ArmedForBattle;
                    break;
                case 26:
                    returnValue = OnClickDelegates.QuickHands;
                    break;
                case 29:
                    returnValue = OnClickDelegates.PiercingArrow;
                    break;
                case 31:
                    returnValue = OnClickDelegates.DeathFromAbove;
                    break;
                case 33:
                    returnValue = OnClickDelegates.Empower;
                    break;
                case 35:
                    returnValue = OnClickDelegates.BackToTheRoots;
                    break;
                // Same two-stage pair as ID 120. For ID 36 the second stage also runs
                // ElementalForceExtraActions before the affiliation is set.
                case 36:
                    switch (step)
                    {
                        case 0:
                            returnValue = OnClickDelegates.ChangeAffiliation;
                            break;
                        case 1:
                            returnValue = OnClickDelegates.ChangeAffiliation_BattleFormation_OwnerClickAbility;
                            break;
                    }

                    break;
                case 37:
                    returnValue = OnClickDelegates.Charm;
                    break;
                case 38:
                    returnValue = OnClickDelegates.TheTriumvirate;
                    break;
                case 40:
                    returnValue = OnClickDelegates.Form;
                    break;
                case 41:
                    returnValue = OnClickDelegates.AuraOfPower;
                    break;
                case 70:
                    returnValue = OnClickDelegates.LordOfTheDead;
                    break;
                case 71:
                    returnValue = OnClickDelegates.Consume;
                    break;
                case 75:
                    returnValue = OnClickDelegates.Sacrifice;
                    break;
                case 76:
                    returnValue = OnClickDelegates.TerrorizingHowl;
                    break;
                case 78:
                    returnValue = OnClickDelegates.Duplicate;
                    break;
                case 80:
                    returnValue = OnClickDelegates.Damnation;
                    break;
                case 82:
                    returnValue = OnClickDelegates.Paralysis82;
                    break;
                case 3187:
                    returnValue = OnClickDelegates.AmatuarBurglar;
                    break;
                // Thief has two stages like HeadOrTail. Step 0 either gives the acting card power
                // or starts a further click routine, depending on an extra param of the clicked
                // card, and step 1 takes power from the clicked card.
                case 3190:
                    switch (step)
                    {
                        case 0:
                            returnValue = OnClickDelegates.Thief;
                            break;
                        case 1:
                            returnValue = OnClickDelegates.Thief_BattleFormation_OwnerClickAbility;
                            break;
                    }

                    break;
                case 3192:
                    returnValue = OnClickDelegates.FireShot;
                    break;
                case 3193:
                    returnValue = OnClickDelegates.Illusion;
                    break;
                case 3195:
                    returnValue = OnClickDelegates.WarMachine;
                    break;
                case 12:
                    returnValue = OnClickDelegates.Assassinate;
                    break;
                case 13:
                    returnValue = OnClickDelegates.BloodReaver;
                    break;
                case 17:
                    returnValue = OnClickDelegates.Resurrection;
                    break;
                case 18:
                    returnValue = OnClickDelegates.Negotiation;
                    break;
                case 87:
                    returnValue = OnClickDelegates.SafePassage;
                    break;
                case 89:
                    returnValue = OnClickDelegates.Rend;
                    break;
                case 90:
                    returnValue = OnClickDelegates.Frostbite;
                    break;
                case 92:
                    returnValue = OnClickDelegates.EnergySteal;
                    break;
                case 216:
                    returnValue = OnClickDelegates.LightningBolt;
                    break;
                case 219:
                    returnValue = OnClickDelegates.WaterNaga;
                    break;
                case 220:
                    returnValue = OnClickDelegates.ShadowReaper;
                    break;
                case 222:
                    returnValue = OnClickDelegates.AncientManticore;
                    break;
                case 99:
                    returnValue = OnClickDelegates.CallTheDead;
                    break;
                case 100:
                    returnValue = OnClickDelegates.AcidBreath;
                    break;
                case 103:
                    returnValue = OnClickDelegates.GhostTouch;
                    break;
                case 3202:
                    returnValue = OnClickDelegates.LogisticOfficer;
                    break;
                case 3205:
                    returnValue = OnClickDelegates.Undertaker;
                    break;
                case 3206:
                    returnValue = OnClickDelegates.Doomcaller;
                    break;
                case 107:
                    returnValue = OnClickDelegates.Enervation;
                    break;
                case 110:
                    returnValue = OnClickDelegates.CoveringFire;
                    break;
                // ID 66 uses the same ChangeAffiliation pair, but
                // GetExtraActionsForChangeAffiliation returns null for it, so its second stage
                // sets the affiliation with no extra visual step.
                case 66:
                    switch (step)
                    {
                        case 0:
                            returnValue = OnClickDelegates.ChangeAffiliation;
                            break;
                        case 1:
                            returnValue = OnClickDelegates.ChangeAffiliation_BattleFormation_OwnerClickAbility;
                            break;
                    }

                    break;
                // ID 153 is the last of the two-stage entries; its step 1 delegate takes 3 power
                // from the clicked card.
                case 153:
                    switch (step)
                    {
                        case 0:
                            returnValue = OnClickDelegates.HeadOrTail;
                            break;
                        case 1:
                            returnValue = OnClickDelegates.HeadOrTail_BattleFormation_OwnerClickAbility;
                            break;
                    }

                    break;
                case 158:
                    returnValue = OnClickDelegates.RaiseTheDead;
                    break;
                case 162:
                    returnValue = OnClickDelegates.Iceshard;
                    break;
                case 172:
                    returnValue = OnClickDelegates.ShockingImpact;
                    break;
                case 178:
                    returnValue = OnClickDelegates.Domination;
                    break;
                case 185:
                    returnValue = OnClickDelegates.Withering;
                    break;
                case 210:
                    returnValue = OnClickDelegates.Pegasus;
                    break;
                case 2029:
                    returnValue = OnClickDelegates.PoisenousArrow;
                    break;
                case 3126:
                    returnValue = OnClickDelegates.Replicate;
                    break;
            }

            return returnValue;
        }


        /// <summary>
        /// Returns the coroutine for abilities whose target is a whole battlefield section. These
        /// delegates take the section instead of a clicked card and have no onFinish parameter.
        /// Only IDs 109, 111, 39 and 151 are mapped; any other ID returns
        /// NoAbilityOnClickBattleFieldDelegate.
        /// </summary>
        public static BattleFieldSection.OnClickAbilityDelegate
            GetOnClickBattleFieldDelegateByID(int id_)
        {
            BattleFieldSection.OnClickAbilityDelegate returnValue = NoAbilityOnClickBattleFieldDelegate;
            switch (id_)
            {
                case 109:
                    returnValue = OnClickDelegates.Banishment;
                    break;
                case 111:
                    returnValue = OnClickDelegates.NegationRitual;
                    break;
                case 39:
                    returnValue = OnClickDelegates.NaturalOrder;
                    break;
                case 151:
                    returnValue = OnClickDelegates.UnhallowedGround;
                    break;
            }

            return returnValue;
        }


        /// <summary>
        /// Coroutine bodies for every mapped ability. In the card delegates, card_ is the card
        /// whose ability acts, clicked_card_ is the card the player picked, and onFinish is an
        /// optional callback that only Typhus invokes. The BNorm blocks are mostly effects, hiding
        /// and waits, and the core state changes sit outside them. Some BNorm blocks also change
        /// state, such as the extra affiliation actions that adjust params_.
        /// </summary>
        public static class OnClickDelegates
        {
            /// <summary>
            /// If the clicked card is immune, the acting card becomes immune; otherwise the acting
            /// card gains 4 power. In both cases the option cards shown for the choice are removed
            /// before the turn ends.
            /// </summary>
            public static IEnumerator Form(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (clicked_card_.IsImmuned)
                {
                    GameActions.SetImmuned(card_, card_);
                }
                else
                {
                    GameActions.AddPowerPointsToCard(card_, card_, 4);
                }

                GameManagerFunctions.RemoveOptionCards(GameManager.GetInterfaceInstance());

                // Short pause between removing the option cards and ending the turn. Without
                // BNorm, EndTurn follows in the same step.
                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.3f);

                GameActions.EndTurn();
            }


            /// <summary>
            /// Creates a new card with the clicked card's ID for the acting card. If the new card
            /// is on the battlefield it is played; otherwise the turn just ends. The -1 and the
            /// boolean flags go to Ability.Delegates.CreateCard unchanged.
            /// </summary>
            public static IEnumerator TheTriumvirate(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);
                Action<IGameCard> onPreInitialization_ = null;

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
                    // Passed to CreateCard as its pre-initialization callback; it switches off the
                    // new card's dust and disappear effects. The disappear effect is switched back
                    // on once the entrance sequence below has run. Without BNorm no callback is
                    // passed and CreateCard receives null.
                    onPreInitialization_ = delegate(IGameCard dCard_)
                    {
                        var mbDCard = (GameCard) dCard_;
                        GameActions.EnableDustEffect(mbDCard, false);
                        GameActions.EnableCardDissapearEffect(mbDCard, false);
                    };
                }

                GameManagerFunctions.RemoveOptionCards(GameManager.GetInterfaceInstance());
                IGameCard newCard_ = Ability.Delegates.CreateCard(card_, clicked_card_.ID, -1, false, true, false,
                    false, false, onPreInitialization_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.2f);

                if (BNorm)
                {
                    var mbNewCard_ = (GameCard) newCard_;
                    // Yields until WaitForBSettingCardsDropZonesInProgress finishes before the new
                    // card's visuals are touched, so the hide, effect and show calls run after
                    // that routine completes.
                    yield return MB.StartCoroutine(WaitForBSettingCardsDropZonesInProgress());

                    if (((GameCard) card_).BShowEnteringVisualEffect)
                    {
                        GameActions.HideCard(mbNewCard_);
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TheElderSisters,
                            mbNewCard_);
                        // The hero-side effect on the acting player's active hero is destroyed
                        // while the card's own entrance effect starts, and the new card stays
                        // hidden for the 2 s of that effect.
                        GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.TheElderSistersHeroEffect,
                            (GameCard) OwnerTools.GetActiveHero(card_.Player).HeroCard, null, card_.Player);

                        yield return CoroutinesYieldsCollection.GetForDuration(2f);

                        GameActions.ShowCard(mbNewCard_);
                    }

                    GameActions.EnableCardDissapearEffect(mbNewCard_);
                }

                // The new card is played only when it ended up on the battlefield.
                // PlayCardImplement then takes over, so EndTurn is called only in the other
                // branch.
                if (GameCardFunctions.GetInBattleField(newCard_))
                {
                    GameCardFunctions.PlayCardImplement(newCard_);
                }
                else
                {
                    GameActions.EndTurn();
                }
            }


            /// <summary>
            /// First stage of ID 153; the clicked card's HeadOrTail_ReducePowerFromTarget extra
            /// param picks the branch. With the param, the option cards are cleared and
            /// Try_ClickAbilityRoutine is started for the acting card without yielding on it; this
            /// branch does not end the turn itself. Without the param, the acting card gains 4
            /// power and the turn ends after a short pause.
            /// </summary>
            public static IEnumerator HeadOrTail(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (clicked_card_.ExtraParams.ContainsKey(GameCard.ExtraParamsType.HeadOrTail_ReducePowerFromTarget))
                {
                    //reduce power
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.BattleFormationOnClickEffect, (GameCard) clicked_card_
                        );

                        yield return CoroutinesYieldsCollection.GetForDuration(0.45f);
                    }

                    GameManagerFunctions.RemoveOptionCards(GameManager.GetInterfaceInstance());
                    MB.StartCoroutine(Try_ClickAbilityRoutine(card_));
                }
                else
                {
                    //add power
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.BattleFormationOnClickEffect, (GameCard) clicked_card_
                        );

                        yield return CoroutinesYieldsCollection.GetForDuration(0.45f);
                    }

                    GameActions.AddPowerPointsToCard(card_, card_, 4);
                    GameManagerFunctions.RemoveOptionCards(GameManager.GetInterfaceInstance());

                    if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.3f);

                    GameActions.EndTurn();
                }
            }


            /// <summary>
            /// Second stage of ID 153: takes 3 power from the clicked card, then ends the turn
            /// after a 0.3 s pause under BNorm.
            /// </summary>
            public static IEnumerator HeadOrTail_BattleFormation_OwnerClickAbility(IGameCard card_,
                IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.AddPowerPointsToCard(card_, clicked_card_, -3);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.3f);

                GameActions.EndTurn();
            }


            /// <summary>
            /// First stage of ID 3190, built like HeadOrTail. The Thief_ReducePowerFromTarget extra
            /// param on the clicked card leads to Try_ClickAbilityRoutine; otherwise the acting
            /// card gains 1 power. Unlike HeadOrTail, the add-power branch ends the turn with no
            /// closing pause.
            /// </summary>
            public static IEnumerator Thief(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (clicked_card_.ExtraParams.ContainsKey(GameCard.ExtraParamsType.Thief_ReducePowerFromTarget))
                {
                    //reduce power
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.BattleFormationOnClickEffect, (GameCard) clicked_card_
                        );

                        yield return CoroutinesYieldsCollection.GetForDuration(0.45f);
                    }

                    GameManagerFunctions.RemoveOptionCards(GameManager.GetInterfaceInstance());
                    MB.StartCoroutine(Try_ClickAbilityRoutine(card_));
                }
                else
                {
                    //add power
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.BattleFormationOnClickEffect, (GameCard) clicked_card_
                        );

                        yield return CoroutinesYieldsCollection.GetForDuration(0.45f);
                    }

                    GameActions.AddPowerPointsToCard(card_, card_, 1);
                    GameManagerFunctions.RemoveOptionCards(GameManager.GetInterfaceInstance());
                    GameActions.EndTurn();
                }
            }


            /// <summary>
            /// Second stage of ID 3190: takes 1 power from the clicked card and ends the turn.
            /// Nothing is yielded before the yield break, so the whole body runs on the first
            /// MoveNext.
            /// </summary>
            public static IEnumerator Thief_BattleFormation_OwnerClickAbility(IGameCard card_,
                IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.AddPowerPointsToCard(card_, clicked_card_, -1);
                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// The clicked card's BattleFormationOptionNumber picks the effect on every card that
            /// GetAbilityInfluenceableCards returns for the acting card. Option 1 adds 1, option 2
            /// subtracts 1, any other number except -3 adds 0, and -3 skips the change. History is
            /// recorded first and the turn ends in every case.
            /// </summary>
            public static IEnumerator FireShot(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.AddToHistory(card_, null, null, true);

                if (clicked_card_.BattleFormationOptionNumber != -3)
                {
                    // The affected cards are collected before the option cards are removed and
                    // before the 5 s effect. Each entry is checked again with RWUtils.IsValid just
                    // before power is added.
                    List<IGameCard> cards_ = GetAbilityInfluenceableCards(card_);
                    var powerPointsToAdd_ = 0;

                    if (clicked_card_.BattleFormationOptionNumber == 1)
                    {
                        powerPointsToAdd_ = 1;
                    }
                    else if (clicked_card_.BattleFormationOptionNumber == 2)
                    {
                        powerPointsToAdd_ = -1;
                    }

                    GameManagerFunctions.RemoveOptionCards(GameManager.GetInterfaceInstance());

                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Ability_CoveringFire);
                        yield return CoroutinesYieldsCollection.GetForDuration(5f);
                    }

                    foreach (IGameCard ICard_ in cards_)
                    {
                        if (RWUtils.IsValid(ICard_, "390 iCard_"))
                        {
                            GameActions.AddPowerPointsToCard(card_, ICard_, powerPointsToAdd_);
                        }
                    }
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Works like FireShot but depends on the side. Option 1 adds 2 power to the acting
            /// player's influenceable cards, and option 2 takes 2 from the opponent's. For any
            /// number other than 1, 2 or -3, playerToAffect_ stays Owner.None, so no card changes
            /// unless one reports Owner.None as its player.
            /// </summary>
            public static IEnumerator CoveringFire(IGameCard card_, IGameCard clicked_card_,
                Action onFinish = null)
            {
                GameActions.AddToHistory(card_, null, null, true);

                if (clicked_card_.BattleFormationOptionNumber != -3)
                {
                    List<IGameCard> cards_ = GetAbilityInfluenceableCards(card_);
                    var powerPointsToAdd_ = 0;
                    UserObject.Owner playerToAffect_ = UserObject.Owner.None;

                    if (clicked_card_.BattleFormationOptionNumber == 1)
                    {
                        playerToAffect_ = card_.Player;
                        powerPointsToAdd_ = 2;
                    }
                    else if (clicked_card_.BattleFormationOptionNumber == 2)
                    {
                        playerToAffect_ = OwnerTools.GetOpponent(card_.Player);
                        powerPointsToAdd_ = -2;
                    }

                    GameManagerFunctions.RemoveOptionCards(GameManager.GetInterfaceInstance());

                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Ability_CoveringFire);
                        yield return CoroutinesYieldsCollection.GetForDuration(5f);
                    }

                    foreach (IGameCard ICard_ in cards_)
                    {
                        // A card is changed only if it is still valid and belongs to the chosen
                        // side; the acting player's own cards are never lowered here.
                        if (RWUtils.IsValid(ICard_, "390 iCard_") && ICard_.Player == playerToAffect_
                        )
                        {
                            GameActions.AddPowerPointsToCard(card_, ICard_, powerPointsToAdd_);
                        }
                    }
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Sends every card in the middle grid back to the middle, then creates and plays a
            /// spell with the clicked card's ID for the acting card. The first one-second wait is
            /// outside BNorm, so it happens in both modes. This coroutine never calls EndTurn
            /// itself.
            /// </summary>
            public static IEnumerator EvilEye(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1f);
                // The grid's list is copied before filtering, so GetFromMainDictionary and
                // SendToMiddle work on a list separate from the one the grid holds.
                List<IGameCard> cards_ = new List<IGameCard>(GManager.MiddleGrid.Cards);
                cards_ = RWUtils.GetFromMainDictionary(cards_);
                GameActions.SendToMiddle(cards_);

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                    yield return MB.StartCoroutine(Ability.Delegates.CreateAndPlaySpell(card_, clicked_card_.ID));
                }
                else
                {
                    MB.StartCoroutine(Ability.Delegates.CreateAndPlaySpell(card_, clicked_card_.ID));
                }
            }


            /// <summary>
            /// Takes up to 4 power from the clicked card and gives the same amount to one random
            /// card on the acting player's battlefield that the acting card can affect. The amount
            /// is the clicked card's active-gain power clamped to 0..4: a reading of 7 gives 4, 3
            /// gives 3, and 0 or less gives 0, so nothing moves. If no allied card qualifies, the
            /// power is still taken but not given to anyone.
            /// </summary>
            public static IEnumerator Enervation(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);
                var powerPointsToSteal_ =
                    Mathf.Clamp(GameCardFunctions.GetPowerPointsWithActiveGainOnly(clicked_card_), 0,
                        4);

                if (powerPointsToSteal_ > 0)
                {
                    GameActions.AddPowerPointsToCard(card_, clicked_card_, -powerPointsToSteal_);
                    IGameCard alliedCard_ =
                        AbilityLogic.GetRandomCardThatCanBeAffectedBy(card_,
                            UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(card_.Player)), null);
                    if (alliedCard_ != null)
                    {
                        if (BNorm)
                        {
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.EnervationCard,
                                (GameCard) alliedCard_);
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.EnervationTarget,
                                (GameCard) clicked_card_);
                            yield return CoroutinesYieldsCollection.GetForDuration(2.25f);
                        }

                        GameActions.AddPowerPointsToCard(card_, alliedCard_, powerPointsToSteal_);
                    }
                }

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.25f);
                GameActions.EndTurn();
            }


            /// <summary>
            /// Sends the clicked card to the graveyard. Then it changes the acting card's power by
            /// 1 minus the acting card's own active-gain power; with a reading of 6 that is -5. The
            /// change to the acting card comes after the target has been removed.
            /// </summary>
            public static IEnumerator Assassinate(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Assassin,
                        (GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                    GameActions.HideCard((GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                }

                GameActions.SendToGraveyard(card_, clicked_card_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.3f);

                GameActions.AddPowerPointsToCard(card_, card_,
                    -GameCardFunctions.GetPowerPointsWithActiveGainOnly(card_) + 1);
                GameActions.EndTurn();
            }


            /// <summary>
            /// Removes the target the same way as Assassinate and reuses its Assassin visual. The
            /// acting card's power does not change, and there is no closing pause before EndTurn.
            /// </summary>
            public static IEnumerator LightningBolt(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Assassin,
                        (GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                    GameActions.HideCard((GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                }

                GameActions.SendToGraveyard(card_, clicked_card_);
                GameActions.EndTurn();
            }


            /// <summary>
            /// Sends the clicked card through ReturnToHand and ends the turn. With BNorm, EndTurn
            /// waits until ReturnToHand's wait is over. Without BNorm, ReturnToHand is started
            /// without yielding on it and EndTurn runs in the same step.
            /// </summary>
            public static IEnumerator ShockingImpact(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);
                if (BNorm)
                {
                    yield return MB.StartCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
                }
                else
                {
                    MB.StartCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Same state change as ShockingImpact, reached through a different ability ID.
            /// </summary>
            public static IEnumerator TerrorizingHowl(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);
                if (BNorm)
                {
                    yield return MB.StartCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
                }
                else
                {
                    MB.StartCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// If the clicked card's player has more power than the acting card's player, compared
            /// with OwnerTools.GetPowerPoints, a copy of the clicked card is made for the acting
            /// player. The copy goes to that player's hand, or to the graveyard if the hand is
            /// full. Equal power gives no copy, since the test is strictly less-than. In every case
            /// the clicked card then goes through ReturnToHand and the turn ends.
            /// </summary>
            public static IEnumerator MirrorImage(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);
                bool bOpponentHasMorePower_ =
                    OwnerTools.GetPowerPoints(card_.Player) < OwnerTools.GetPowerPoints(clicked_card_.Player);

                if (bOpponentHasMorePower_)
                {
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SimulatiVanish,
                            (GameCard) clicked_card_);
                    }

                    // The -2 and the flags go to CreateCard unchanged; Simulati, Illusion and
                    // Replicate pass the same argument list.
                    IGameCard newCard_ = Ability.Delegates.CreateCard(card_, clicked_card_.ID, -2, false, true, false,
                        false, false, null);

                    if (BNorm) yield return MB.StartCoroutine(WaitForBSettingCardsDropZonesInProgress());

                    if (BNorm)
                    {
                        GameActions.SetDontPlayTalkingSoundOnNextPlacingOnBattleField((GameCard) newCard_, true);
                        GameActions.HideCard((GameCard) newCard_);
                    }

                    // Hand capacity is checked before the move; a full hand sends the new copy to
                    // the graveyard with half-second pauses around it.
                    if (!DropZoneFunctions.GetIsFull(OwnerTools.GetHand(card_.Player)))
                    {
                        GameActions.SetDropZone(card_, newCard_, OwnerTools.GetHand(card_.Player).ID, true, true,
                            false, false, true, true);

                        if (BNorm)
                        {
                            var mbNewCard_ = (GameCard) newCard_;
                            yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SimulatiAppear,
                                mbNewCard_);
                            yield return CoroutinesYieldsCollection.GetForDuration(3f);
                            GameActions.ShowCard(mbNewCard_);
                        }
                    }
                    else
                    {
                        if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                        GameActions.SendToGraveyard(card_, newCard_);

                        if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                    }
                }

                // Whether or not a copy was made, the clicked card always leaves through
                // ReturnToHand; under BNorm that happens after the 3.5 s mirror effect.
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.MirrorImageEffect,
                        (GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(3.5f);
                    yield return MB.StartCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
                }
                else
                {
                    MB.StartCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Plays the hero effect, then the card effect, under BNorm. It then sends the clicked
            /// card through ReturnToHand and ends the turn, the same state change as
            /// ShockingImpact.
            /// </summary>
            public static IEnumerator BackToTheRoots(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PrimordialWatcherHero,
                        (GameCard) OwnerTools.GetActiveHero(card_.Player).HeroCard, null, card_.Player);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PrimordialWatcherCard,
                        (GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
                    yield return MB.StartCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
                }
                else
                {
                    MB.StartCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Moves immunity: the clicked card loses it and the acting card gains it. The Immune
            /// visual on the target is destroyed only under BNorm, after the 2.5 s archer effect.
            /// The two SetImmuned calls run in both modes.
            /// </summary>
            public static IEnumerator PiercingArrow(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DeadlyArcherEffect,
                        (GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
                    GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.Immune,
                        (GameCard) clicked_card_);
                }

                GameActions.SetImmuned(card_, clicked_card_, false);
                GameActions.SetImmuned(card_, card_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1f);
                GameActions.EndTurn();
            }


            /// <summary>
            /// Takes 3 power from the clicked card, or 9 if its current drop zone is a battlefield
            /// section with a weather ability on it. bfs_ is tested for truth first, so when the
            /// lookup gives no section the weather check is skipped and 3 is used.
            /// </summary>
            public static IEnumerator DeathFromAbove(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                BattleFieldSection bfs_ = RWUtils.GetAsBattleFieldSectionMB(clicked_card_.CurrentDropZone);
                if (BNorm && GameCardFunctions.IsMB(clicked_card_, "492 clicked_card_"))
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GyroplaneEffect,
                        (GameCard) clicked_card_);
                }

                int powerPointToSet_ = -3;
                if (bfs_ && bfs_.BHaveWeatherAbilityOnMe)
                {
                    powerPointToSet_ = -9;
                }

                GameActions.AddPowerPointsToCard(card_, clicked_card_, powerPointToSet_);
                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Same shape as DeathFromAbove with smaller numbers: -1 normally, -3 when the clicked
            /// card's section has a weather ability.
            /// </summary>
            public static IEnumerator WarMachine(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                BattleFieldSection bfs_ = RWUtils.GetAsBattleFieldSectionMB(clicked_card_.CurrentDropZone);
                if (BNorm && GameCardFunctions.IsMB(clicked_card_, "570 clicked_card_"))
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GyroplaneEffect,
                        (GameCard) clicked_card_);
                }

                int powerPointToSet_ = -1;
                if (bfs_ && bfs_.BHaveWeatherAbilityOnMe)
                {
                    powerPointToSet_ = -3;
                }

                GameActions.AddPowerPointsToCard(card_, clicked_card_, powerPointToSet_);
                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Adds 5 power to the clicked card with false as the fourth AddPowerPointsToCard
            /// argument, then ends the turn. No wait is yielded, so it finishes on the first step.
            /// </summary>
            public static IEnumerator BloodReaver(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);
                GameActions.AddPowerPointsToCard(card_, clicked_card_, 5, false);
                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Places the clicked card in the acting player's battlefield section that matches the
            /// clicked card's affiliation, then plays it. It ends through PlayCardImplement, not
            /// EndTurn, and that call is made even when no valid section was found.
            /// </summary>
            public static IEnumerator Resurrection(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    // The acting card's owner has the graveyard view closed through
                    // CloseAndAffectHideButton; on the other side the waiting message is hidden
                    // instead.
                    if (UserObjectFunctions.GetIsMine(card_))
                    {
                        OwnerTools.GetGraveyardMB(card_.Player).CloseAndAffectHideButton();
                    }
                    else
                    {
                        WaitingForOtherPlayerToChooseFromGraveywardMessage.Show(false);
                    }

                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                    GameActions.HideCard((GameCard) clicked_card_);
                }

                IBattleFieldSection section_ = UserBattleFieldFunctions
                    .GetSection(OwnerTools.GetBattleField(card_.Player), clicked_card_.MyAffiliation);
                if (RWUtils.IsValid(section_, "AbilityOnClik.Resurrection: section_"))
                {
                    GameActions.SetDropZone(card_, clicked_card_, section_.ID, true, true,
                        false);

                    if (BNorm)
                    {
                        RWUtils.SnapAsCloseAsPossibleToSectinDestination((GameCard) clicked_card_,
                            RWUtils.GetAsMB(section_));
                        // Plays the Resurrection effect on a dummy card at the place the card will
                        // take on the battlefield; ExecuteOnDummyCardInFuturePositionOnBattleField
                        // receives 6f along with this callback.
                        Action<GameCard> snapToGridAfterDelayCallback_ = delegate(GameCard dDummyCard_)
                        {
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Resurrection,
                                dDummyCard_);
                        };
                        Ability.Delegates.ExecuteOnDummyCardInFuturePositionOnBattleField((GameCard) clicked_card_,
                            snapToGridAfterDelayCallback_, 6f);
                    }
                }

                // The card is hidden for one second and then shown, whether or not a section was
                // found, before it is played.
                if (BNorm)
                {
                    GameActions.HideCard((GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                    GameActions.ShowCard((GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }

                GameCardFunctions.PlayCardImplement(clicked_card_);
            }


            /// <summary>
            /// Collects the middle-grid cards of both players. The clicked card goes to the acting
            /// player's hand, with ownership changed first only if it differs. The first other
            /// middle card goes to the opponent's hand, again changing ownership only when needed.
            /// If the clicked card is the only middle card, Find returns null and only the first
            /// move happens.
            /// </summary>
            public static IEnumerator Negotiation(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                List<IGameCard> middleCards_ = new List<IGameCard>();
                middleCards_.AddRange(OwnerTools.GetMiddleGrid(card_.Player).Cards);
                middleCards_.AddRange(OwnerTools.GetMiddleGrid(OwnerTools.GetOpponent(card_.Player)).Cards);
                middleCards_ = RWUtils.GetFromMainDictionary(middleCards_);
                // Find returns the first card in middleCards_ that is not the clicked one, so
                // which card the opponent gets depends on the order of the list after
                // GetFromMainDictionary.
                IGameCard cardForOpponent_ = middleCards_.Find(dCard_ => dCard_ != clicked_card_);

                if (clicked_card_.Player != card_.Player)
                {
                    GameActions.SetOwner(card_, clicked_card_, card_.Player, false);
                }

                GameActions.SetDropZone(card_, clicked_card_, OwnerTools.GetHand(card_.Player).ID, true,
                    true, false, true, true, true);

                if (RWUtils.IsValid(cardForOpponent_, "727 cardForOpponent_"))
                {
                    if (cardForOpponent_.Player != OwnerTools.GetOpponent(card_.Player))
                    {
                        GameActions.SetOwner(card_, cardForOpponent_, OwnerTools.GetOpponent(card_.Player), false);
                    }

                    GameActions.SetDropZone(card_, cardForOpponent_,
                        OwnerTools.GetHand(OwnerTools.GetOpponent(card_.Player)).ID, true, true, false, false, true,
                        true);
                }

                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Adds 3 power to the clicked card after the Soothsayer effect, then ends the turn in
            /// the same step.
            /// </summary>
            public static IEnumerator Empower(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SoothsayerEffect,
                        (GameCard) clicked_card_);
                }

                GameActions.AddPowerPointsToCard(card_, clicked_card_, 3);
                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Same as Empower with the same effect, but it adds 2 power instead of 3.
            /// </summary>
            public static IEnumerator Doomcaller(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SoothsayerEffect,
                        (GameCard) clicked_card_);
                }

                GameActions.AddPowerPointsToCard(card_, clicked_card_, 2);
                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Gives the clicked card the Peragus passive influence manipulation type, then ends
            /// the turn.
            /// </summary>
            public static IEnumerator Pegasus(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PegasusEffect,
                        (GameCard) clicked_card_);
                }

                GameActions.AddPassiveInfluenceManipulationType(clicked_card_,
                    AbilityPassive.PassiveInfluenceManipulationType.Peragus);
                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Adds 5 power to an Agility card and 3 to a card of any other affiliation. Example: a
            /// Strength target gets +3.
            /// </summary>
            public static IEnumerator ArmedForBattle(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.QuartermasterEffect,
                        (GameCard) clicked_card_);
                }

                int powerPointsToAdd_ = clicked_card_.MyAffiliation == Card.Affiliation.Agility ? 5 : 3;
                GameActions.AddPowerPointsToCard(card_, clicked_card_, powerPointsToAdd_);
                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Same rule as ArmedForBattle with smaller amounts: 3 for an Agility card, 2 for any
            /// other.
            /// </summary>
            public static IEnumerator LogisticOfficer(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.QuartermasterEffect,
                        (GameCard) clicked_card_);
                }

                int powerPointsToAdd_ = clicked_card_.MyAffiliation == Card.Affiliation.Agility ? 3 : 2;
                GameActions.AddPowerPointsToCard(card_, clicked_card_, powerPointsToAdd_);
                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Takes 2 power from the clicked card. If that card is Strength, the acting card also
            /// gains 1.
            /// </summary>
            public static IEnumerator Flair(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.MarksmanEffect,
                        (GameCard) clicked_card_);
                }

                GameActions.AddPowerPointsToCard(card_, clicked_card_, -2);
                if (clicked_card_.MyAffiliation == Card.Affiliation.Strength)
                {
                    GameActions.AddPowerPointsToCard(card_, card_, 1);
                }

                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Takes ownership of the clicked card and moves it into the acting player's hand. It
            /// then sends every other card still in the middle grid back through SendToMiddle.
            /// Under BNorm the glow, return effect and looping sound are wound down before the
            /// move.
            /// </summary>
            public static IEnumerator ManaLeech(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);
                if (BNorm)
                {
                    GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.ManaLeechCardGlow, null,
                        null, card_.Player);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ManaLeechReturn,
                        (GameCard) card_, (GameCard) card_, card_.Player);
                    GameActions.FadeSoundOut(SoundsViaNetworkManager.SoundType.ManaLeech_CardDeckLoop_SFX, 0.2f);
                }

                GameActions.SetOwner(card_, clicked_card_, card_.Player, false);
                GameActions.SetDropZone(card_, clicked_card_, OwnerTools.GetHand(card_.Player).ID, true, true,
                    false, true, true, true);

                List<IGameCard> middleCards_ = GameManager.GetInterfaceInstance().MiddleGrid.Cards;
                // FindAll returns a new list, so SendToMiddle does not get the grid's own list.
                // Cards are matched by unique ID rather than by reference.
                middleCards_ = middleCards_.FindAll(dCard_ =>
                    GameCardFunctions.GetUniqueID(dCard_) != GameCardFunctions.GetUniqueID(clicked_card_));
                // With no other middle card left, SendToMiddle is not called at all.
                if (middleCards_.Count > 0)
                {
                    GameActions.SendToMiddle(middleCards_, false, UserObject.Owner.None, true);
                }

                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Adds 12 power to the clicked card. If the opponent's deck is not empty, its first
            /// card is moved into the opponent's hand.
            /// </summary>
            public static IEnumerator Transcendence(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Transcendence,
                        (GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.75f);
                }

                GameActions.AddPowerPointsToCard(card_, clicked_card_, 12);
                var deckCards_ =
                    new List<IGameCard>(OwnerTools.GetDeck(OwnerTools.GetOpponent(card_.Player)).Cards);
                if (deckCards_.Count > 0)
                {
                    GameActions.SetDropZone(card_, deckCards_[0],
                        OwnerTools.GetHand(OwnerTools.GetOpponent(card_.Player)).ID, true, true, false, true, true,
                        true);
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Like Resurrection, but the card's ability is cleared with SetAbility(-1) and the
            /// turn ends instead of the card being played. A missing section is logged and the card
            /// is not moved here, yet the hide/show and EndTurn still run.
            /// </summary>
            public static IEnumerator LordOfTheDead(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    if (UserObjectFunctions.GetIsMine(card_))
                    {
                        OwnerTools.GetGraveyardMB(card_.Player).CloseAndAffectHideButton();
                    }
                    else
                    {
                        WaitingForOtherPlayerToChooseFromGraveywardMessage.Show(false);
                    }

                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                    GameActions.HideCard((GameCard) clicked_card_);
                }

                IBattleFieldSection section_ = UserBattleFieldFunctions
                    .GetSection(OwnerTools.GetBattleField(card_.Player), clicked_card_.MyAffiliation);
                if (section_ == null)
                {
                    Debug.LogError("AbilityOnClick.LordOfTheDead: section_ is null!");
                }
                else
                {
                    GameActions.SetDropZone(card_, clicked_card_, section_.ID, true, true,
                        false);
                    GameActions.SetAbility(card_, clicked_card_, -1, false);

                    if (BNorm)
                    {
                        RWUtils.SnapAsCloseAsPossibleToSectinDestination((GameCard) clicked_card_,
                            RWUtils.GetAsMB(section_));
                        Action<GameCard> snapToGridAfterDelayCallback_ = delegate(GameCard dDummyCard_)
                        {
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.LazarusTheArchlich,
                                dDummyCard_);
                        };
                        Ability.Delegates.ExecuteOnDummyCardInFuturePositionOnBattleField((GameCard) clicked_card_,
                            snapToGridAfterDelayCallback_, 6f);
                    }
                }

                if (BNorm)
                {
                    GameActions.HideCard((GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(1.6f);
                    GameActions.ShowCard((GameCard) clicked_card_);
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Sends the clicked card to the graveyard. If GetAbilityInfluenceableCards found any
            /// card, one is picked at random, moved into the acting player's section for its
            /// affiliation and played, which takes the place of EndTurn. With no candidates the
            /// turn just ends.
            /// </summary>
            public static IEnumerator Consume(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Necromancer_Destroy,
                        (GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(1.3f);
                    GameActions.HideCard((GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }

                // Candidates are read before the clicked card goes to the graveyard, so the list
                // shows the board as it was before that move.
                List<IGameCard> cards_ = GetAbilityInfluenceableCards(card_);
                GameActions.SendToGraveyard(card_, clicked_card_);

                if (cards_.Count > 0)
                {
                    IGameCard randomCard_ = AbilityLogic.GetRandomCard(card_, cards_, null, false);
                    IBattleFieldSection section_ = UserBattleFieldFunctions
                        .GetSection(OwnerTools.GetBattleField(card_.Player), randomCard_.MyAffiliation);
                    if (BNorm)
                    {
                        // Under BNorm, the random card is replaced by what RWUtils.GetAsMB returns
                        // before the GameCard casts below.
                        randomCard_ = RWUtils.GetAsMB(randomCard_);
                    }

                    // A missing section is only logged; the card is still shown and played
                    // afterwards.
                    if (section_ == null)
                    {
                        Debug.LogError("Consume_OnClickAbilityDelegate: section_ is null!");
                    }
                    else
                    {
                        GameActions.SetDropZone(card_, randomCard_, section_.ID, true, false, false, true, true,
                            true);
                    }

                    if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.2f);

                    if (BNorm)
                    {
                        GameActions.HideCard((GameCard) randomCard_);
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Necromancer_Summon,
                            (GameCard) randomCard_);
                        yield return CoroutinesYieldsCollection.GetForDuration(3f);
                        GameActions.ShowCard((GameCard) randomCard_);
                    }

                    GameCardFunctions.PlayCardImplement(randomCard_);
                    // yield break here skips the EndTurn at the bottom, because the played card
                    // continues the flow.
                    yield break;
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Sends the clicked card to the graveyard and gives the acting card 13 power, after a
            /// 3 s pair of effects under BNorm.
            /// </summary>
            public static IEnumerator Sacrifice(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GolemZayaEffect,
                        (GameCard) clicked_card_);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GolemZayaCardEffect,
                        (GameCard) card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(3f);
                }

                GameActions.SendToGraveyard(card_, clicked_card_);
                GameActions.AddPowerPointsToCard(card_, card_, 13);
                GameActions.EndTurn();
            }


            /// <summary>
            /// The acting card gains the clicked card's active-gain power and becomes immune, and
            /// the clicked card goes to the graveyard. The power is read before the graveyard move;
            /// a target reading 5 gives +5.
            /// </summary>
            public static IEnumerator WaterNaga(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.AddPowerPointsToCard(card_, card_,
                    GameCardFunctions.GetPowerPointsWithActiveGainOnly(clicked_card_), false);
                GameActions.SetImmuned(card_, card_);
                GameActions.SendToGraveyard(card_, clicked_card_);
                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Finds the weakest card in the acting player's own graveyard and takes that card's
            /// power from the clicked card. When RWUtils.GetWeakestCard gives null, or that card's
            /// power is 0 or less, only the turn ends. Example: a weakest card at 3 takes 3 from
            /// the target.
            /// </summary>
            public static IEnumerator ShadowReaper(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                IGameCard weakestCardInGraveyard_ =
                    RWUtils.GetWeakestCard(OwnerTools.GetGraveyard(card_.Player).Cards);
                if (weakestCardInGraveyard_ != null)
                {
                    int cardGraveyardPower_ = GameCardFunctions.GetPowerPoints(weakestCardInGraveyard_);
                    if (cardGraveyardPower_ > 0)
                    {
                        if (BNorm)
                        {
                            // The IsMB checks guard each cast to GameCard, so an effect plays only
                            // for a card that passes.
                            if (GameCardFunctions.IsMB(card_, "1004"))
                            {
                                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ReaperCardEffect,
                                    (GameCard) card_);
                            }

                            if (GameCardFunctions.IsMB(clicked_card_, "1009"))
                            {
                                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ReaperEffect,
                                    (GameCard) clicked_card_);
                            }

                            yield return CoroutinesYieldsCollection.GetForDuration(0.7f);
                        }

                        GameActions.AddPowerPointsToCard(card_, clicked_card_, -cardGraveyardPower_, false);

                        if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.7f);
                    }
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Registers a round delegate named AncientManticore from the acting card onto the
            /// clicked card, of type OnRoundEnd, with 1 as the last argument. The rest of the
            /// ability runs wherever that registered delegate is handled.
            /// </summary>
            public static IEnumerator AncientManticore(IGameCard card_, IGameCard clicked_card_,
                Action onFinish = null)
            {
                GameActions.RegisterRoundDelegateObject(true, card_, clicked_card_,
                    RegisteredDelegateObject.DelegateName.AncientManticore,
                    RegisteredDelegateObject.Type.OnRoundEnd, 1
                );

                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Runs PassiveDelegates.Handle_Rend for the acting card before the clicked card goes
            /// to the graveyard. It then marks the acting card with
            /// Rend_BShouldAddPassivePowerToSection set to 1. EndTurn is not called here.
            /// </summary>
            public static IEnumerator Rend(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                PassiveDelegates.Handle_Rend(card_, true);
                GameActions.SendToGraveyard(card_, clicked_card_);
                GameActions.SetExtraParamsToCard(card_,
                    GameCard.ExtraParamsType.Rend_BShouldAddPassivePowerToSection, 1);
                yield break;
            }


            /// <summary>
            /// If the clicked card has an ability, the acting card gets a copy of it from GetCopy.
            /// The acting card is then played if it has an ability after that. A clicked card with
            /// no ability only ends the turn. Under BNorm a temporary clone is shown for 2 s and
            /// then sent to the pool.
            /// </summary>
            public static IEnumerator Duplicate(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (GameCardFunctions.GetBHasAbility(clicked_card_))
                {
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DoppelgangerEffect,
                            (GameCard) card_);
                        yield return CoroutinesYieldsCollection.GetForDuration(0.4f);

                        GameCard duplicateCard =
                            (GameCard) GameCardFunctions.CreateClone(clicked_card_, card_, -20);

                        yield return CoroutinesYieldsCollection.GetForDuration(2f);

                        GameManagerFunctions.SendToPool(GameManager.GetInterfaceInstance(), duplicateCard);
                    }

                    GameActions.SetAbility(card_, card_, clicked_card_.MyAbility.GetCopy(), true, true);
                    if (GameCardFunctions.GetBHasAbility(card_))
                    {
                        GameCardFunctions.PlayCardImplement(card_);
                    }
                }
                else
                {
                    GameActions.EndTurn();
                }
            }


            /// <summary>
            /// Changes the clicked card's power by 1 minus its active-gain power. A reading of 7
            /// adds -6 and a reading of 1 adds 0. False is passed as the fourth argument.
            /// </summary>
            public static IEnumerator Damnation(IGameCard card_, IGameCard clicked_card_,
                Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Dreaddon,
                        (GameCard) clicked_card_);
                }

                GameActions.AddPowerPointsToCard(card_, clicked_card_,
                    -GameCardFunctions.GetPowerPointsWithActiveGainOnly(clicked_card_) + 1, false);
                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Same amount as Damnation, 1 minus the active-gain power, but AddPowerPointsToCard is
            /// called without the fourth argument.
            /// </summary>
            public static IEnumerator PoisenousArrow(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DarkRangerCard, (GameCard) card_);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DarkRangerTarget, (GameCard) clicked_card_);
                }

                GameActions.AddPowerPointsToCard(card_, clicked_card_,
                    -GameCardFunctions.GetPowerPointsWithActiveGainOnly(clicked_card_) + 1);
                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Paralyzes the clicked card after the two Medusa effects and a 4 s wait. Paralysis142
            /// makes the same state change with different visuals and timing.
            /// </summary>
            public static IEnumerator Paralysis82(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.MedusaCardEffect,
                        (GameCard) card_);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.MedusaTargetEffect,
                        (GameCard) clicked_card_);

                    yield return CoroutinesYieldsCollection.GetForDuration(4f);
                }

                GameActions.SetParalyzed(card_, clicked_card_);
                GameActions.EndTurn();
            }


            /// <summary>
            /// Same paralysis as Paralysis82, with one Paralysis effect and a 2 s wait under BNorm.
            /// </summary>
            public static IEnumerator Paralysis142(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Paralysis,
                        (GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }

                GameActions.SetParalyzed(card_, clicked_card_);
                GameActions.EndTurn();
            }


            /// <summary>
            /// Runs RaiseTheDead with the same arguments. With BNorm it yields on it; otherwise it
            /// starts it and returns at once. RaiseTheDead ends the turn itself.
            /// </summary>
            public static IEnumerator Undertaker(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    yield return MB.StartCoroutine(RaiseTheDead(card_, clicked_card_, onFinish));
                }
                else
                {
                    MB.StartCoroutine(RaiseTheDead(card_, clicked_card_, onFinish));
                }
            }


            /// <summary>
            /// Takes ownership of the clicked card, clears its ability with SetAbility(-1) and
            /// places it in the acting player's section for its affiliation, then ends the turn. A
            /// missing section is logged together with the affiliation and the card is not moved,
            /// but by then its ownership has already changed.
            /// </summary>
            public static IEnumerator RaiseTheDead(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    if (UserObjectFunctions.GetIsMine(card_))
                    {
                        // The graveyard closed is the clicked card's player's, read before the
                        // SetOwner below.
                        OwnerTools.GetGraveyardMB(clicked_card_.Player).CloseAndAffectHideButton();
                    }
                    else
                    {
                        WaitingForOtherPlayerToChooseFromGraveywardMessage.Show(false);
                    }

                    GameActions.HideCard((GameCard) clicked_card_);
                }

                GameActions.SetOwner(card_, clicked_card_, card_.Player, false);
                IBattleFieldSection section_ = UserBattleFieldFunctions
                    .GetSection(OwnerTools.GetBattleField(card_.Player), clicked_card_.MyAffiliation);
                if (section_ == null)
                {
                    RWDebug.LogError("RaiseTheDead_OwnerClickAbility: section_ is null! type: " +
                                     clicked_card_.MyAffiliation);
                }
                else
                {
                    if (BNorm)
                    {
                        // The granted-ability presenter for the enlarged card is set from the
                        // clicked card's ID before SetAbility clears the ability.
                        GameActions.SetGrantedAbilityPresentorCardForEnlargedCard((GameCard) card_,
                            clicked_card_.ID, false);
                    }

                    GameActions.SetAbility(card_, clicked_card_, -1, false);
                    GameActions.SetDropZone(card_, clicked_card_, section_.ID, true, true, false);

                    if (BNorm)
                    {
                        GameActions.HideCard((GameCard) clicked_card_);
                        yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Mortician,
                            (GameCard) clicked_card_);
                        yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
                        GameActions.ShowCard((GameCard) clicked_card_);
                        yield return CoroutinesYieldsCollection.GetForDuration(1f);
                    }
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Makes the clicked card immune and ends the turn, with no visual and no wait.
            /// </summary>
            public static IEnumerator SafePassage(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.SetImmuned(card_, clicked_card_);
                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Takes 4 power before the effect plays. Both branches end the turn: the BNorm branch
            /// ends it after a 1.8 s wait and then returns, so EndTurn runs once.
            /// </summary>
            public static IEnumerator Frostbite(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.AddPowerPointsToCard(card_, clicked_card_, -4);

                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WendigoEffect,
                        (GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(1.8f);

                    GameActions.EndTurn();
                    yield break;
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Moves up to 3 power from the clicked card to the acting card. Mathf.Clamp(3, 0, p)
            /// gives 3 when p is 3 or more and p when p is from 0 to 3. Example: p = 2 moves 2, and
            /// p = 0 moves nothing.
            /// </summary>
            public static IEnumerator QuickHands(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                int amount_ = Mathf.Clamp(3, 0,
                    GameCardFunctions.GetPowerPointsWithActiveGainOnly(clicked_card_));
                GameActions.AddPowerPointsToCard(card_, clicked_card_, -amount_);
                GameActions.AddPowerPointsToCard(card_, card_, amount_);
                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Moves up to 2 power from the clicked card to the acting card, with the same clamp as
            /// QuickHands. The loss happens before the 2.25 s effect and the gain after it.
            /// </summary>
            public static IEnumerator EnergySteal(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                int clamppedPowerPoints_ =
                    Mathf.Clamp(2, 0,
                        GameCardFunctions.GetPowerPointsWithActiveGainOnly(clicked_card_));
                GameActions.AddPowerPointsToCard(card_, clicked_card_, -clamppedPowerPoints_);

                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.UnrelentingRiderCard,
                        (GameCard) card_);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.UnrelentingRiderTarget,
                        (GameCard) clicked_card_);

                    yield return CoroutinesYieldsCollection.GetForDuration(2.25f);
                }

                GameActions.AddPowerPointsToCard(card_, card_, clamppedPowerPoints_);
                GameActions.EndTurn();
            }


            /// <summary>
            /// Creates a card through GetNoMBGameCardForRealGameInstance and initializes it with
            /// the acting card's ID and player. Its unique ID is stored on the clicked card under
            /// AcidBreath_NoMBCardUniqueID. A global AcidBreath delegate is then registered from
            /// the acting card onto the clicked card, of type OnTurnEnd, with 999 as the last
            /// argument.
            /// </summary>
            public static IEnumerator AcidBreath(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);
                IGameCard growledCard_ =
                    GameManagerFunctions.GetNoMBGameCardForRealGameInstance(GameManager.GetInterfaceInstance());

                growledCard_.InitiateAfterCreation(card_.ID, card_.Player);

                // The extra param on the clicked card is the only link shown here from the clicked
                // card to the card created above.
                GameActions.SetExtraParamsToCard(clicked_card_,
                    GameCard.ExtraParamsType.AcidBreath_NoMBCardUniqueID,
                    GameCardFunctions.GetUniqueID(growledCard_));

                GameActions.RegisterGlobalDelegateObject(true, card_, clicked_card_,
                    RegisteredDelegateObject.DelegateName.AcidBreath,
                    RegisteredDelegateObject.Type.OnTurnEnd,
                    999);

                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Takes 3 power from the clicked card, with false as the fourth argument. The same
            /// Reaper effects and 0.7 s waits as ShadowReaper play around it.
            /// </summary>
            public static IEnumerator GhostTouch(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    if (GameCardFunctions.IsMB(card_, "1243"))
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ReaperCardEffect,
                            (GameCard) card_);
                    }

                    if (GameCardFunctions.IsMB(clicked_card_, "1248"))
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ReaperEffect,
                            (GameCard) clicked_card_);
                    }

                    yield return CoroutinesYieldsCollection.GetForDuration(0.7f);
                }

                GameActions.AddPowerPointsToCard(card_, clicked_card_, -3, false);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.7f);

                GameActions.EndTurn();
            }


            /// <summary>
            /// Sends the clicked card to the graveyard, then moves the first card of the clicked
            /// card's player's deck into that player's hand. onFinish is invoked, when given,
            /// before the turn ends. The graveyard call passes card_ != null as its third argument.
            /// </summary>
            public static IEnumerator Typhus(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Typhus_Target,
                        (GameCard) clicked_card_);

                    yield return CoroutinesYieldsCollection.GetForDuration(3f);
                    GameActions.HideCard((GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }

                GameActions.SendToGraveyard(card_, clicked_card_, card_ != null);

                if (OwnerTools.GetDeck(clicked_card_.Player).Cards.Count > 0)
                {
                    IGameCard card_in_deck = OwnerTools.GetDeck(clicked_card_.Player).Cards[0];
                    if (BNorm)
                    {
                        // Under BNorm, the deck card is replaced by RWUtils.GetAsMB's result
                        // before it is moved.
                        card_in_deck = RWUtils.GetAsMB(card_in_deck);
                    }

                    GameActions.SetDropZone(card_, card_in_deck, OwnerTools.GetHand(clicked_card_.Player).ID, true,
                        true, false, true, true, true);
                }

                if (onFinish != null)
                {
                    onFinish();
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Calls SetParalyzed with false on the clicked card, then adds 5 power with false as
            /// the fourth argument. The Powerlust effect plays after these changes.
            /// </summary>
            public static IEnumerator PowerLust(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
                }

                GameActions.SetParalyzed(card_, clicked_card_, false);
                GameActions.AddPowerPointsToCard(card_, clicked_card_, 5, false);

                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Powerlust,
                        (GameCard) clicked_card_);

                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Picks a random card on the acting player's battlefield that the acting card can
            /// affect, is not the clicked card, and has active-gain power above 1. That card's
            /// power changes by 1 minus its power, so an ally at 4 gets -3. The clicked card then
            /// gains its own active-gain power again, so a card at 5 gets +5. With no such ally,
            /// only the gain happens.
            /// </summary>
            public static IEnumerator Symbiosis(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                IGameCard alliedCard_ = AbilityLogic.GetRandomCardThatCanBeAffectedBy(card_,
                    UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(card_.Player)),
                    iCard_ => clicked_card_ != iCard_ && GameCardFunctions.GetPowerPointsWithActiveGainOnly(iCard_) > 1);
                if (alliedCard_ != null)
                {
                    GameActions.AddPowerPointsToCard(card_, alliedCard_,
                        -GameCardFunctions.GetPowerPointsWithActiveGainOnly(alliedCard_) + 1);

                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SymbiosisTrigger,
                            (GameCard) alliedCard_);
                    }
                }

                GameActions.AddPowerPointsToCard(card_, clicked_card_,
                    GameCardFunctions.GetPowerPointsWithActiveGainOnly(clicked_card_));

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SymbiosisTarget,
                        (GameCard) clicked_card_);
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Moves the clicked card to the section GetFittingBattleFieldSection picks for it and
            /// gives it to the acting player. Under BNorm an invisible dummy is made in that
            /// section for the arrival effect. DestroyCardAndReplaceWithOtherCardOnBattleField is
            /// then called with the clicked card and the dummy before the move.
            /// </summary>
            public static IEnumerator Charm(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.HauntingLadyEffect,
                        (GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(1.3f);
                    GameActions.HideCard((GameCard) clicked_card_);
                }

                // The section is chosen from the clicked card's state before ownership changes,
                // with false as the second argument.
                int sectionId_ = GameCardFunctions.GetFittingBattleFieldSection(clicked_card_, false).ID;

                if (BNorm)
                {
                    IGameCard dummy_card_ = Ability.Delegates.CreateDummyInvisibleCard(card_, sectionId_);
                    yield return MB.StartCoroutine(WaitForBSettingCardsDropZonesInProgress());

                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.HauntingLadyEffect,
                        (GameCard) dummy_card_);

                    yield return CoroutinesYieldsCollection.GetForDuration(1.3f);
                    GameActions.DestroyCardAndReplaceWithOtherCardOnBattleField(clicked_card_, dummy_card_);
                }

                GameActions.SetDropZone(card_, clicked_card_, sectionId_, true, false, true, false, false, true);
                GameActions.SetOwner(card_, clicked_card_, card_.Player, false);
                if (BNorm)
                {
                    GameActions.ShowCard((GameCard) clicked_card_);
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Paralyzes the clicked card. If that card is Intelligence, the acting card's
            /// influence method is also set to Passive.
            /// </summary>
            public static IEnumerator AuraOfPower(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.SetParalyzed(card_, clicked_card_);
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DarkRangerCard, (GameCard) card_);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DarkRangerTarget, (GameCard) clicked_card_);
                }

                if (clicked_card_.MyAffiliation == Card.Affiliation.Intelligence)
                {
                    GameActions.SetInfluenceMethod(card_, card_, true, Ability.InfluenceMethod.Passive);
                }

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1f);
                GameActions.EndTurn();
            }


            /// <summary>
            /// Sends the clicked card to the graveyard, then moves up to 2 cards from the front of
            /// the opponent's deck into their players' hands. amountToDraw_ is the deck size
            /// clamped to 0..2: a deck of 1 draws 1, a deck of 5 draws 2, and an empty deck draws
            /// none.
            /// </summary>
            public static IEnumerator CycleOfDeath(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CycleofDeath,
                        (GameCard) clicked_card_);

                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                    GameActions.HideCard((GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
                }

                GameActions.SendToGraveyard(card_, clicked_card_);
                var cardsInDeck_ =
                    new List<IGameCard>(
                        OwnerTools.GetDeck(OwnerTools.GetOpponent(card_.Player)).Cards);
                int amountToDraw_ = Mathf.Clamp(cardsInDeck_.Count, 0, 2);
                if (amountToDraw_ > 0)
                {
                    for (var i = 0; i < amountToDraw_; i++)
                    {
                        IGameCard iCard_ = cardsInDeck_[i];
                        if (iCard_ != null)
                        {
                            if (BNorm)
                            {
                                iCard_ = RWUtils.GetAsMB(iCard_);
                                GameActions.SetFlippedCard((GameCard) iCard_, false);
                                // A spell headed for a full hand is first shown through
                                // SendToShowBeforeGo with a 1.5 s wait. The move to the hand is
                                // still made afterwards.
                                if (GameCardFunctions.GetIsSpell(iCard_)
                                    && DropZoneFunctions.GetIsFull(OwnerTools.GetHand(iCard_.Player)))
                                {
                                    GameActions.SendToShowBeforeGo((GameCard) iCard_);
                                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                                }
                            }

                            GameActions.SetDropZone(card_, iCard_, OwnerTools.GetHand(iCard_.Player).ID, true,
                                true, false, true, true, true);

                            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                        }
                    }
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Clears the middle grid except for the clicked card: units go to the graveyard,
            /// spells are destroyed, and a card that is neither stays. The clicked card then goes
            /// to the acting player's hand. The grid is copied first so the loop does not walk a
            /// list that the moves change.
            /// </summary>
            public static IEnumerator FarSight(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                List<IGameCard> cardsInMiddle_ =
                    new List<IGameCard>(GameManager.GetInterfaceInstance().MiddleGrid.Cards);
                foreach (IGameCard iCard_ in cardsInMiddle_)
                {
                    if (clicked_card_ != iCard_)
                    {
                        if (GameCardFunctions.GetIsUnit(iCard_))
                        {
                            GameActions.SendToGraveyard(card_, iCard_);
                        }
                        else if (GameCardFunctions.GetIsSpell(iCard_))
                        {
                            GameActions.Destroy(card_, iCard_);
                        }
                    }
                }

                GameActions.SetDropZone(card_, clicked_card_, OwnerTools.GetHand(card_.Player).ID, true,
                    true, false, true, true, true);

                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Sends the clicked card to the graveyard and moves the first spell found in the
            /// opponent's deck into that spell's player's hand. If the deck holds no spell, nothing
            /// is drawn and the turn ends after the pause.
            /// </summary>
            public static IEnumerator Oblivion(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Oblivion,
                        (GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);
                    GameActions.HideCard((GameCard) clicked_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(1.4f);
                }

                GameActions.SendToGraveyard(card_, clicked_card_);
                var deckCards_ =
                    new List<IGameCard>(OwnerTools.GetDeck(OwnerTools.GetOpponent(card_.Player)).Cards);
                IGameCard opponentCard_ = null;
                if (deckCards_.Count > 0)
                {
                    opponentCard_ =
                        deckCards_.Find(GameCardFunctions.GetIsSpell);
                }

                if (opponentCard_ != null)
                {
                    if (BNorm)
                    {
                        // As in CycleOfDeath, a spell going to a full hand is shown first through
                        // SendToShowBeforeGo.
                        if (GameCardFunctions.GetIsSpell(opponentCard_) &&
                            DropZoneFunctions.GetIsFull(OwnerTools.GetHand(opponentCard_.Player)))
                        {
                            opponentCard_ = RWUtils.GetAsMB(opponentCard_);
                            GameActions.SendToShowBeforeGo((GameCard) opponentCard_);
                            yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                        }
                    }

                    GameActions.SetDropZone(card_, opponentCard_, OwnerTools.GetHand(opponentCard_.Player).ID, true,
                        true, false, true, true, true);
                }

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                GameActions.EndTurn();
            }


            /// <summary>
            /// Acts only if the clicked card has no round-registered TouchOfImortality delegate
            /// yet. It then removes the clicked card's round registrations and gives it a new
            /// Ability with ID 1211, and the clicked card is played. If the delegate is already
            /// registered, the turn just ends.
            /// </summary>
            public static IEnumerator TouchOfImortality(IGameCard card_, IGameCard clicked_card_,
                Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TouchofImmortalitytrigger,
                        (GameCard) clicked_card_);
                }

                if (!Ability.RoundRegisteredDelegateObject.Contains(clicked_card_,
                    Ability.RegisteredDelegateObject.DelegateName.TouchOfImortality))
                {
                    Ability.RoundRegisteredDelegateObject.RemoveRegisteredOn(clicked_card_);

                    // The acting card's unique ID is stored as a string in ExtraParams;
                    // TouchOfImmortalityRegisteredAbility reads it back with JsonUtil.ToInt to
                    // find that card.
                    Ability ability_ = new Ability
                    {
                        ID = 1211,
                        ExtraParams = GameCardFunctions.GetUniqueID(card_).ToString(),
                        Delegate = TouchOfImmortalityRegisteredAbility
                    };
                    // On a language change the history text is added again, but only while this
                    // same ability instance is still the clicked card's ability. 121 is also the
                    // ID that GetOnClickDelegateByID maps to this coroutine.
                    ability_.OnLanguageChanged += delegate()
                    {
                        if (ability_.ID == 1211
                            && clicked_card_.MyAbility == ability_)
                        {
                            GameActions.AddToAbilityDescriptionAsAbilityHistoryTicket(card_, clicked_card_, 121, false,
                                true);
                        }
                    };
                    GameActions.SetAbility(card_, clicked_card_, ability_, true, false);
                    GameActions.AddToAbilityDescriptionAsAbilityHistoryTicket(card_, clicked_card_, 121, true);
                    GameCardFunctions.PlayCardImplement(clicked_card_);
                }
                else
                {
                    GameActions.EndTurn();
                }

                yield break;
            }


            /// <summary>
            /// The Delegate of the ability built above. It finds the original acting card through
            /// the unique ID in ExtraParams and registers a TouchOfImortality delegate from that
            /// card onto this one, of type OnRoundBegin with 1 as the last argument. Then it ends
            /// the turn.
            /// </summary>
            private static IEnumerator TouchOfImmortalityRegisteredAbility(IGameCard this_, float delay_)
            {
                IGameCard withCard_ = GameCard.GetByUniqueID(JsonUtil.ToInt(this_.MyAbility.ExtraParams));
                GameActions.RegisterRoundDelegateObject(true,
                    withCard_,
                    this_,
                    Ability.RegisteredDelegateObject.DelegateName.TouchOfImortality,
                    Ability.RegisteredDelegateObject.Type.OnRoundBegin,
                    1);

                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Makes a copy of the clicked card for the acting player. If a valid section exists
            /// for the copy's affiliation and the copy can be placed on the battlefield, it is
            /// moved there and played. If it cannot be placed, it goes to the graveyard and the
            /// turn ends. With no valid section the turn simply ends.
            /// </summary>
            public static IEnumerator Simulati(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SimulatiVanish,
                        (GameCard) clicked_card_);
                }

                IGameCard new_card_ = Ability.Delegates.CreateCard(card_, clicked_card_.ID, -2, false, true, false,
                    false, false, null);

                if (BNorm) yield return MB.StartCoroutine(WaitForBSettingCardsDropZonesInProgress());

                IBattleFieldSection seciton_ = UserBattleFieldFunctions
                    .GetSection(OwnerTools.GetBattleField(card_.Player), new_card_.MyAffiliation);
                if (RWUtils.IsValid(seciton_, "1494 seciton_"))
                {
                    if (BNorm)
                    {
                        GameActions.SetDontPlayTalkingSoundOnNextPlacingOnBattleField(((GameCard) new_card_), true);
                        GameActions.HideCard((GameCard) new_card_);
                    }

                    // Placement is checked on the new card itself; only the placed branch hands
                    // off to PlayCardImplement instead of ending the turn.
                    if (GameCardFunctions.GetCanBePlacedOnTheBattleField(new_card_))
                    {
                        GameActions.SetDropZone(card_, new_card_, seciton_.ID, true, true,
                            false);

                        if (BNorm)
                        {
                            yield return CoroutinesYieldsCollection.GetForDuration(0.5f);

                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SimulatiAppear,
                                (GameCard) new_card_);

                            yield return CoroutinesYieldsCollection.GetForDuration(3f);

                            GameActions.ShowCard((GameCard) new_card_);
                        }

                        GameCardFunctions.PlayCardImplement(new_card_);
                    }
                    else
                    {
                        if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                        GameActions.SendToGraveyard(card_, new_card_);

                        if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                        GameActions.EndTurn();
                    }
                }
                else
                {
                    GameActions.EndTurn();
                }
            }


            /// <summary>
            /// Makes a copy of the clicked card, gives it to the opponent and places it in the
            /// opponent's section for its affiliation. Unlike Simulati, the copy is never played,
            /// and the turn ends in every branch.
            /// </summary>
            public static IEnumerator Replicate(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);
                IGameCard new_card_ = Ability.Delegates.CreateCard(card_, clicked_card_.ID, -2, false, true, false,
                    false, false, null);
                // Ownership moves to the opponent before the section lookup, so the section comes
                // from the opponent's battlefield.
                GameActions.SetOwner(card_, new_card_, OwnerTools.GetOpponent(card_.Player), false);

                if (BNorm) yield return MB.StartCoroutine(WaitForBSettingCardsDropZonesInProgress());
                IBattleFieldSection seciton_ = UserBattleFieldFunctions
                    .GetSection(OwnerTools.GetBattleField(new_card_.Player), new_card_.MyAffiliation);
                if (RWUtils.IsValid(seciton_, "1547 seciton_"))
                {
                    if (BNorm)
                    {
                        GameActions.SetDontPlayTalkingSoundOnNextPlacingOnBattleField(((GameCard) new_card_), true);
                        GameActions.HideCard((GameCard) new_card_);
                    }

                    if (GameCardFunctions.GetCanBePlacedOnTheBattleField(new_card_))
                    {
                        // Subtracts the copy's default power points before placing it; a copy
                        // whose default is 5 gets -5.
                        GameActions.AddPowerPointsToCard(card_, new_card_, -new_card_.DefaultParams.powerPoints,
                            false);
                        GameActions.SetDropZone(card_, new_card_, seciton_.ID, true,
                            true, false);

                        // This 0.2 s wait is outside any BNorm check, so it also runs when BNorm
                        // is not set.
                        yield return CoroutinesYieldsCollection.GetForDuration(0.2f);

                        if (BNorm)
                        {
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CampaignReplicateTargetEffect,
                                (GameCard) clicked_card_);
                        }

                        if (BNorm)
                        {
                            yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CampaignReplicateEffect,
                                (GameCard) new_card_);

                            yield return CoroutinesYieldsCollection.GetForDuration(3f);
                            GameActions.ShowCard((GameCard) new_card_);
                        }

                        GameActions.EndTurn();
                    }
                    else
                    {
                        if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                        GameActions.SendToGraveyard(card_, new_card_);

                        if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);

                        GameActions.EndTurn();
                    }
                }
                else
                {
                    GameActions.EndTurn();
                }
            }


            /// <summary>
            /// Makes the clicked card immune. First, a Rare card of the acting player with power 6
            /// or less also gains its active-gain power again, so 4 gives +4. The test reads
            /// GetPowerPoints while the amount reads GetPowerPointsWithActiveGainOnly, and the two
            /// readings can differ.
            /// </summary>
            public static IEnumerator Immunity(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (clicked_card_.MyRarity == Card.Rarity.Rare && clicked_card_.Player == card_.Player &&
                    GameCardFunctions.GetPowerPoints(clicked_card_) <= 6)
                {
                    GameActions.AddPowerPointsToCard(card_, clicked_card_,
                        GameCardFunctions.GetPowerPointsWithActiveGainOnly(clicked_card_), true);
                }

                GameActions.SetImmuned(card_, clicked_card_);
                GameActions.EndTurn();
                yield break;
            }

            /// <summary>
            /// Takes 2 power from the clicked card, or 6 if it is currently affected by the passive
            /// ability with ID 117.
            /// </summary>
            public static IEnumerator Iceshard(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                int diminish_ = -2;
                if (GameCardFunctions.GetIsCurrentlyAffectedByPassiveAbilityID(clicked_card_, 117))
                {
                    diminish_ = -6;
                }

                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.FrostmageEffect,
                        (GameCard) clicked_card_);
                }

                GameActions.AddPowerPointsToCard(card_, clicked_card_, diminish_);
                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Gives the clicked card to the acting player, then sends it through ReturnToHand
            /// before the turn ends. Under BNorm the hero effect plays for 2 s first.
            /// </summary>
            public static IEnumerator Domination(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DominationHero,
                        (GameCard) OwnerTools.GetActiveHero(card_.Player).HeroCard);

                    yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }

                GameActions.SetOwner(card_, clicked_card_, card_.Player);

                if (BNorm)
                {
                    yield return MB.StartCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
                }
                else
                {
                    MB.StartCoroutine(ReturnToHand(card_, clicked_card_, onFinish));
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Destroys the clicked card, passing true and the result of GetIsMine for the acting
            /// card. Under BNorm, after 2 s, the graveyard view is closed or the waiting message is
            /// hidden, depending on the same GetIsMine test.
            /// </summary>
            public static IEnumerator Withering(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.Destroy(card_, clicked_card_, true, UserObjectFunctions.GetIsMine(card_));
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);
                    if (UserObjectFunctions.GetIsMine(card_))
                    {
                        OwnerTools.GetGraveyardMB(clicked_card_.Player).CloseAndAffectHideButton();
                    }
                    else
                    {
                        WaitingForOtherPlayerToChooseFromGraveywardMessage.Show(false);
                    }
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Moves up to 1 power from the clicked card to the acting card; a clicked card at 0
            /// loses and gives nothing.
            /// </summary>
            public static IEnumerator AmatuarBurglar(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                int influenceLoss = Mathf.Clamp(1, 0,
                    GameCardFunctions.GetPowerPointsWithActiveGainOnly(clicked_card_));
                GameActions.AddPowerPointsToCard(card_, clicked_card_, -influenceLoss);
                GameActions.AddPowerPointsToCard(card_, card_, influenceLoss);

                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Same flow as Simulati with the campaign illusion effects, but the section is checked
            /// with a plain null test instead of RWUtils.IsValid.
            /// </summary>
            public static IEnumerator Illusion(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);

                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CampaignIllusionDisappearEffect,
                        (GameCard) clicked_card_);
                }

                IGameCard new_card_ = Ability.Delegates.CreateCard(card_, clicked_card_.ID, -2, false, true, false,
                    false, false, null);

                if (BNorm) yield return MB.StartCoroutine(WaitForBSettingCardsDropZonesInProgress());

                IBattleFieldSection seciton_ = UserBattleFieldFunctions
                    .GetSection(OwnerTools.GetBattleField(card_.Player), new_card_.MyAffiliation);
                if (seciton_ != null)
                {
                    if (BNorm)
                    {
                        GameActions.SetDontPlayTalkingSoundOnNextPlacingOnBattleField((GameCard) new_card_, true);
                        GameActions.HideCard((GameCard) new_card_);
                    }

                    if (GameCardFunctions.GetCanBePlacedOnTheBattleField(new_card_))
                    {
                        GameActions.SetDropZone(card_, new_card_, seciton_.ID, true, true, false);

                        if (BNorm)
                        {
                            yield return CoroutinesYieldsCollection.GetForDuration(0.5f);

                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CampaignIllusionAppearEffect,
                                (GameCard) new_card_);

                            yield return CoroutinesYieldsCollection.GetForDuration(3f);

                            GameActions.ShowCard((GameCard) new_card_);
                        }

                        GameCardFunctions.PlayCardImplement(new_card_);
                    }
                    else
                    {
                        if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                        GameActions.SendToGraveyard(card_, new_card_);

                        if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                        GameActions.EndTurn();
                    }
                }
            }


            /// <summary>
            /// Takes ownership of the clicked card and moves it into the acting player's graveyard.
            /// Under BNorm it then closes the graveyard view of the opponent of
            /// clicked_card_.Player, read after SetOwner.
            /// </summary>
            public static IEnumerator CallTheDead(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                GameActions.SetOwner(card_, clicked_card_, card_.Player, false);
                GameActions.SetDropZone(card_, clicked_card_, OwnerTools.GetGraveyard(card_.Player).ID, true, false,
                    false, true, true, true);

                if (BNorm)
                {
                    if (UserObjectFunctions.GetIsMine(card_))
                    {
                        OwnerTools.GetGraveyardMB(OwnerTools.GetOpponent(clicked_card_.Player))
                            .CloseAndAffectHideButton();
                    }
                    else
                    {
                        WaitingForOtherPlayerToChooseFromGraveywardMessage.Show(false);
                    }
                }

                GameActions.EndTurn();
                yield break;
            }


            /// <summary>
            /// Starts the rarity change toward the rarity above without yielding on it, and returns
            /// at once. The started routine ends the turn or plays the card itself.
            /// </summary>
            public static IEnumerator Metamorphosis(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                MB.StartCoroutine(ChangeCardToOtherCardOneRarityAboveOrBelow(card_, clicked_card_, true));
                yield break;
            }


            /// <summary>
            /// Same as Metamorphosis but toward the rarity below, with false passed as
            /// bRarityAbove_.
            /// </summary>
            public static IEnumerator Reincarnation(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
            {
                MB.StartCoroutine(ChangeCardToOtherCardOneRarityAboveOrBelow(card_, clicked_card_, false));
                yield break;
            }


            /// <summary>
            /// Turns the clicked card in place into a randomly chosen unit one rarity above or
            /// below. The chosen ID comes from GetSharedRandomNumber(0, Count), used as an index
            /// into the candidate list. With no candidate, id_ stays Ability.NO_CARD and the turn
            /// ends with nothing changed. Otherwise the card is re-initiated and its section
            /// refreshed. It is played if it belongs to the acting player, and the turn ends if
            /// not.
            /// </summary>
            private static IEnumerator ChangeCardToOtherCardOneRarityAboveOrBelow(IGameCard card_,
                IGameCard clicked_card_, bool bRarityAbove_)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);
                int id_ = Ability.NO_CARD;
                Card.Affiliation previousAffiliation_ = clicked_card_.MyAffiliation;
                Card.Rarity newRarity_ = bRarityAbove_
                    ? RWUtils.GetAbove(clicked_card_.MyRarity)
                    : RWUtils.GetBelow(clicked_card_.MyRarity);

                // Candidate filter: non-units are rejected. A unit passes if the section for its
                // affiliation on the clicked card's owner's battlefield passes GetCanBePlacedOn,
                // or if it keeps the clicked card's affiliation. So the current affiliation is
                // allowed even when GetCanBePlacedOn fails for its section.
                Predicate<Card.Params> extraCondition_ = delegate(Card.Params dParams_)
                {
                    if (!dParams_.IsUnit)
                    {
                        return false;
                    }

                    return BattleFieldSectionFunctions.GetCanBePlacedOn(
                               UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(clicked_card_.Player),
                                   dParams_.affiliation))
                           || clicked_card_.MyAffiliation == dParams_.affiliation;
                };
                List<int> idOptions_ = RWUtils.GetIDs(Card.Params.GetUnitsWithRarity(newRarity_, extraCondition_));
                if (idOptions_.Count > 0)
                {
                    id_ = idOptions_[
                        GameManagerFunctions.GetSharedRandomNumber(GameManager.GetInterfaceInstance(), 0,
                            idOptions_.Count)];
                }

                // Debug-only story line naming the new card; RWUtils.IsValid guards the params
                // before their name is read.
                if (RWDebug.IsDebug)
                {
                    Card.Params debugParams_ = Card.Params.GetCopyByID(id_, false);
                    if (RWUtils.IsValid(debugParams_, "1871"))
                    {
                        RWDebug.GameStory(card_, clicked_card_,
                            "***AbilityLogic*** " + card_.Name + " Change " + clicked_card_.Name + " to: " +
                            debugParams_.name);
                    }
                }

                float waitForEffectToFinish = 2f;
                if (id_ == Ability.NO_CARD)
                {
                    GameActions.EndTurn();
                    yield break;
                }

                Card.Params params__ = Card.Params.GetCopyByID(id_, false);
                // Records whether the new card belongs to a different affiliation. This decides
                // whether a dummy card carries the effect, and it is inverted into
                // bSmoothLastDropZoneGrid.
                bool bDifferentAffiliation_ = params__ != null && previousAffiliation_ != params__.affiliation;

                if (BNorm && GameCardFunctions.IsMB(clicked_card_, "1888"))
                {
                    GameCard mbClickedCard_ = (GameCard) clicked_card_;
                    // Both rarity directions run the same Reincarnate sequence. A changed
                    // affiliation uses a dummy in the new section; an unchanged one just waits and
                    // hides the card.
                    if (bRarityAbove_)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate,
                            mbClickedCard_);
                        GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate_hero,
                            (GameCard) OwnerTools.GetActiveHero(card_.Player).HeroCard);
                        if (bDifferentAffiliation_)
                        {
                            int sectionID_ = UserBattleFieldFunctions.GetSection(
                                OwnerTools.GetBattleField(clicked_card_.Player),
                                Card.Params.GetCopyByID(id_, false).affiliation).ID;
                            IGameCard dummyCard_ = Ability.Delegates.CreateDummyInvisibleCard(card_, sectionID_);
                            yield return MB.StartCoroutine(WaitForBSettingCardsDropZonesInProgress());
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate,
                                (GameCard) dummyCard_);
                            yield return CoroutinesYieldsCollection.GetForDuration(waitForEffectToFinish);
                            GameActions.DestroyCardAndReplaceWithOtherCardOnBattleField(clicked_card_, dummyCard_);
                        }
                        else
                        {
                            yield return CoroutinesYieldsCollection.GetForDuration(waitForEffectToFinish);
                            GameActions.HideCard(mbClickedCard_);
                        }
                    }
                    else
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate,
                            mbClickedCard_);
                        GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate_hero,
                            (GameCard) OwnerTools.GetActiveHero(card_.Player).HeroCard);
                        if (bDifferentAffiliation_)
                        {
                            int sectionID_ = UserBattleFieldFunctions.GetSection(
                                OwnerTools.GetBattleField(clicked_card_.Player),
                                Card.Params.GetCopyByID(id_, false).affiliation).ID;
                            IGameCard dummyCard_ = Ability.Delegates.CreateDummyInvisibleCard(card_, sectionID_);
                            yield return MB.StartCoroutine(WaitForBSettingCardsDropZonesInProgress());
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate,
                                (GameCard) dummyCard_);
                            yield return CoroutinesYieldsCollection.GetForDuration(waitForEffectToFinish);
                            GameActions.DestroyCardAndReplaceWithOtherCardOnBattleField(clicked_card_, dummyCard_);
                        }
                        else
                        {
                            yield return CoroutinesYieldsCollection.GetForDuration(waitForEffectToFinish);
                            GameActions.HideCard(mbClickedCard_);
                        }
                    }
                }

                // Ownership is compared before Initiate. A card of the other player is changed but
                // not played, and the turn ends instead.
                bool bNotMyCard_ = clicked_card_.Player != card_.Player;
                GameActions.Initiate(card_, clicked_card_, id_, true, bNotMyCard_);
                // bSmoothLastDropZoneGrid is true only when the affiliation stays the same.
                // Example: Strength to Strength smooths the old grid, and Strength to Agility does
                // not.
                var params_ = new GameCard.SetDropZoneParams
                {
                    dropZoneID = id_,
                    bSmoothDestinationGrid = false,
                    bForceHide = true,
                    bAnimate = false,
                    bUpdateDestinationGrid = true,
                    bUpdateLastDropZoneGrid = true,
                    bSmoothLastDropZoneGrid = !bDifferentAffiliation_
                };
                GameActions.RefreshBattleFieldSection(clicked_card_, params_);

                if (BNorm)
                {
                    var mbCard_ = (GameCard) clicked_card_;
                    GameActions.ShowCard(mbCard_);
                    GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate_hero,
                        (GameCard) OwnerTools.GetActiveHero(card_.Player).HeroCard);
                    // Marks the shown card as having had its params changed while on the
                    // battlefield, set only under BNorm.
                    mbCard_.BChangedParamsWhileOnBattleField = true;
                }

                if (bNotMyCard_)
                {
                    GameActions.EndTurn();
                    yield break;
                }

                GameCardFunctions.PlayCardImplement(clicked_card_);
            }

            #region BattleField


            /// <summary>
            /// Sends to the graveyard every card in the clicked section that is summoned and can be
            /// affected by the acting card. Under BNorm, each such card is first lifted 50 units in
            /// local space. It is then sprung to a fixed world position, with 0.1 s between cards
            /// and a 1 s pause at the end.
            /// </summary>
            public static IEnumerator Banishment(IGameCard card_, IBattleFieldSection clicked_section_)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);
                // Targets are fixed before any animation, so the graveyard loop uses the same set
                // as the animation.
                List<IGameCard> optionCards_ = new List<IGameCard>();
                foreach (IGameCard iCard_ in clicked_section_.Cards)
                {
                    if (iCard_.IsSummoned && GameCardFunctions.GetCanBeAffectedBy(iCard_, card_))
                    {
                        optionCards_.Add(iCard_);
                    }
                }

                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Banishment);

                    List<GameCard> mbOptionCards_ = RWUtils.GetMBGameCards(optionCards_);
                    foreach (GameCard iCard_ in mbOptionCards_)
                    {
                        if (RWUtils.IsValid(iCard_, "1931"))
                        {
                            Vector3 destination_ =
                                iCard_.GetTransform().localPosition + Vector3.up * 50f;
                            iCard_.SpringLocalPositionTo(destination_, 5f);
                            yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
                        }
                    }

                    foreach (GameCard iCard_ in mbOptionCards_)
                    {
                        if (RWUtils.IsValid(iCard_, "1941"))
                        {
                            Vector3 destination_ = new Vector3(0f, 0f, 39.2f);
                            RWUtils.SpringToWorldPosition(iCard_, destination_, 5f);
                            yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
                        }
                    }

                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }

                foreach (IGameCard iCard_ in optionCards_)
                {
                    // The third argument is card_ != null, which is true whenever an acting card
                    // is present.
                    GameActions.SendToGraveyard(card_, iCard_, card_ != null);
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Paralyzes every valid card in the clicked section that the acting card can affect.
            /// Each such card gets its own effect, and under BNorm the turn ends after a 4 s pause.
            /// </summary>
            public static IEnumerator NegationRitual(IGameCard card_, IBattleFieldSection clicked_section_)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NegationRitual);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
                }

                if (RWUtils.IsValid(clicked_section_, "2051"))
                {
                    foreach (IGameCard iCard_ in clicked_section_.Cards)
                    {
                        if (RWUtils.IsValid(iCard_, "2055")
                            && GameCardFunctions.GetCanBeAffectedBy(iCard_, card_))
                        {
                            GameActions.SetParalyzed(card_, iCard_);
                            if (BNorm)
                            {
                                if (GameCardFunctions.IsMB(iCard_, "2063"))
                                {
                                    GameActions.ActivateVisualEffect(
                                        VisualEffectsManager.VisualEffectType.NegationRitualCardEffect, (GameCard) iCard_);
                                }
                            }
                        }
                    }
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(4f);
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Fills the clicked section up to 6 cards with new cards of ID 180. amount_ is 6 minus
            /// the current count, so a section holding 2 cards gets 4.
            /// </summary>
            public static IEnumerator NaturalOrder(IGameCard card_, IBattleFieldSection clickedSection_)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);
                int amount_ = 6 - clickedSection_.Cards.Count;
                int createdCounter_ = 0;
                // Counts the callback calls and, under BNorm, mutes the drop and talking sounds on
                // every call except the one whose count equals amount_. With amount_ 4, calls 1 to
                // 3 are muted and call 4 keeps its sounds.
                Action<IGameCard> onPostInitiation_ = delegate(IGameCard dCard_)
                {
                    if (BNorm)
                    {
                        createdCounter_++;
                        if (createdCounter_ != amount_)
                        {
                            if (GameCardFunctions.IsMB(dCard_, "2093"))
                            {
                                GameActions.EnableDroppedOnBattleFieldSound((GameCard) dCard_, false);
                                GameActions.SetDontPlayTalkingSoundOnNextPlacingOnBattleField((GameCard) dCard_, true);
                            }
                        }
                    }
                };
                List<IGameCard> newCards_ = Ability.Delegates.CreateCards(card_, 180, amount_, clickedSection_.ID,
                    false, true, true, true, true, onPostInitiation_);

                // Under BNorm, each new card gets the HuracanLane effect after 0.6 s and is shown
                // 2 s later; cards that fail IsValid or IsMB are skipped.
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);

                    newCards_.ForEach(delegate(IGameCard dCard_)
                    {
                        if (RWUtils.IsValid(dCard_, "2110"))
                        {
                            if (GameCardFunctions.IsMB(dCard_, "2112"))
                            {
                                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.HuracanLane,
                                    (GameCard) dCard_);
                            }
                        }
                    });

                    yield return CoroutinesYieldsCollection.GetForDuration(2f);

                    newCards_.ForEach(delegate(IGameCard dCard_)
                    {
                        if (RWUtils.IsValid(dCard_, "2123"))
                        {
                            if (GameCardFunctions.IsMB(dCard_, "2123"))
                            {
                                GameActions.ShowCard((GameCard) dCard_);
                            }
                        }
                    });
                }

                GameActions.EndTurn();
            }


            /// <summary>
            /// Plays the area effect only if it is not already applied to that section's
            /// affiliation and player. ActivateUnhallowedGroundOn then applies to the section by ID
            /// in both modes.
            /// </summary>
            public static IEnumerator UnhallowedGround(IGameCard card_, IBattleFieldSection clicked_section_)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);
                if (BNorm && !VisualEffectsManager.Instance.GetIsEffectAppliedToZone(VisualEffectsManager.VisualEffectType.UnhallowedGround,
                        clicked_section_.MyAffiliation, clicked_section_.Player))
                {
                    Card.Affiliation targetAffiliation =
                        clicked_section_.MyAffiliation;
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.UnhallowedGround, null, null,
                        clicked_section_.Player, targetAffiliation);

                    yield return CoroutinesYieldsCollection.GetForDuration(3f);
                }

                GameActions.ActivateUnhallowedGroundOn(clicked_section_.ID);

                GameActions.EndTurn();
            }

            #endregion


            /// <summary>
            /// First stage of IDs 36, 66 and 120. For each of Strength, Agility and Intelligence it
            /// looks up that section on the clicked card's owner's battlefield. It creates an
            /// option card, with -3, when the section passes GetCanBePlacedOn and its affiliation
            /// differs from the clicked card's, so at most two options appear. It then starts the
            /// concatenated option-picking routine without ending the turn.
            /// </summary>
            public static IEnumerator ChangeAffiliation(IGameCard card_, IGameCard clicked_card_,
                Action onFinish = null)
            {
                GameActions.AddToHistoryForAbilityActivation(card_);

                List<IGameCard> optionCards_ = new List<IGameCard>();
                for (var index = 0; index < 3; index++)
                {
                    var affiliation_ = Card.Affiliation.Strength;
                    if (index == 1)
                    {
                        affiliation_ = Card.Affiliation.Agility;
                    }
                    else if (index == 2)
                    {
                        affiliation_ = Card.Affiliation.Intelligence;
                    }

                    IBattleFieldSection section_ = UserBattleFieldFunctions
                        .GetSection(OwnerTools.GetBattleField(clicked_card_.Player), affiliation_);
                    // A missing section is logged and skipped, leaving fewer option cards.
                    if (section_ == null)
                    {
                        Debug.LogError("Ability.ChangeAffiliation_OwnerClickAbility: section_ is null!");
                        continue;
                    }

                    if (BattleFieldSectionFunctions.GetCanBePlacedOn(section_)
                        && clicked_card_.MyAffiliation != affiliation_
                    )
                    {
                        optionCards_.Add(
                            Ability.Delegates.CreateOptionCard(card_, card_.Player, clicked_card_, affiliation_, -3)
                        );

                        if (BNorm) yield return MB.StartCoroutine(WaitForBSettingCardsDropZonesInProgress());
                    }
                }


                // Automatic play is copied only when it is true; if the acting card's flag is
                // false, the clicked card's flag stays as it was.
                if (card_.BPlayAbilityAutomatically)
                {
                    clicked_card_.BPlayAbilityAutomatically = true;
                }

                MB.StartCoroutine(Try_ClickAbilityRoutineForConcatenatedOptionCardsPicking(card_, optionCards_));
            }


            /// <summary>
            /// Second stage: clicked_card_ is the picked option card and gives the new affiliation.
            /// The card to change comes from the unique ID one before the last in
            /// CurrentTurnClickedCardsUniqueIDs. The acting card's ability ID selects optional
            /// extra visual actions, held in the static Ability._extraActions_ChangeAffiliation for
            /// this call only and set to null afterwards.
            /// </summary>
            public static IEnumerator ChangeAffiliation_BattleFormation_OwnerClickAbility(IGameCard card_,
                IGameCard clicked_card_, Action onFinish = null)
            {
                GameCard.SetDropZoneParams params_ = new GameCard.SetDropZoneParams();
                IGameCard onCard_ = GameCard.GetByUniqueID(
                    RWUtils.GetOneBeforeLast(
                        GameManager.GetInterfaceInstance().CurrentTurnClickedCardsUniqueIDs)
                );
                Ability._extraActions_ChangeAffiliation =
                    GetExtraActionsForChangeAffiliation(card_);
                // The affiliation is read from the option card before RemoveOptionCards clears the
                // option cards.
                Card.Affiliation chosenAffiliation_ = clicked_card_.MyAffiliation;
                GameManagerFunctions.RemoveOptionCards(GameManager.GetInterfaceInstance());

                if (Ability._extraActions_ChangeAffiliation != null)
                {
                    if (BNorm)
                    {
                        yield return MB.StartCoroutine(
                            Ability._extraActions_ChangeAffiliation(
                                onCard_,
                                chosenAffiliation_,
                                params_
                            )
                        );
                    }
                    else
                    {
                        // Without BNorm the extra actions are started without yielding on them.
                        // Both extra-action bodies act only under BNorm, so here they leave
                        // params_ untouched.
                        MB.StartCoroutine(
                            Ability._extraActions_ChangeAffiliation(
                                onCard_,
                                chosenAffiliation_,
                                params_
                            )
                        );
                    }

                    Ability._extraActions_ChangeAffiliation = null;
                }

                // SetAffiliation comes first, then RefreshBattleFieldSection uses params_ with
                // whatever flags the extra actions set.
                GameActions.SetAffiliation(card_, onCard_, true, chosenAffiliation_);
                GameActions.RefreshBattleFieldSection(onCard_, params_);

                if (BNorm) yield return null;
                GameActions.EndTurn();
            }


            /// <summary>
            /// Picks the extra visual step from the acting card's ability ID: 36 gets
            /// ElementalForceExtraActions and 120 gets TeleportExtraActions. 66 and every other ID
            /// get null, and the second stage then skips the extra step.
            /// </summary>
            private static
                Ability.ExtraActionsForChangeAffiliationDelegate GetExtraActionsForChangeAffiliation(
                    IGameCard this_)
            {
                switch (this_.MyAbility.ID)
                {
                    case 36:
                        return ElementalForceExtraActions;
                    case 66:
                        return null;
                    case 120:
                        return TeleportExtraActions;
                    default:
                        return null;
                }
            }


            /// <summary>
            /// Runs only under BNorm. It sets params_ to no animation, smoothed destination grid,
            /// no destination-grid update and a last-grid update. It puts an invisible dummy in the
            /// target affiliation's section and plays the Teleport effect on the card, then on the
            /// dummy 0.4 s later. The two are swapped through
            /// DestroyCardAndReplaceWithOtherCardOnBattleField.
            /// </summary>
            private static IEnumerator TeleportExtraActions(IGameCard onCard_, Card.Affiliation affiliation_,
                GameCard.SetDropZoneParams params_)
            {
                if (BNorm)
                {
                    params_.bAnimate = false;
                    params_.bSmoothDestinationGrid = true;
                    params_.bUpdateDestinationGrid = false;
                    params_.bUpdateLastDropZoneGrid = true;
                    IGameCard temporary_dummy_card_ = Ability.Delegates.CreateDummyInvisibleCard(onCard_,
                        UserBattleFieldFunctions
                        .GetSection(OwnerTools.GetBattleField(onCard_.Player), affiliation_).ID);
                    yield return MB.StartCoroutine(WaitForBSettingCardsDropZonesInProgress());
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Teleport,
                        (GameCard) onCard_
                    );

                    yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Teleport,
                        (GameCard) temporary_dummy_card_
                    );

                    yield return CoroutinesYieldsCollection.GetForDuration(1.3f);
                    GameActions.DestroyCardAndReplaceWithOtherCardOnBattleField(onCard_, temporary_dummy_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
                }
            }


            /// <summary>
            /// Same params_ flags and dummy setup as TeleportExtraActions. A single
            /// SpiritoftheForest effect spans the card and the dummy, and the card is hidden for
            /// 0.1 s and shown again just before the swap.
            /// </summary>
            private static IEnumerator ElementalForceExtraActions(IGameCard onCard_, Card.Affiliation affiliation_,
                GameCard.SetDropZoneParams params_)
            {
                if (BNorm)
                {
                    params_.bAnimate = false;
                    params_.bSmoothDestinationGrid = true;
                    params_.bUpdateDestinationGrid = false;
                    params_.bUpdateLastDropZoneGrid = true;
                    IGameCard temporary_dummy_card_ = Ability.Delegates.CreateDummyInvisibleCard(onCard_,
                        UserBattleFieldFunctions
                        .GetSection(OwnerTools.GetBattleField(onCard_.Player), affiliation_).ID);
                    yield return MB.StartCoroutine(WaitForBSettingCardsDropZonesInProgress());
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SpiritoftheForest,
                        (GameCard) onCard_,
                        (GameCard) temporary_dummy_card_
                    );

                    yield return CoroutinesYieldsCollection.GetForDuration(1.8f);
                    GameActions.HideCard((GameCard) onCard_);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
                    GameActions.ShowCard((GameCard) onCard_);
                    GameActions.DestroyCardAndReplaceWithOtherCardOnBattleField(onCard_, temporary_dummy_card_);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
                }
            }


            /// <summary>
            /// Calls GameActions.ReturnToHand and then waits, only under BNorm: 1.5 s when the call
            /// returns true, 4 s when it returns false. The state change happens in both modes,
            /// since the call is outside the BNorm check.
            /// </summary>
            public static IEnumerator ReturnToHand(IGameCard card_, IGameCard clicked_card_,
                Action onFinish = null)
            {
                var waitForVisualEffectToFinish_ = 1.5f;
                if (!GameActions.ReturnToHand(card_, clicked_card_, true))
                {
                    waitForVisualEffectToFinish_ = 4f;
                }

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(waitForVisualEffectToFinish_);
            }
        }
    }
}
