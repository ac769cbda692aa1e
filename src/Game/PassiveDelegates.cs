/*
 * Implements card passive abilities as coroutines. Many of them are thin IEnumerator wrappers that
 * call a matching Handle_ method with bFirst_ false, then play a visual effect and pause only when
 * BNorm is true. The Handle_ methods pass each card's numbers and callbacks to shared private
 * helpers. When bFirst_ is true, a helper only records the activation in history and ends the
 * turn. Otherwise it adds power points and records each change on the source card's AppliedAbility
 * through AssignPassiveAbility. Several coroutines keep a per-ability tracking list so that
 * effects play only for newly influenced cards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using UnityEngine;
using static VisualEffectsManager;
using static GameCard;
using static GameCardFunctions;

namespace Game
{
    public static class PassiveDelegates
    {
        #region Properties

        /// <summary>
        /// Forwards Ability.BNorm. Throughout this class it gates visual effects, dialogue, timed
        /// waits and, in the tracking coroutines, the AppliedAbility lookup. With it false, the
        /// coroutines still change power but finish without yielding time.
        /// </summary>
        private static bool BNorm
        {
            get
            {
                return Ability.BNorm;
            }
        }

        #endregion

        #region Delegates

        #region Undead
        #region PowerUpByCardsAmount
        /// <summary>
        /// Gives this card one power point per card from Ability.GetAbilityInfluenceableCards; for
        /// example, 4 influenceable cards give +4. It pauses 0.6 s only under BNorm.
        /// </summary>
        public static IEnumerator DrunkenPower(IGameCard this_)
        {
            Handle_DrunkenPower(this_, false);

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
        }

        /// <summary>
        /// With bFirst_ true, the helper only records history and ends the turn, but the effect
        /// check below still runs. InnkeeperEffect plays only when the applied ability reports more
        /// passive gain than on the previous turn.
        /// </summary>
        public static void Handle_DrunkenPower(IGameCard this_, bool bFirst_)
        {
            PowerUpByCardsAmount(this_, bFirst_, Ability.GetAbilityInfluenceableCards(this_).Count);

            if (BNorm)
            {
                var appliedAbility_ = AppliedAbility.GetAbilityAppliedBy(this_);
                // A missing applied ability skips the effect instead of throwing.
                if (appliedAbility_ != null && appliedAbility_.GetBThereIsMorePassiveGainFromPreviousTurnByCard(this_))
                {
                    GameActions.ActivateVisualEffect(VisualEffectType.InnkeeperEffect, (GameCard)this_);
                }
            }
        }

        /// <summary>
        /// Same self-buff by influenceable count as DrunkenPower, with a 1 s pause under BNorm.
        /// </summary>
        public static IEnumerator MasterTamer(IGameCard this_)
        {
            Handle_MasterTamer(this_, false);

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }
        }

        /// <summary>
        /// Adds one point per influenceable card to this card itself. BeastlordEffect plays only
        /// when the gain grew since the previous turn.
        /// </summary>
        public static void Handle_MasterTamer(IGameCard this_, bool bFirst_)
        {
            PowerUpByCardsAmount(this_, bFirst_, Ability.GetAbilityInfluenceableCards(this_).Count);

            if (BNorm)
            {
                var appliedAbility_ = AppliedAbility.GetAbilityAppliedBy(this_);
                if (appliedAbility_ != null && appliedAbility_.GetBThereIsMorePassiveGainFromPreviousTurnByCard(this_))
                {
                    GameActions.ActivateVisualEffect(VisualEffectType.BeastlordEffect, (GameCard)this_);
                }
            }
        }
        #endregion

        #region AddPowerPointsToList
        /// <summary>
        /// Gives +1 to each influenceable card other than this one. It never yields time, even
        /// under BNorm.
        /// </summary>
        public static IEnumerator BadunaWarrior(IGameCard this_)
        {
            Handle_BadunaWarrior(this_, false);

            yield break;
        }

        /// <summary>
        /// The list comes from GetAbilityInfluenceableCards at call time. Cards that
        /// GetCanBeAffectedBy rejects are skipped inside AddPowerPointsToList.
        /// </summary>
        public static void Handle_BadunaWarrior(IGameCard this_, bool bFirst_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            AddPowerPointsToList(this_, bFirst_, cards_, 1);
        }

        /// <summary>
        /// Runs Handle_MasterTamer, so the self-buff by influenceable count and the BeastlordEffect
        /// come from that handler. It then pauses 1 s under BNorm.
        /// </summary>
        public static IEnumerator FeralMaster(IGameCard this_)
        {
            Handle_MasterTamer(this_, false);

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }
        }

        /// <summary>
        /// Same steps as Handle_MasterTamer: one point per influenceable card to itself, plus
        /// BeastlordEffect when the gain grew since the previous turn.
        /// </summary>
        public static void Handle_FeralMaster(IGameCard this_, bool bFirst_)
        {
            PowerUpByCardsAmount(this_, bFirst_, Ability.GetAbilityInfluenceableCards(this_).Count);

            if (BNorm)
            {
                var appliedAbility_ = AppliedAbility.GetAbilityAppliedBy(this_);
                if (appliedAbility_ != null && appliedAbility_.GetBThereIsMorePassiveGainFromPreviousTurnByCard(this_))
                {
                    GameActions.ActivateVisualEffect(VisualEffectType.BeastlordEffect, (GameCard)this_);
                }
            }
        }
        #endregion

        #region AddPowerPointsToRandomCard
        /// <summary>
        /// Removes 2 power from one randomly chosen card, then pauses 0.6 s under BNorm.
        /// </summary>
        public static IEnumerator WarningIncomingMissle(IGameCard this_)
        {
            Handle_WarningIncomingMissle(this_, false);

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
        }

        public static void Handle_WarningIncomingMissle(IGameCard this_, bool bFirst_)
        {
            // Runs just before the power change. It plays the trigger effect on the source card,
            // not on the chosen target.
            Action<IGameCard> extraActionsOnAffectedCardBefore = (dCard_) =>
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectType.MortarTeamTrigger, (GameCard)this_);
                }
            };

            // Runs just after the power change and plays the target effect on the card that lost
            // power.
            Action<IGameCard> extraActionsOnAffectedCardAfter = (dCard_) =>
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectType.MortarTeamTarget, (GameCard)dCard_);
                }
            };

            // Both bAffectSelf_ and bAffectOpponent_ are true, so cards on either side may be
            // chosen. The helper acts only during the owner's turn.
            AddPowerPointsToRandomCard(this_, bFirst_, -2, true, true, extraActionsOnAffectedCardBefore, extraActionsOnAffectedCardAfter);
        }

        /// <summary>
        /// Same flow as WarningIncomingMissle, with a 0.6 s pause under BNorm.
        /// </summary>
        public static IEnumerator FireSquad(IGameCard this_)
        {
            Handle_FireSquad(this_, false);

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
        }

        /// <summary>
        /// Identical hooks and eligibility to Handle_WarningIncomingMissle, but the chosen card
        /// loses 1 instead of 2.
        /// </summary>
        public static void Handle_FireSquad(IGameCard this_, bool bFirst_)
        {
            Action<IGameCard> extraActionsOnAffectedCardBefore = (dCard_) =>
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectType.MortarTeamTrigger, (GameCard)this_);
                }
            };

            Action<IGameCard> extraActionsOnAffectedCardAfter = (dCard_) =>
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectType.MortarTeamTarget, (GameCard)dCard_);
                }
            };

            AddPowerPointsToRandomCard(this_, bFirst_, -1, true, true, extraActionsOnAffectedCardBefore, extraActionsOnAffectedCardAfter);
        }
        #endregion

        #region AddPowerPointsToCardsOnBattleFieldSections
        /// <summary>
        /// Acts only when ExtraParams holds Rend_BShouldAddPassivePowerToSection with value 1. A
        /// missing key or any other value leaves the coroutine a no-op.
        /// </summary>
        public static IEnumerator Rend(IGameCard this_)
        {
            if (this_.ExtraParams.ContainsKey(ExtraParamsType.Rend_BShouldAddPassivePowerToSection) && this_.ExtraParams[ExtraParamsType.Rend_BShouldAddPassivePowerToSection] == 1)
            {
                Handle_Rend(this_, false);
            }

            yield break;
        }

        /// <summary>
        /// Gives +2 to cards in sections matching this card's affiliation. bAllowMultiple_ true
        /// lets it apply even to cards already carrying this ability ID.
        /// </summary>
        public static void Handle_Rend(IGameCard this_, bool bFirst_)
        {
            AddPowerPointsToCardsOnBattleFieldSections(this_, bFirst_, this_.MyAffiliation, 2, null, null, (dCard_, dSectin_) =>
            {
                // The section test is called with the source card, not each target, so only the
                // section on the source card's own player's side passes.
                return dCard_.Player == dSectin_.Player;
            }, null, true);
        }

        #endregion
        #endregion

        #region Vampire
        #region NegativeFromBattlefield
        /// <summary>
        /// Subtracts this card's current power points from the opponent's total. For example, a
        /// card at 5 takes 5 from the opponent.
        /// </summary>
        public static IEnumerator VampireMark(IGameCard this_)
        {
            OwnerTools.AddPowerPoints(OwnerTools.GetOpponent(this_.Player), -GetPowerPoints(this_), true);
            yield break;
        }

        /// <summary>
        /// Gives +3 to every influenceable card on each run and records each change through
        /// AssignPassiveAbility. Under BNorm, PassiveInfluencesTrackingForVFXs remembers which
        /// cards already showed the effect, so effects play only for newly influenced cards.
        /// </summary>
        public static IEnumerator WatchfulGaze(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            List<IGameCard> newCards_ = null;
            List<IGameCard> passiveInfluenceCards_ = null;

            AppliedAbility appliedAbility_ = null;

            bool bShowVFXs_ = false;

            if (BNorm)
            {
                appliedAbility_ = AppliedAbility.GetAbilityAppliedBy(this_);
                // False on the turn the ability was activated, so the effects start from the next
                // run.
                bShowVFXs_ = !(appliedAbility_.ActivatedOnTurn == GameManager.GetInterfaceInstance().CurrentTurn);

                passiveInfluenceCards_ = appliedAbility_.PassiveInfluencesTrackingForVFXs;
                // Cards not yet tracked. This list is built before the loop adds any cards, so it
                // stays a snapshot of the start of this run.
                newCards_ = cards_.FindAll((dCard_) => !passiveInfluenceCards_.Contains(dCard_));

                if (newCards_.Count > 0)
                {
                    if (bShowVFXs_)
                    {
                        // Plays once per run, on the source card, whenever at least one new card
                        // appears.
                        GameActions.ActivateVisualEffect(VisualEffectType.OverseerOnSelfEffect, (GameCard)this_, (GameCard)this_, this_.Player);
                    }
                }
            }

            foreach (var iCard in cards_)
            {
                // The second test stops a card listed twice in cards_ from being shown and tracked
                // twice. The first occurrence has already added it.
                if (BNorm && newCards_.Contains(iCard) && !passiveInfluenceCards_.Contains(iCard))
                {
                    if (bShowVFXs_)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectType.OverseerOnCardEffect, (GameCard)iCard);
                    }

                    passiveInfluenceCards_.Add(iCard);
                }

                // The buff runs for every card regardless of BNorm. Only the tracking and effects
                // depend on it.
                GameCardFunctions.AddPowerPoints(iCard, 3);
                AssignPassiveAbility(this_, iCard, 3);
            }

            if (BNorm)
            {
                RWUtils.RemoveItemsThatAreNoInOtherList(passiveInfluenceCards_, cards_);
            }

            yield break;
        }
        #endregion

        #region AddPowerPointsWhen
        /// <summary>
        /// The effect and the 0.5 s pause happen only when the passive gain grew since the previous
        /// turn. Otherwise the coroutine ends without yielding.
        /// </summary>
        public static IEnumerator Terrorwyrm(IGameCard this_)
        {
            Handle_Terrorwyrm(this_, false);

            if (BNorm)
            {
                var appliedAbility_ = AppliedAbility.GetAbilityAppliedBy(this_);
                if (appliedAbility_ != null && appliedAbility_.GetBThereIsMorePassiveGainFromPreviousTurnByCard(this_))
                {
                    GameActions.ActivateVisualEffect(VisualEffectType.KalzaerimEffect, (GameCard)this_);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }
            }
        }

        public static void Handle_Terrorwyrm(IGameCard this_, bool bFirst_)
        {
            // Ignores its argument. It is true when any card on all battlefields, other than this
            // one, has an ID in Constants.DRAGONS_IDS.
            Predicate<IGameCard> condition = (dCard_) =>
            {
                var firstDragonCardFound = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance())
                .Find((dCard__) => RWUtils.Contains(Constants.DRAGONS_IDS, dCard__.ID) && dCard__ != this_);

                return (firstDragonCardFound != null);
            };

            // Scales the base 3 by the influenceable count at call time: 2 cards give 6, and none
            // give 0. The helper applies this before testing the condition.
            Func<int, int> manipulateAmount = delegate (int dAmount_)
                {
                    List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
                    return cards_.Count * dAmount_;
                };

            AddPowerPointsWhen(this_, bFirst_, condition, 3, manipulateAmount);
        }

        /// <summary>
        /// Removes 1 from each influenceable card. Unlike AddPowerPointsToList, this loop neither
        /// skips the source card nor asks GetCanBeAffectedBy.
        /// </summary>
        public static IEnumerator NightIsComing(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            foreach (var iCard in cards_)
            {
                GameCardFunctions.AddPowerPoints(iCard, -1);
                AssignPassiveAbility(this_, iCard, -1);
            }
            yield break;
        }

        /// <summary>
        /// Same loop as NightIsComing, with -2 per card and no source-card skip or
        /// GetCanBeAffectedBy check.
        /// </summary>
        public static IEnumerator RottingFlesh(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            foreach (var iCard in cards_)
            {
                GameCardFunctions.AddPowerPoints(iCard, -2);
                AssignPassiveAbility(this_, iCard, -2);
            }
            yield break;
        }

        /// <summary>
        /// Plays SpiderlingEffect when the gain grew since the previous turn, but never pauses.
        /// </summary>
        public static IEnumerator HairySwarm(IGameCard this_)
        {
            Handle_HairySwarm(this_, false);

            if (BNorm)
            {
                var appliedAbility_ = AppliedAbility.GetAbilityAppliedBy(this_);
                if (appliedAbility_ != null && appliedAbility_.GetBThereIsMorePassiveGainFromPreviousTurnByCard(this_))
                {
                    GameActions.ActivateVisualEffect(VisualEffectType.SpiderlingEffect, (GameCard)this_);
                }
            }

            yield break;
        }

        public static void Handle_HairySwarm(IGameCard this_, bool bFirst_)
        {
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // The count is captured once. For example, 3 cards give +6 to itself, while zero cards
            // fail the condition, so nothing is added or recorded.
            AddPowerPointsWhen(this_, bFirst_, (dThis_) => cards_.Count > 0, cards_.Count * 2);
        }
        #endregion
        #endregion

        #region Nocturne
        #region AddPowerPointsWhen
        /// <summary>
        /// Applies the count-based self-buff and ends without yielding time.
        /// </summary>
        public static IEnumerator TheAstralChildrens(IGameCard this_)
        {
            Hadnle_TheAstralChildrens(this_, false);

            yield break;
        }

        public static void Hadnle_TheAstralChildrens(IGameCard this_, bool bFirst_)
        {
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // Two points per influenceable card to itself; for example, 4 cards give +8. Nothing
            // happens with none.
            AddPowerPointsWhen(this_, bFirst_, (dThis_) => cards_.Count > 0, cards_.Count * 2);
        }
        #endregion

        #region AddPowerPointsToCardsAtSameSection
        /// <summary>
        /// Uses the section on this card's owner's battlefield that matches its affiliation. A
        /// missing section logs an error and ends the coroutine.
        /// </summary>
        public static IEnumerator AuraOfPower(IGameCard this_)
        {
            IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(this_.Player), this_.MyAffiliation);
            if (section_ == null)
            {
                Debug.LogError("section_ is null!");
                yield break;
            }

            List<IGameCard> cards_ = section_.Cards;
            // Every other card in that section that GetCanBeAffectedBy allows gets +1.
            AddPowerPointsToList(this_, false, cards_, 1);
        }

        /// <summary>
        /// Counts Strength-affiliated cards across both battlefields, this card included if it is
        /// Strength. Three or more give +9 to this card itself; fewer add nothing.
        /// </summary>
        public static IEnumerator GuardianStrength(IGameCard this_)
        {
            List<IGameCard> cards = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).FindAll((dCard_) => dCard_.MyAffiliation == Card.Affiliation.Strength);
            if (cards.Count >= 3)
            {
                GameCardFunctions.AddPowerPoints(this_, 9);
                AssignPassiveAbility(this_, this_, 9);
            }
            yield break;
        }
        #endregion
        #endregion

        #region Dragons
        #region AddPowerPointsWhen
        public static IEnumerator Manyform(IGameCard this_)
        {
            Handle_Manyform(this_, false);

            yield break;
        }

        public static void Handle_Manyform(IGameCard this_, bool bFirst_)
        {
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // Two points per influenceable card to itself, so 2 cards give +4.
            AddPowerPointsWhen(this_, bFirst_, (dThis_) => cards_.Count > 0, cards_.Count * 2);
        }

        /// <summary>
        /// When at least one card is influenceable, adds to this card an amount equal to its
        /// GetPowerPointsWithActiveGainOnly value and records it as passive. For example, a value
        /// of 6 gives +6.
        /// </summary>
        public static IEnumerator ElementalBond(IGameCard this_)
        {
            var adjacentCards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (adjacentCards_.Count > 0)
            {
                var powerPoints_ = GetPowerPointsWithActiveGainOnly(this_);
                GameCardFunctions.AddPowerPoints(this_, powerPoints_);
                AssignPassiveAbility(this_, this_, powerPoints_);
            }

            yield break;
        }

        public static IEnumerator LastBearStanding(IGameCard this_)
        {
            Handle_LastBearStanding(this_, false);

            yield break;
        }

        public static void Handle_LastBearStanding(IGameCard this_, bool bFirst_)
        {
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // Gives +5 only when exactly one card is influenceable and that card is this one
            // itself. Any other list adds nothing.
            AddPowerPointsWhen(this_, bFirst_, (dThis_) => cards_.Count == 1 && cards_[0] == dThis_, 5);
        }
        #endregion

        #region AddPowerPointsWhenHavingTargets
        /// <summary>
        /// CrusaderEffect and the 0.6 s pause occur only when the passive gain grew since the
        /// previous turn.
        /// </summary>
        public static IEnumerator Frenzy(IGameCard this_)
        {
            Handle_Frenzy(this_, false);

            if (BNorm)
            {
                var appliedAbility_ = AppliedAbility.GetAbilityAppliedBy(this_);
                if (appliedAbility_ != null && appliedAbility_.GetBThereIsMorePassiveGainFromPreviousTurnByCard(this_))
                {
                    GameActions.ActivateVisualEffect(VisualEffectType.CrusaderEffect, (GameCard)this_);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                    }
                }
            }
        }

        public static void Handle_Frenzy(IGameCard this_, bool bFirst_)
        {
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // One point per influenceable card to itself, so 3 cards give +3.
            AddPowerPointsWhen(this_, bFirst_, (dThis_) => cards_.Count > 0, cards_.Count);
        }

        public static IEnumerator AmazonWarrior(IGameCard this_)
        {
            Handle_AmazonWarrior(this_, false);

            if (BNorm)
            {
                var appliedAbility_ = AppliedAbility.GetAbilityAppliedBy(this_);
                if (appliedAbility_ != null && appliedAbility_.GetBThereIsMorePassiveGainFromPreviousTurnByCard(this_))
                {
                    GameActions.ActivateVisualEffect(VisualEffectType.CrusaderEffect, (GameCard)this_);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                    }
                }
            }
        }

        public static void Handle_AmazonWarrior(IGameCard this_, bool bFirst_)
        {
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // Two points per influenceable card, so 3 cards give +6. The CrusaderEffect logic in
            // AmazonWarrior matches Frenzy.
            AddPowerPointsWhen(this_, bFirst_, (dThis_) => cards_.Count > 0, cards_.Count * 2);
        }

        public static IEnumerator Squire(IGameCard this_)
        {
            Handle_Squire(this_, false);

            if (BNorm)
            {
                var appliedAbility_ = AppliedAbility.GetAbilityAppliedBy(this_);
                if (appliedAbility_ != null && appliedAbility_.GetBThereIsMorePassiveGainFromPreviousTurnByCard(this_))
                {
                    GameActions.ActivateVisualEffect(VisualEffectType.CrusaderEffect, (GameCard)this_);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                    }
                }
            }
        }

        public static void Handle_Squire(IGameCard this_, bool bFirst_)
        {
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // One point per influenceable card to itself, the same numbers as Handle_Frenzy.
            AddPowerPointsWhen(this_, bFirst_, (dThis_) => cards_.Count > 0, cards_.Count);
        }
        #endregion

        #region AddPowerPointsToCardsOnBattleFieldSections
        /// <summary>
        /// Applies the weather damage first. Under BNorm it then waits for OnAfterFireWall to
        /// finish. Otherwise it starts OnAfterFireWall on Ability.MB without waiting, and that
        /// coroutine returns at once.
        /// </summary>
        public static IEnumerator Firewall(IGameCard this_)
        {
            Handle_Firewall(this_, false);

            if (BNorm)
            {
                yield return Ability.MB.StartCoroutine(OnAfterFireWall(this_));
            }
            else
            {
                Ability.MB.StartCoroutine(OnAfterFireWall(this_));
            }
        }

        /// <summary>
        /// Scans the real game instance, not the interface instance, for cards whose ability ID is
        /// 45. It plays InnkeeperEffect on each one that passes IsValid and IsMB. The gain check
        /// reads the Firewall card's own applied ability, so it gives the same answer for every
        /// scanned card.
        /// </summary>
        private static IEnumerator OnAfterFireWall(IGameCard this_)
        {
            if (BNorm)
            {
                var journalCardsElements_ = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetRealGameInstance()).FindAll((dCard_) => dCard_.MyAbility != null && dCard_.MyAbility.ID == 45);
                if (journalCardsElements_.Count > 0)
                {
                    foreach (var iCard in journalCardsElements_)
                    {
                        if (RWUtils.IsValid(iCard, "459 iCard_") && GameCardFunctions.IsMB(iCard, "462 iCard_"))
                        {
                            GameCard gameCard_ = iCard as GameCard;

                            var appliedAbility_ = AppliedAbility.GetAbilityAppliedBy(this_);
                            if (appliedAbility_ != null && appliedAbility_.GetBThereIsMorePassiveGainFromPreviousTurnByCard(this_))
                            {
                                GameActions.ActivateVisualEffect(VisualEffectType.InnkeeperEffect, gameCard_);
                            }
                        }
                    }
                }
            }

            yield break;
        }

        /// <summary>
        /// Deals -4 to cards in the Strength sections of both sides, but only in sections whose
        /// BHaveWeatherAbilityOnMe is set.
        /// </summary>
        public static void Handle_Firewall(IGameCard this_, bool bFirst_)
        {
            Func<IBattleFieldSection, int, int> manipulateAmount_ = delegate (IBattleFieldSection dSection_, int dAmount_)
            {
                // A section holding a card with ability ID 214 gets 0 instead of -4, so its cards
                // are untouched in amount.
                return GetIsTimberlordOnBattleFieldSection(dSection_) ? 0 : dAmount_;
            };

            Func<IGameCard, int, int> manipulateAmountPerCard_ = delegate (IGameCard dCard_, int dAmount_)
            {
                // AbilityPassive may return a per-target function that reshapes the amount. A null
                // result leaves the amount as it came from the section step.
                System.Func<int, int> manipulationFunction_ = AbilityPassive.GetPassiveManipulationFunciton(this_, dCard_);
                if (manipulationFunction_ != null)
                {
                    dAmount_ = manipulationFunction_(dAmount_);
                }
                return dAmount_;
            };

            Func<IGameCard, IBattleFieldSection, bool> extraConditionByCard_ = delegate (IGameCard dCard_, IBattleFieldSection dSection_) { return dSection_.BHaveWeatherAbilityOnMe; };

            Func<IGameCard, IBattleFieldSection, bool> extraConditionOnCard_ = delegate (IGameCard dCard_, IBattleFieldSection dSection_)
            {
                // Cards flagged BNotAffectedByBlizzardThunderstormOrFireball are left out
                // entirely.
                if (dCard_.BNotAffectedByBlizzardThunderstormOrFireball)
                {
                    return false;
                }

                return true;
            };

            AddPowerPointsToCardsOnBattleFieldSections(this_, bFirst_, Card.Affiliation.Strength, -4, manipulateAmount_, manipulateAmountPerCard_, extraConditionByCard_, extraConditionOnCard_);
        }

        public static IEnumerator Blizzard(IGameCard this_)
        {
            Handle_Blizzard(this_, false);

            yield break;
        }

        /// <summary>
        /// Targets Agility sections. A section holding a card with ability ID 171 turns -4 into +4
        /// before the per-card function runs.
        /// </summary>
        public static void Handle_Blizzard(IGameCard this_, bool bFirst_)
        {
            Func<IBattleFieldSection, int, int> manipulateAmount_ = delegate (IBattleFieldSection dSection_, int dAmount_)
            {
                return GetIsBenarathOnBattleFieldSection(dSection_) ? 4 : dAmount_;
            };

            Func<IGameCard, int, int> manipulateAmountPerCard_ = delegate (IGameCard dCard_, int dAmount_)
            {
                System.Func<int, int> manipulationFunction_ = AbilityPassive.GetPassiveManipulationFunciton(this_, dCard_);
                if (manipulationFunction_ != null)
                {
                    dAmount_ = manipulationFunction_(dAmount_);
                }
                return dAmount_;
            };

            Func<IGameCard, IBattleFieldSection, bool> extraConditionByCard_ = delegate (IGameCard dCard_, IBattleFieldSection dSection_) { return dSection_.BHaveWeatherAbilityOnMe; };

            Func<IGameCard, IBattleFieldSection, bool> extraConditionOnCard_ = delegate (IGameCard dCard_, IBattleFieldSection dSection_)
            {
                if (dCard_.BNotAffectedByBlizzardThunderstormOrFireball)
                {
                    return false;
                }

                return true;
            };

            AddPowerPointsToCardsOnBattleFieldSections(this_, bFirst_, Card.Affiliation.Agility, -4, manipulateAmount_, manipulateAmountPerCard_, extraConditionByCard_, extraConditionOnCard_);
        }

        public static IEnumerator Thunderstorm(IGameCard this_)
        {
            Handle_Thunderstorm(this_, false);

            yield break;
        }

        /// <summary>
        /// Targets Intelligence sections with a fixed -4 and no section-level change. Cards with
        /// ability ID 51 are excluded, as are flagged cards.
        /// </summary>
        public static void Handle_Thunderstorm(IGameCard this_, bool bFirst_)
        {
            Func<IGameCard, IBattleFieldSection, bool> extraConditionByCard_ = delegate (IGameCard dCard_, IBattleFieldSection dSection_) { return dSection_.BHaveWeatherAbilityOnMe; };

            Func<IGameCard, IBattleFieldSection, bool> extraConditionOnCard_ = delegate (IGameCard dCard_, IBattleFieldSection dSection_)
            {
                if (dCard_.BNotAffectedByBlizzardThunderstormOrFireball)
                {
                    return false;
                }

                if (dCard_.MyAbility != null && dCard_.MyAbility.ID == 51)
                {
                    return false;
                }

                return true;
            };

            Func<IGameCard, int, int> manipulateAmountPerCard_ = delegate (IGameCard dCard_, int dAmount_)
            {
                System.Func<int, int> manipulationFunction_ = AbilityPassive.GetPassiveManipulationFunciton(this_, dCard_);
                if (manipulationFunction_ != null)
                {
                    dAmount_ = manipulationFunction_(dAmount_);
                }
                return dAmount_;
            };

            AddPowerPointsToCardsOnBattleFieldSections(this_, bFirst_, Card.Affiliation.Intelligence, -4, null, manipulateAmountPerCard_, extraConditionByCard_, extraConditionOnCard_);
        }
        #endregion
        #endregion

        #region WitchCraft
        #region AddPowerPointsWhen
        public static IEnumerator TheWitchHunt(IGameCard this_)
        {
            Handle_TheWitchHunt(this_, false);

            yield break;
        }

        /// <summary>
        /// The first time any card is influenceable, sets ExtraParams
        /// HeadOrTail_ReducePowerFromTarget to 1 and makes this card immune if it isn't already.
        /// The key check keeps this to once per card, and it runs even when bFirst_ is true.
        /// </summary>
        public static void Handle_TheWitchHunt(IGameCard this_, bool bFirst_)
        {
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            if (cards_.Count > 0 && !this_.ExtraParams.ContainsKey(ExtraParamsType.HeadOrTail_ReducePowerFromTarget))
            {
                GameActions.SetExtraParamsToCard(this_, ExtraParamsType.HeadOrTail_ReducePowerFromTarget, 1);

                if (!this_.IsImmuned)
                {
                    GameActions.SetImmuned(this_, this_, true, false, true);
                }
            }


            // Adds an amount equal to its own active-gain-only power to itself whenever
            // influenceable cards exist.
            AddPowerPointsWhen(this_, bFirst_, (dThis_) => cards_.Count > 0, GetPowerPointsWithActiveGainOnly(this_));
        }

        public static IEnumerator CloudOfDeath(IGameCard this_)
        {
            Handle_CloudOfDeath(this_, false);

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
        }

        /// <summary>
        /// Removes 1 from a random card. bAffectSelf_ is false, so only the opponent side is
        /// eligible.
        /// </summary>
        public static void Handle_CloudOfDeath(IGameCard this_, bool bFirst_)
        {
            // The hook is set only under BNorm. Otherwise it stays null, and the helper skips it
            // without drawing an effect.
            Action<IGameCard> extraActionsOnAffectedCardAfter_ = null;

            if (BNorm)
            {
                extraActionsOnAffectedCardAfter_ = (dCard_) =>
                {
                    GameActions.ActivateVisualEffect(VisualEffectType.PaleskinEffect, (GameCard)dCard_);
                };
            }

            AddPowerPointsToRandomCard(this_, bFirst_, -1, false, true, null, extraActionsOnAffectedCardAfter_);
        }

        public static IEnumerator Vigilance(IGameCard this_)
        {
            Handle_Vigilance(this_, false);

            yield break;
        }

        public static void Handle_Vigilance(IGameCard this_, bool bFirst_)
        {
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // Gives +2 to each influenceable card except this one, subject to GetCanBeAffectedBy.
            AddPowerPointsToList(this_, bFirst_, cards_, 2);
        }
        #endregion

        #region Other
        public static IEnumerator Demonbane(IGameCard this_)
        {
            Handle_Demonbane(this_, false);

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
        }

        /// <summary>
        /// Acts only on the owner's turn: plays DarkWandererEffect and gives this card +2 through
        /// GameActions.AddPowerPointsToCard. It does not go through AssignPassiveAbility, and
        /// bFirst_ is not read.
        /// </summary>
        public static void Handle_Demonbane(IGameCard this_, bool bFirst_)
        {
            if (GameCardFunctions.GetIsOwnerTurn(this_))
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectType.DarkWandererEffect, (GameCard)this_);
                }
                AddActivePowerPointsToExisitingAppliedAbility(this_, this_, 2);
            }
        }
        #endregion
        #endregion

        #region Campaign
        /// <summary>
        /// Gives +2 to each influenceable card, with no source-card skip or GetCanBeAffectedBy
        /// check.
        /// </summary>
        public static IEnumerator DrumsOfWar(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            foreach (var iCard in cards_)
            {
                GameCardFunctions.AddPowerPoints(iCard, 2);
                AssignPassiveAbility(this_, iCard, 2);
            }
            yield break;
        }

        /// <summary>
        /// Gives +4 to each influenceable card using the same tracking as WatchfulGaze. The first
        /// effect plays on the owner's active hero card, and under BNorm there are 0.6 s pauses
        /// before and after the loop.
        /// </summary>
        public static IEnumerator TheNightcrawler(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            List<IGameCard> newCards_ = null;
            List<IGameCard> passiveInfluenceCards_ = null;

            AppliedAbility appliedAbility_ = null;

            bool bShowVFXs_ = false;

            if (BNorm)
            {
                appliedAbility_ = AppliedAbility.GetAbilityAppliedBy(this_);
                bShowVFXs_ = !(appliedAbility_.ActivatedOnTurn == GameManager.GetInterfaceInstance().CurrentTurn);

                passiveInfluenceCards_ = appliedAbility_.PassiveInfluencesTrackingForVFXs;
                newCards_ = cards_.FindAll((dCard_) => !passiveInfluenceCards_.Contains(dCard_));

                if (newCards_.Count > 0)
                {
                    if (bShowVFXs_)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectType.CampaignNightcrawlerHero, (GameCard)OwnerTools.GetActiveHero(this_.Player).HeroCard, null, this_.Player);
                    }
                }
            }

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }

            foreach (var iCard in cards_)
            {
                // The second test keeps a card listed twice in cards_ from being shown and tracked
                // twice in one run.
                if (BNorm && newCards_.Contains(iCard) && !passiveInfluenceCards_.Contains(iCard))
                {
                    if (bShowVFXs_)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectType.CampaignNightcrawlerCard, (GameCard)iCard);
                    }

                    passiveInfluenceCards_.Add(iCard);
                }

                GameCardFunctions.AddPowerPoints(iCard, 4);
                AssignPassiveAbility(this_, iCard, 4);
            }

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);

                RWUtils.RemoveItemsThatAreNoInOtherList(passiveInfluenceCards_, cards_);
            }
        }

        /// <summary>
        /// Reads the owner's power total before comparing. When this card influences more cards
        /// than the opponent has on their battlefield, the opponent loses that total; for example,
        /// an owner at 20 costs the opponent 20. Equal counts do nothing.
        /// </summary>
        public static IEnumerator PrinceVangharr(IGameCard this_)
        {
            var amount_ = OwnerTools.GetPowerPoints(this_.Player);

            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            if (cards_.Count > UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(OwnerTools.GetOpponent(this_.Player))).Count)
            {
                OwnerTools.AddPowerPoints(OwnerTools.GetOpponent(this_.Player), -amount_, true);
            }
            yield break;
        }

        public static IEnumerator ReaperMorticos(IGameCard this_)
        {
            // Takes the first section on the opponent's battlefield that holds four or more cards.
            // No such section makes the coroutine a no-op.
            var section_ = RWUtils.FindValue(UserBattleFieldFunctions.GetSections(OwnerTools.GetBattleField(OwnerTools.GetOpponent(this_.Player))), (value_) => value_.Cards.Count >= 4);
            if (section_ != null)
            {
                var card_ = AbilityLogic.GetRandomCard(this_, section_.Cards);

                if (RWUtils.IsValid(card_, "1009"))
                {
                    // The hero effect, dialogue, target effect and hide step together take 4.5 s
                    // and run only under BNorm.
                    if (BNorm && GameCardFunctions.IsMB(card_, "1011"))
                    {
                        GameActions.ActivateVisualEffect(VisualEffectType.CampaignReaperHeroEffect, (GameCard)OwnerTools.GetActiveHero(this_.Player).HeroCard, null, this_.Player);

                        CampaignInGameDialogueManager.GetDialogueBubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.ReaperAbilityMessage);
                        CampaignInGameDialogueManager.ShowAbilitySpecialDialogue();

                        yield return CoroutinesYieldsCollection.GetForDuration(1.5f);

                        GameActions.ActivateVisualEffect(VisualEffectType.CampaignReaperEffect, (GameCard)card_);

                        yield return CoroutinesYieldsCollection.GetForDuration(1.5f);

                        GameActions.HideCard((GameCard)card_);
                        yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                    }

                    // Draws from the top of the owner's deck by giving card 0 the hand as its drop
                    // zone. An empty deck skips the draw, but the chosen card is still sent to the
                    // graveyard.
                    if (OwnerTools.GetDeck(this_.Player).Cards.Count > 0)
                    {
                        var cardToDraw_ = OwnerTools.GetDeck(this_.Player).Cards[0];

                        if (RWUtils.IsValid(cardToDraw_, "1024 cardToDraw_"))
                        {
                            if (BNorm)
                            {
                                // Under BNorm, the drawn card is replaced by what RWUtils.GetAsMB
                                // returns before it receives the drop zone.
                                cardToDraw_ = RWUtils.GetAsMB(cardToDraw_);
                            }

                            GameActions.SetDropZone(this_, cardToDraw_, OwnerTools.GetHand(this_.Player).ID);
                        }
                    }


                    // Runs after the draw, for any valid chosen card, whether or not BNorm played
                    // the sequence.
                    GameActions.SendToGraveyard(this_, card_);
                }
            }
            yield break;
        }

        /// <summary>
        /// Gives +1 to each influenceable card using the WatchfulGaze tracking, with
        /// CampaignCaptainBarnesEffect per newly influenced card and a 0.4 s pause afterward.
        /// </summary>
        public static IEnumerator TheKingdomsMight(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            List<IGameCard> newCards_ = null;
            List<IGameCard> passiveInfluenceCards_ = null;

            AppliedAbility appliedAbility_ = null;

            bool bShowVFXs_ = false;

            // Only the tracking setup sits inside BNorm; the +1 buff runs in every mode.
            if (BNorm)
            {
                appliedAbility_ = AppliedAbility.GetAbilityAppliedBy(this_);
                bShowVFXs_ = !(appliedAbility_.ActivatedOnTurn == GameManager.GetInterfaceInstance().CurrentTurn);

                passiveInfluenceCards_ = appliedAbility_.PassiveInfluencesTrackingForVFXs;
                newCards_ = cards_.FindAll((dCard_) => !passiveInfluenceCards_.Contains(dCard_));
            }

                foreach (var iCard in cards_)
                {
                    if (BNorm && newCards_.Contains(iCard) && !passiveInfluenceCards_.Contains(iCard))
                    {
                        if (bShowVFXs_)
                        {
                            GameActions.ActivateVisualEffect(VisualEffectType.CampaignCaptainBarnesEffect, (GameCard)iCard);
                        }

                        passiveInfluenceCards_.Add(iCard);
                    }

                    GameCardFunctions.AddPowerPoints(iCard, 1);
                    AssignPassiveAbility(this_, iCard, 1);
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
                }


                if (BNorm)
                {
                    RWUtils.RemoveItemsThatAreNoInOtherList(passiveInfluenceCards_, cards_);
                }
        }
        #endregion
        #endregion

        #region Helpers
        /// <summary>
        /// Runs the optional before hook, adds the amount via GameActions.AddPowerPointsToCard with
        /// false, then runs the after hook. The hooks let callers bracket the change with effects.
        /// </summary>
        private static void AddActivePowerPointsToExisitingAppliedAbility(IGameCard byCard_, IGameCard toCard_, int amount_, bool bLocalOnly_ = true, Action onBeforeAddingPowerPoints_ = null, Action onAfterAddingPowerPoints_ = null)
        {
            if (onBeforeAddingPowerPoints_ != null)
            {
                onBeforeAddingPowerPoints_();
            }

            GameActions.AddPowerPointsToCard(byCard_, toCard_, amount_, false);

            if (onAfterAddingPowerPoints_ != null)
            {
                onAfterAddingPowerPoints_();
            }
        }

        /// <summary>
        /// True when a valid card with ability ID 171 is in the section. A null section counts as
        /// false. Blizzard uses this to flip its amount.
        /// </summary>
        private static bool GetIsBenarathOnBattleFieldSection(IBattleFieldSection section_)
        {
            if (RWUtils.IsNull(section_, "970 section_"))
            {
                return false;
            }

            foreach (var iCard in section_.Cards)
            {
                if (RWUtils.IsValid(iCard, "974 iCard_") && GameCardFunctions.GetBHasAbility(iCard) && iCard.MyAbility.ID == 171)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when a valid card with ability ID 214 is in the section, and false for a null
        /// section. Firewall uses this to zero its amount.
        /// </summary>
        private static bool GetIsTimberlordOnBattleFieldSection(IBattleFieldSection section_)
        {
            if (RWUtils.IsNull(section_, "982 section_"))
            {
                return false;
            }

            foreach (var iCard in section_.Cards)
            {
                if (RWUtils.IsValid(iCard, "988 iCard_") && GameCardFunctions.GetBHasAbility(iCard) && iCard.MyAbility.ID == 214)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Records one passive change from byCard_ onto toCard_ in the source card's
        /// AppliedAbility. Callers add the power before calling, so any early return here leaves
        /// the power changed but unrecorded.
        /// </summary>
        private static void AssignPassiveAbility(IGameCard byCard_, IGameCard toCard_, int powerPointsAddition_)
        {
            if (RWUtils.IsNull(byCard_, "1004 byCard_"))
            {
                return;
            }

            if (RWUtils.IsNull(toCard_, "1005 toCard_"))
            {
                return;
            }

            AppliedAbility appliedAbility_ = AppliedAbility.GetAbilityAppliedBy(byCard_);
            if (appliedAbility_ == null)
            {
                // A source card without an applied ability logs an error and records nothing.
                RWDebug.LogError("Ability.AssignPassiveAbility: appliedAbility_ is null!");
                return;
            }

            AppliedAbility.PassiveChange passiveChange_ = new AppliedAbility.PassiveChange
            {
                byCardUniqueID = GameCardFunctions.GetUniqueID(byCard_),
                onCardUniqueID = GameCardFunctions.GetUniqueID(toCard_),
                round = GameManager.GetInterfaceInstance().CurrentRound,
                turn = GameManager.GetInterfaceInstance().CurrentTurn,
                value = powerPointsAddition_
            };

            // PassiveChanges grows by one entry on every call, while the dictionary keeps only the
            // last value per card. For example, +3 applied twice to one card gives two entries but
            // a stored 3.
            appliedAbility_.PassiveChanges.Add(passiveChange_);
            appliedAbility_.PassivePowerPointsAdditionsOnCards[toCard_] = powerPointsAddition_;

            // Registers the source ability on the target so the target knows which passives
            // currently influence it.
            GameCardFunctions.AddPassiveAbilitiesCurrentlyInfluencingMe(toCard_, appliedAbility_);
        }

        /// <summary>
        /// With bFirst_, performs the activation pass: history plus EndTurn, with no power change.
        /// Otherwise it adds powerPointsToAdd_ to the card itself and records it.
        /// </summary>
        private static void PowerUpByCardsAmount(IGameCard this_, bool bFirst_, int powerPointsToAdd_)
        {
            if (bFirst_)
            {
                GameActions.AddToHistoryForAbilityActivation(this_);
                GameActions.EndTurn();
            }
            else
            {
                GameCardFunctions.AddPowerPoints(this_, powerPointsToAdd_);
                AssignPassiveAbility(this_, this_, powerPointsToAdd_);
            }
        }

        /// <summary>
        /// With bFirst_, only records history and ends the turn. In the apply pass, the amount is
        /// transformed before the condition is tested with this_ as argument, and only a true
        /// result adds and records the amount.
        /// </summary>
        private static void AddPowerPointsWhen(IGameCard this_, bool bFirst_, Predicate<IGameCard> condition_, int amount_, Func<int, int> manipulateAmount_ = null)
        {
            if (bFirst_)
            {
                GameActions.AddToHistoryForAbilityActivation(this_);
                GameActions.EndTurn();
            }
            else
            {
                if (manipulateAmount_ == null)
                {
                    // A null manipulation becomes identity and a null condition becomes always
                    // true, so the plain amount is added unconditionally.
                    manipulateAmount_ = (dAmount_) => dAmount_;
                }

                if (condition_ == null)
                {
                    condition_ = (dCard_) => true;
                }

                int finalAmount_ = manipulateAmount_(amount_);
                if (condition_(this_))
                {
                    GameCardFunctions.AddPowerPoints(this_, finalAmount_);
                    AssignPassiveAbility(this_, this_, finalAmount_);
                }
            }
        }

        /// <summary>
        /// In the activation pass, also sets BWorkInActivePassToo before ending the turn, then
        /// returns.
        /// </summary>
        private static void AddPowerPointsToRandomCard(IGameCard this_, bool bFirst_, int amount_, bool bAffectSelf_, bool bAffectOpponent_, Action<IGameCard> extraActionsOnAffectedCardBefore_ = null, Action<IGameCard> extraActionsOnAffectedCardAfter_ = null)
        {
            if (bFirst_)
            {
                GameActions.AddToHistoryForAbilityActivation(this_);
                GameActions.SetBWorkInActivePassToo(this_, true);
                GameActions.EndTurn();
                return;
            }

            // The apply pass acts only during the owner's turn; on the opponent's turn nothing
            // changes.
            if (!GameCardFunctions.GetIsOwnerTurn(this_))
            {
                return;
            }

            // AbilityLogic picks the target. A null result adds nothing. The change goes through
            // the active path, with no AssignPassiveAbility record.
            var card_ = AbilityLogic.GetGameCardFor_AddPowerPointsToRandomCard(this_, bFirst_, amount_, bAffectSelf_, bAffectOpponent_);
            if (card_ != null)
            {
                Action onBeforeAddingPowerPoints_ = null;
                if (extraActionsOnAffectedCardBefore_ != null)
                {
                    onBeforeAddingPowerPoints_ = () => extraActionsOnAffectedCardBefore_(card_);
                }

                Action onAfterAddingPowerPoints_ = null;
                if (extraActionsOnAffectedCardAfter_ != null)
                {
                    onAfterAddingPowerPoints_ = () => extraActionsOnAffectedCardAfter_(card_);
                }

                AddActivePowerPointsToExisitingAppliedAbility(this_, card_, amount_, false, onBeforeAddingPowerPoints_, onAfterAddingPowerPoints_);
            }
        }

        /// <summary>
        /// Visits owner 0 then owner 1 and takes each side's section for affiliation_. For sections
        /// that pass extraConditionByCard_ (called with the source card), each card gets the
        /// section amount after per-card reshaping.
        /// </summary>
        private static void AddPowerPointsToCardsOnBattleFieldSections(IGameCard this_, bool bFirst_, Card.Affiliation affiliation_, int amount_, Func<IBattleFieldSection, int, int> manipulateAmount_ = null, Func<IGameCard, int, int> manipulateAmountPerCard_ = null, Func<IGameCard, IBattleFieldSection, bool> extraConditionByCard_ = null, Func<IGameCard, IBattleFieldSection, bool> extraConditionOnCard_ = null, bool bAllowMultiple_ = false)
        {
            // Every null callback is replaced by identity or always-true, so callers pass only the
            // hooks they need.
            if (manipulateAmountPerCard_ == null)
            {
                manipulateAmountPerCard_ = (dCard_, dAmount_) => dAmount_;
            }

            if (manipulateAmount_ == null)
            {
                manipulateAmount_ = (dSection_, dAmount_) => dAmount_;
            }

            if (extraConditionOnCard_ == null)
            {
                extraConditionOnCard_ = (dCard_, dSection_) => true;
            }

            if (extraConditionByCard_ == null)
            {
                extraConditionByCard_ = (dCard_, dSection_) => true;
            }

            // In the activation pass, this limits the list call to the first qualifying section,
            // so history is written and EndTurn called once. The apply pass handles every
            // qualifying section.
            bool bAlreadyActivated_ = false;

            for (int iOwner = 0; iOwner < 2; iOwner++)
            {
                UserObject.Owner owner_ = (UserObject.Owner)iOwner;
                IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(owner_), affiliation_);
                // A missing section logs an error and moves on to the other owner instead of
                // stopping.
                if (section_ == null)
                {
                    Debug.LogError("Ability.AddPowerPointsToCardsOnBattleFieldSections: section_ is null!");
                    continue;
                }

                if (extraConditionByCard_(this_, section_))
                {
                    // Example for Blizzard with ability 171 present: -4 becomes 4 here, and the
                    // per-card function may then change it again.
                    int sectionAmount_ = manipulateAmount_(section_, amount_);
                    if (!bFirst_ || !bAlreadyActivated_)
                    {
                        bAlreadyActivated_ = true;
                        AddPowerPointsToList(this_, bFirst_, section_.Cards, sectionAmount_, (dCard_) =>
                        {
                            // A card that already carries an application of this ability's ID is
                            // skipped unless bAllowMultiple_ is set. extraConditionOnCard_ must
                            // also pass.
                            return (!GameCardFunctions.GetIsAlreadyHaveAbilityLikeThisAppliedOnMe(dCard_, this_.MyAbility.ID) || bAllowMultiple_) && extraConditionOnCard_(dCard_, section_);
                        }, manipulateAmountPerCard_);
                    }
                }
            }
        }

        /// <summary>
        /// The activation pass only records history and ends the turn. The apply pass visits each
        /// card in order and adds and records the reshaped amount.
        /// </summary>
        private static void AddPowerPointsToList(IGameCard this_, bool bFirst_, List<IGameCard> cards_, int amount_, Predicate<IGameCard> condition_ = null, Func<IGameCard, int, int> manipulateAmount_ = null)
        {
            if (bFirst_)
            {
                GameActions.AddToHistoryForAbilityActivation(this_);
                GameActions.EndTurn();
            }
            else
            {
                if (condition_ == null)
                {
                    condition_ = (dCard_) => true;
                }

                if (manipulateAmount_ == null)
                {
                    manipulateAmount_ = (dCard_, dAmount_) => dAmount_;
                }

                foreach (var iCard in cards_)
                {
                    // The source card never changes its own power through this helper, even when
                    // it sits in the list.
                    if (iCard == this_)
                    {
                        continue;
                    }

                    // GetCanBeAffectedBy is checked before the caller's condition. A card failing
                    // either gets no change and no PassiveChange entry.
                    if (GameCardFunctions.GetCanBeAffectedBy(iCard, this_) && condition_(iCard))
                    {
                        int cardAmount_ = manipulateAmount_(iCard, amount_);
                        GameCardFunctions.AddPowerPoints(iCard, cardAmount_);
                        AssignPassiveAbility(this_, iCard, cardAmount_);
                    }
                }
            }
        }
        #endregion
    }
}
