/*
 * Carries out card abilities when they fire, as coroutines that each take the activating card and
 * a delay. The routines share one pattern. Timing waits, visual effects and every cast to GameCard
 * sit inside BNorm checks, while the rule effects (power changes, card moves, registrations) run
 * whether or not BNorm is set, so the game state comes out the same with the presentation skipped.
 * Targets come from GetAbilityInfluenceableCards, often narrowed by AbilityLogic.GetRandomCard,
 * and changes go through GameActions. Most routines finish with GameActions.EndTurn; those that
 * hand off to a click routine, a passive handler, a battle formation or a shared helper coroutine
 * leave that call out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public partial class Ability
    {
        /// <summary>
        /// Declares no fields, so each routine gets what it needs from its card argument or from
        /// members it reads such as BNorm, MB, GameActions and OwnerTools; regions group the
        /// routines by card family.
        /// </summary>
        public static class Delegates
        {
            #region ANIMALS
            /// <summary>
            /// Activates the card's battle formation with three ids. When BNorm is set, it plays a
            /// hero effect on the active hero's card, hides the formation cards for 0.7 seconds,
            /// shows them again and waits for drop zones to settle. It does not call EndTurn.
            /// </summary>
            public static IEnumerator TheTriumvirate(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                // The formation is activated before any visual step, so its game effect does not
                // depend on BNorm; the returned list is what the hide and show loops below act on.
                List<IGameCard> cards_ = ActivateMyBattleFormation(this_, false, new int[3] { 182, 183, 184 });
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TheElderSistersHeroEffect, (GameCard)OwnerTools.GetActiveHero(this_.Player).HeroCard, null, this_.Player);
                    foreach (GameCard cardIndex_ in cards_)
                    {
                        GameActions.HideCard(cardIndex_);
                    }

                    // The two waits run back to back, so the formation cards stay hidden for 0.7
                    // seconds in total.
                    yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                    foreach (GameCard cardIndex_ in cards_)
                    {
                        GameActions.ShowCard(cardIndex_);
                    }
                    // Waits for the drop-zone coroutine to finish before the ability's description
                    // list is touched.
                    yield return MB.StartCoroutine(WaitForBSettingCardsDropZonesInProgress());

                    // Both the ability and its BattleFormationDescriptions list must pass
                    // RWUtils.IsValid before the Add, so the append runs only when both checks
                    // hold.
                    if (RWUtils.IsValid<Ability>(this_.MyAbility))
                    {
                        if (RWUtils.IsValid<List<string>>(this_.MyAbility.BattleFormationDescriptions))
                        {
                            this_.MyAbility.BattleFormationDescriptions.Add("");
                        }
                    }
                }
            }

            /// <summary>
            /// When BNorm is set and the card shows its entering effect, plays a hide-and-reveal
            /// entrance with a Huracan effect and a board shake. It then starts the section-click
            /// routine, and that routine carries the rest of the ability.
            /// </summary>
            public static IEnumerator NaturalOrder(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    GameCard thisGameCard_ = (GameCard)this_;
                    if (((GameCard)this_).BShowEnteringVisualEffect)
                    {
                        // Dust effect and drop sound are switched off for this card before the
                        // sequence, whose waits total 3.6 seconds (0.8 + 0.8 + 1 + 1).
                        GameActions.EnableDustEffect(thisGameCard_, false);
                        GameActions.EnableDroppedOnBattleFieldSound(thisGameCard_, false);

                        yield return CoroutinesYieldsCollection.GetForDuration(0.8f);

                        GameActions.HideCard((GameCard)this_);

                        yield return CoroutinesYieldsCollection.GetForDuration(0.8f);

                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Huracan, thisGameCard_);

                        yield return CoroutinesYieldsCollection.GetForDuration(1);

                        GameActions.ShowCard((GameCard)this_);
                        GameActions.ShakeBoard(0.02f, 0, 0, 0.0005f, 0.1f , 1f);

                        yield return CoroutinesYieldsCollection.GetForDuration(1);
                    }
                }

                // Started and not yielded, so this routine finishes at once while the click
                // routine carries on independently; EndTurn is not called here.
                MB.StartCoroutine(Try_ClickAbilityRoutineForBattleFieldSection(this_, null, null));
            }

            /// <summary>
            /// Runs with the battlefield section the owner clicked. It fills that section with new
            /// cards created with id 180, calls SetAbility from the activating card onto each of
            /// them and ends the turn.
            /// </summary>
            public static IEnumerator NaturalOrder_OwnerClickAbility(IGameCard card_, BattleFieldSection clicked_section_)
            {
                if (BNorm)
                {
                    GameActions.EnableCardDissapearEffect((GameCard)card_, false);
                }

                // Spawn count tops the section up to six cards: a section holding 2 cards gives 4
                // new ones. A section already holding six or more gives zero or a negative amount,
                // which is passed to CreateCards as is.
                int amount_ = 6 - clicked_section_.Cards.Count;

                if (BNorm)
                {
                    // The lane effect is added only when it is not already applied for this
                    // section's affiliation and player, so repeated activations on one lane do not
                    // stack it.
                    if (!VisualEffectsManager.Instance.GetIsEffectAppliedToZone(VisualEffectsManager.VisualEffectType.HuracanLane, clicked_section_.MyAffiliation, clicked_section_.Player))
                    {
                        GameActions.AddVisualEffect(VisualEffectsManager.VisualEffectType.HuracanLane, null, null, clicked_section_.Player, clicked_section_);
                    }

                    // The card's disappear effect stays off for the 3-second lane effect and is
                    // re-enabled after it.
                    yield return CoroutinesYieldsCollection.GetForDuration(3);

                    GameActions.EnableCardDissapearEffect((GameCard)card_, true);
                }

                // Creation happens outside BNorm, in the clicked section's ID with bInstantPlayed
                // set, so the new cards exist whether or not the presentation runs.
                List<IGameCard> newCards_ = CreateCards(card_, 180, amount_, clicked_section_.ID, false, bInstantPlayed: true);
                if (BNorm)
                {
                    RWDebug.GameStory(card_, newCards_, "Natural Order spawns " + amount_);

                    yield return MB.StartCoroutine(WaitForBSettingCardsDropZonesInProgress());
                }

                // SetAbility is applied to every new card before they are shown, so they appear
                // already carrying it.
                newCards_.ForEach(dCard_ => GameActions.SetAbility(card_, dCard_, -1, false, true));
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.3f);

                    newCards_.ForEach(dCard_ => GameActions.ShowCard((GameCard)dCard_));
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// After the delay, activates the battle formation with the id 40 given twice and the
            /// flag set to true, unlike the false used by TheTriumvirate; the turn is not ended
            /// here.
            /// </summary>
            public static IEnumerator Form(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                ActivateMyBattleFormation(this_, true, new int[2] { 40, 40 });
            }

            /// <summary>
            /// After the delay, starts the generic click-ability routine without waiting on it;
            /// EndTurn is not called here.
            /// </summary>
            public static IEnumerator AuraOfPower(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            /// <summary>
            /// Records the activation in history and ends the turn; no board change is made in this
            /// routine.
            /// </summary>
            public static IEnumerator GuardianStrength(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                GameActions.AddToHistoryForAbilityActivation(this_);

                GameActions.EndTurn();
            }

            /// <summary>
            /// After the delay, starts the routine that grants a random Nature spell and plays it
            /// instantly, without waiting on it.
            /// </summary>
            public static IEnumerator RoarOfNature(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(GrantARandomSpellAndPlayItInstantly(this_, Card.Race.Nature));
            }

            /// <summary>
            /// Gives this card power equal to twice the number of influenceable cards, after an
            /// optional Kraken effect, then ends the turn.
            /// </summary>
            public static IEnumerator ReleaseTheKraken(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                int powerPointsToAdd_ = 0;
                // The list is read before the 2.5-second effect wait, so the bonus is fixed by the
                // board as it stood at activation.
                List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
                // With 3 influenceable cards the card gains 6; with none the amount is 0 and the
                // guard below skips the call.
                powerPointsToAdd_ = cards_.Count * 2;

                if (BNorm && ((GameCard)this_).BShowEnteringVisualEffect)
                {
                    GameActions.EnableDustEffect((GameCard)this_, false);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.KrakenEffect, (GameCard)this_);

                    yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
                }

                if(powerPointsToAdd_ > 0)
                {
                    GameActions.AddPowerPointsToCard(this_, this_, powerPointsToAdd_);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Records the activation, then marks this card, with itself as both source and target,
            /// as not affected by blizzard, thunderstorm or fireball, passing true for both flags.
            /// </summary>
            public static IEnumerator Burrow(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                GameActions.AddToHistoryForAbilityActivation(this_);

                GameActions.SetNotAffectedByBlizzardThunderstormOrFireball(this_, this_, true, true);

                GameActions.EndTurn();
            }

            /// <summary>
            /// After the delay, passes control to the Manyform passive handler with its flag set to
            /// true; the turn is not ended here.
            /// </summary>
            public static IEnumerator Manyform(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                PassiveDelegates.Handle_Manyform(this_, true);
            }
            #endregion

            #region ELEMENTAL

            /// <summary>
            /// Records the activation in history and ends the turn without any board change.
            /// </summary>
            public static IEnumerator ElementalBond(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                GameActions.AddToHistoryForAbilityActivation(this_);

                GameActions.EndTurn();
            }

            /// <summary>
            /// Picks one random influenceable card, sends it to the middle, waits 3 seconds when
            /// BNorm is set, then destroys it with this card as the source. An empty list skips
            /// straight to EndTurn.
            /// </summary>
            public static IEnumerator StormPower(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                GameActions.AddToHistoryForAbilityActivation(this_);

                List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);
                if (cards_.Count > 0)
                {
                    IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);

                    if (BNorm)
                    {
                        GameActions.SetFlippedCard((GameCard)card_, false);
                    }

                    // The move to the middle comes before Destroy, so the card sits in the middle
                    // during the wait; with BNorm clear the two calls run back to back.
                    GameActions.SendToMiddle(new List<IGameCard> { card_ });
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(3f);
                    }

                    GameActions.Destroy(this_, card_);
                }

                GameActions.EndTurn();
            }

            #endregion

            #region NATURE

            /// <summary>
            /// Drops the power reading of one random influenceable card to 1 and then ends the
            /// turn.
            /// </summary>
            public static IEnumerator AnimatedVines(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);
                IGameCard randomCard_ = AbilityLogic.GetRandomCard(this_, cards_);
                // The null check covers the case where no card is picked; then only the final wait
                // and EndTurn run.
                if (randomCard_ != null)
                {
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DruidEffect, (GameCard)randomCard_);

                        yield return CoroutinesYieldsCollection.GetForDuration(2);
                    }

                    // Adds the negated reading plus one, which leaves the reading at 1. A card
                    // reading 7 receives -6, a card at 1 receives 0, and a card at 0 receives +1.
                    GameActions.AddPowerPointsToCard(this_, randomCard_, -GameCardFunctions.GetPowerPointsWithActiveGainOnly(randomCard_) + 1);
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Doubles the power of every influenceable card. This routine waits a fixed 1.3
            /// seconds in place of delayBeforeActivation.
            /// </summary>
            public static IEnumerator BlessingOfTheHunt(IGameCard this_, float delayBeforeActivation)
            {
                // The list is taken once, before any wait, so the same cards get both the visual
                // effect and the bonus.
                List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.3f);

                    foreach (GameCard cardIndex_ in cards_)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DiscipleofBurarumEffect, cardIndex_);
                    }

                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }

                foreach (IGameCard cardIndex_ in cards_)
                {
                    // Each reading is taken just before its own addition, so a card reading 4
                    // gains 4 and ends at 8.
                    GameActions.AddPowerPointsToCard(this_, cardIndex_, GameCardFunctions.GetPowerPointsWithActiveGainOnly(cardIndex_));
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Plays an entrance when BNorm is set and the card shows its entering effect. The card
            /// is hidden, a tauren effect plays, eight board shakes follow at 0.6-second steps, and
            /// the card is shown again with a smash effect and a stronger shake. Apart from
            /// EndTurn, no game state changes here.
            /// </summary>
            public static IEnumerator BaeronTheEarthbreaker(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    GameCard thisGameCard_ = (GameCard)this_;
                    if (thisGameCard_.BShowEnteringVisualEffect)
                    {
                        GameActions.EnableDustEffect(thisGameCard_, false);

                        yield return CoroutinesYieldsCollection.GetForDuration(0.8f);

                        GameActions.HideCard(thisGameCard_);

                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TaurenWarrior);

                        yield return CoroutinesYieldsCollection.GetForDuration(0.2f);

                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                        GameActions.ShakeBoard(0.1f, 0.16f, 0.1f, 0.004f, 0.1f, 1f);

                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                        GameActions.ShakeBoard(0.08f, 0.08f, 0.1f, 0.005f, 0.1f, 1f);

                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                        GameActions.ShakeBoard(0.1f, 0.16f, 0.1f, 0.004f, 0.1f, 1f);

                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                        GameActions.ShakeBoard(0.08f, 0.2f, 0.1f, 0.005f, 0.1f, 1f);

                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                        GameActions.ShakeBoard(0.1f, 0.16f, 0.1f, 0.004f, 0.1f, 1f);

                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                        GameActions.ShakeBoard(0.08f, 0.2f, 0.1f, 0.005f, 0.1f, 1f);

                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                        GameActions.ShakeBoard(0.1f, 0.16f, 0.1f, 0.004f, 0.1f, 1f);
                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                        GameActions.ShakeBoard(0.1f, 0.16f, 0.1f, 0.004f, 0.1f, 1f);

                        GameActions.ShowCard(thisGameCard_);

                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CardSmashEffect, thisGameCard_);

                        GameActions.ShakeBoard(0.5f, 0.5f, 0.1f, 0.01f, 0.1f, 1f);
                    }

                    // Here the activation delay is waited after the entrance, not before it, and
                    // only when BNorm is set.
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Gives this card 6 power when the battlefields hold enough cards, then ends the turn.
            /// </summary>
            public static IEnumerator Bloodbath(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                // Counts every card on all battlefields. With 9 or more the card gains 6; with
                // exactly 8 it gains nothing.
                if (GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).Count > 8)
                {
                    GameActions.AddPowerPointsToCard(this_, this_, 6);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// After the delay, hands off to the LastBearStanding passive handler with its flag
            /// true; no EndTurn here.
            /// </summary>
            public static IEnumerator LastBearStanding(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                PassiveDelegates.Handle_LastBearStanding(this_, true);
            }

            /// <summary>
            /// After the delay, hands off to the Frenzy passive handler with its flag true; no
            /// EndTurn here.
            /// </summary>
            public static IEnumerator Frenzy(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                PassiveDelegates.Handle_Frenzy(this_, true);
            }

            #endregion

            #region TROPICAL

            /// <summary>
            /// After the delay, hands off to the AmazonWarrior passive handler with its flag true;
            /// no EndTurn here.
            /// </summary>
            public static IEnumerator AmazonWarrior(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                PassiveDelegates.Handle_AmazonWarrior(this_, true);
            }

            /// <summary>
            /// Records the activation, sets the card to work during the active pass too, and
            /// registers a global Spellslinger delegate of type OnAbilityActivated before ending
            /// the turn. Any later effect of this ability belongs to that registered delegate.
            /// </summary>
            public static IEnumerator Spellslinger(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                GameActions.AddToHistoryForAbilityActivation(this_);

                GameActions.SetBWorkInActivePassToo(this_, true);

                // The registration uses this card as both source and target and passes 999 as the
                // last argument; BloodElf passes 1 there.
                RegisteredDelegateObject rdo_ = GameActions.RegisterGlobalDelegateObject(false, this_, this_, RegisteredDelegateObject.DelegateName.Spellslinger, RegisteredDelegateObject.Type.OnAbilityActivated, 999);

                GameActions.EndTurn();
            }

            /// <summary>
            /// Follows the same steps as Spellslinger but registers the Guardian delegate name.
            /// </summary>
            public static IEnumerator Guardian(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                GameActions.AddToHistoryForAbilityActivation(this_);

                GameActions.SetBWorkInActivePassToo(this_, true);

                RegisteredDelegateObject rdo_ = GameActions.RegisterGlobalDelegateObject(false, this_, this_, RegisteredDelegateObject.DelegateName.Guardian, RegisteredDelegateObject.Type.OnAbilityActivated, 999);

                GameActions.EndTurn();
            }

            /// <summary>
            /// After the delay, hands off to the Squire passive handler with its flag true; no
            /// EndTurn here.
            /// </summary>
            public static IEnumerator Squire(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                PassiveDelegates.Handle_Squire(this_, true);
            }

            /// <summary>
            /// Records the activation in history and ends the turn without any board change.
            /// </summary>
            public static IEnumerator Timberlord(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                GameActions.AddToHistoryForAbilityActivation(this_);

                GameActions.EndTurn();
            }

            /// <summary>
            /// Records the activation, adds the StoneSlinger passive influence manipulation type to
            /// this card and ends the turn.
            /// </summary>
            public static IEnumerator IceTrap(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                GameActions.AddToHistoryForAbilityActivation(this_);

                GameActions.AddPassiveInfluenceManipulationType(this_, AbilityPassive.PassiveInfluenceManipulationType.StoneSlinger);

                GameActions.EndTurn();
            }

            /// <summary>
            /// After the delay, starts the generic click-ability routine without waiting on it;
            /// EndTurn is not called here.
            /// </summary>
            public static IEnumerator Pegasus(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            /// <summary>
            /// Records the activation, adds the FireElemental passive influence manipulation type
            /// to this card and ends the turn.
            /// </summary>
            public static IEnumerator Conflagration(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                GameActions.AddToHistoryForAbilityActivation(this_);

                GameActions.AddPassiveInfluenceManipulationType(this_, AbilityPassive.PassiveInfluenceManipulationType.FireElemental);

                GameActions.EndTurn();
            }

            /// <summary>
            /// Records the activation before the delay, not after it as the other routines do. It
            /// then registers a BloodElf delegate of type OnAbilityActivated and, with BNorm set,
            /// waits 2 seconds before ending the turn.
            /// </summary>
            public static IEnumerator BloodElf(IGameCard this_, float delayBeforeActivation)
            {
                GameActions.AddToHistoryForAbilityActivation(this_);

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                RegisteredDelegateObject rdo_ = GameActions.RegisterGlobalDelegateObject(false, this_, this_, RegisteredDelegateObject.DelegateName.BloodElf, RegisteredDelegateObject.Type.OnAbilityActivated, 1);

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Takes one random influenceable card from each player and moves them all to the
            /// middle. The strongest go back to their owners' hands and one of the others goes to
            /// the graveyard.
            /// </summary>
            public static IEnumerator DarkTrick(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);
                List<IGameCard> fCards_ = new List<IGameCard>();

                // Each player is matched by Player on the shared list; a player with no
                // influenceable card adds nothing.
                foreach (UserObject.Owner iPlayer_ in RWUtils.GetPlayers())
                {
                    IGameCard cardForPlayerIndex_ = AbilityLogic.GetRandomCard(this_, cards_, dCard_ => dCard_.Player == iPlayer_);
                    if (cardForPlayerIndex_ != null)
                    {
                        fCards_.Add(cardForPlayerIndex_);
                    }
                }

                // With no picks at all the turn ends at once and no effect plays.
                if (fCards_.Count == 0)
                {
                    GameActions.EndTurn();
                    yield break;
                }

                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PrismaticWyrmEffect, (GameCard)this_);

                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);

                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PrismaticWyrmDeckCardEffect);

                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }

                for (int fIndex_ = 0; fIndex_ < fCards_.Count; fIndex_++)
                {
                    IGameCard fCard_ = fCards_[fIndex_];
                    if (BNorm)
                    {
                        // When BNorm is set, each pick is replaced in fCards_ by the
                        // RWUtils.GetAsMB result, so the strength comparison and Find below work
                        // on the same objects that were moved.
                        fCard_ = RWUtils.GetAsMB(fCard_);
                        fCards_[fIndex_] = fCard_;

                        GameActions.SetFlippedCard((GameCard)fCard_, false);
                    }

                    // Each card is sent to the middle with its own Player as the last argument.
                    GameActions.SendToMiddle(fCard_, true, fCard_.Player);
                }


                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(3.5f);
                }

                // Every card tied for strongest is returned to its owner's hand.
                List<IGameCard> strongestCards_ = RWUtils.GetStrongestCards(fCards_);

                foreach(IGameCard sCard_ in strongestCards_)
                {
                    GameActions.SetDropZone(this_, sCard_, OwnerTools.GetHand(sCard_.Player).ID);
                }

                // Find returns only the first card that is not among the strongest. With picks of
                // 5 and 3, the 5 goes to a hand and the 3 to the graveyard; with two 5s, both go
                // to hands and nothing goes to the graveyard.
                IGameCard cardToReturn_ = fCards_.Find(dCard_ => !strongestCards_.Contains(dCard_));
                if (cardToReturn_ != null)
                {
                    GameActions.SendToGraveyard(this_, cardToReturn_);
                }

                if(BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Sends one random influenceable card to the graveyard. When BNorm is set, it waits
            /// for that card to arrive there before ending the turn.
            /// </summary>
            public static IEnumerator TokenOfTheHunt(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);

                if (cards_.Count > 0)
                {
                    IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);
                    GameActions.SendToGraveyard(this_, card_);

                    if(BNorm)
                    {
                        float safaCounter_ = 0;
                        // Checks once per frame whether the card's drop zone is its owner's
                        // graveyard, adding Time.deltaTime to the counter. Once the counter passes
                        // 10 seconds it logs and stops waiting; EndTurn runs in both cases.
                        while (card_.CurrentDropZone != OwnerTools.GetGraveyard(card_.Player))
                        {
                            if(safaCounter_ > 10)
                            {
                                RWDebug.Log("4319 Ability waiting for too long...");
                                break;
                            }

                            safaCounter_ += Time.deltaTime;
                            yield return null;
                        }
                    }
                }

                GameActions.EndTurn();
            }
            #endregion


            #region MYSTICAL

            /// <summary>
            /// With BNorm set, Teleport is awaited to completion. Otherwise it is only started, and
            /// this routine returns at once while Teleport runs on.
            /// </summary>
            public static IEnumerator ShimmeringScales(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return MB.StartCoroutine(Teleport(this_, delayBeforeActivation));
                }
                else
                {
                    MB.StartCoroutine(Teleport(this_, delayBeforeActivation));
                }
            }

            /// <summary>
            /// Doubles the power of every influenceable card, with an effect per card when BNorm is
            /// set, then waits 1 second and ends the turn.
            /// </summary>
            public static IEnumerator ElvenMagic(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);
                foreach (IGameCard cardIndex_ in cards_)
                {
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SianitNightkeeperEffect, (GameCard)cardIndex_);
                    }

                    GameActions.AddPowerPointsToCard(this_, cardIndex_, GameCardFunctions.GetPowerPointsWithActiveGainOnly(cardIndex_));
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Unless the opponent has passed, forces the opponent to play a spell card and keeps a
            /// visual effect on this card until a turn end clears it.
            /// </summary>
            public static IEnumerator VoodooMagic(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                // If the opponent has already passed, the turn ends at once with no spell forced
                // and no effect shown.
                if (OwnerTools.GetBPassed(OwnerTools.GetOpponent(this_.Player)))
                {
                    GameActions.EndTurn();
                    yield break;
                }

                List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);

                if (cards_.Count > 0)
                {
                    // The spell is forced only when at least one influenceable card exists; the
                    // list is used for its count alone.
                    GameActions.ForcePlaySpellCard(this_, OwnerTools.GetOpponent(this_.Player));
                }

                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BloodShamanEffect, (GameCard)this_);

                    // The handler starts as null and is then added to, so the lambda can refer to
                    // its own variable and remove itself from OnTurnEndAction.
                    System.Action endTurnAction_ = null;
                    endTurnAction_ += () =>
                    {
                        // cards_ is captured at activation. The effect stays while the current
                        // turn equals the turn this card was played in and the list was non-empty.
                        // At the first turn end where either fails, the effect is destroyed and
                        // the handler unsubscribes; with an empty list that happens at the first
                        // turn end.
                        if (GManager.CurrentTurn != this_.PlayedInTurn || cards_.Count <= 0)
                        {
                            GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.BloodShamanEffect, (GameCard)this_);

                            GManager.OnTurnEndAction -= endTurnAction_;
                        }
                    };
                    GManager.OnTurnEndAction += endTurnAction_;
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Doubles the power of every influenceable card, playing two effects per card when
            /// BNorm is set, then waits 1.5 seconds and ends the turn.
            /// </summary>
            public static IEnumerator NaturesCalling(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);
                foreach (IGameCard cardIndex_ in cards_)
                {
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NaturesCallingTrigger, (GameCard)cardIndex_);
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NaturesCallingAfterFX, (GameCard)cardIndex_);
                    }

                    GameActions.AddPowerPointsToCard(this_, cardIndex_, GameCardFunctions.GetPowerPointsWithActiveGainOnly(cardIndex_));
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Uses the same awaited-or-started split as ShimmeringScales, around the helper shared
            /// with Metamorphosis.
            /// </summary>
            public static IEnumerator Reincarnation(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return MB.StartCoroutine(MetamorphosisOrReincarnation(this_, delayBeforeActivation));
                }
                else
                {
                    MB.StartCoroutine(MetamorphosisOrReincarnation(this_, delayBeforeActivation));
                }
            }
            #endregion

            #region MORBID

            /// <summary>
            /// Takes 1 power from every influenceable card; a card reading 3 ends at 2. There is no
            /// activation delay: with BNorm set, effects play on the targets, then a 1.8-second
            /// wait precedes the change.
            /// </summary>
            public static IEnumerator Weakness(IGameCard this_, float delayBeforeActivation)
            {
                List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);

                if (BNorm)
                {
                    foreach (GameCard cardIndex_ in cards_)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Weakness, cardIndex_);
                    }
                    yield return CoroutinesYieldsCollection.GetForDuration(1.8f);
                }

                foreach (IGameCard cardIndex_ in cards_)
                {
                    GameActions.AddPowerPointsToCard(this_, cardIndex_, -1);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Uses the same awaited-or-started split as ShimmeringScales, calling the helper
            /// shared with Reincarnation.
            /// </summary>
            public static IEnumerator Metamorphosis(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return MB.StartCoroutine(MetamorphosisOrReincarnation(this_, delayBeforeActivation));
                }
                else
                {
                    MB.StartCoroutine(MetamorphosisOrReincarnation(this_, delayBeforeActivation));
                }
            }
            #endregion

            #region RELIGIOUS

            /// <summary>
            /// Gives 2 power to every influenceable card. With BNorm set, a fixed 1-second effect
            /// plays in place of the activation delay.
            /// </summary>
            public static IEnumerator BattleMarch(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Ability_BattleMarch);

                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }

                List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);
                foreach (IGameCard cardIndex_ in cards_)
                {
                    GameActions.AddPowerPointsToCard(this_, cardIndex_, 2);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// After the delay, starts the generic click-ability routine without waiting on it;
            /// EndTurn is not called here.
            /// </summary>
            public static IEnumerator CycleOfDeath(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }
            #endregion
        }
    }
}
