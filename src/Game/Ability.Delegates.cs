/*
 * Holds one coroutine per card ability, each taking the activating card and a delay in seconds,
 * and returning the IEnumerator that the caller runs. Most of them follow the same shape. When
 * BNorm is true they wait out the delay and play effects, sounds and timed pauses. The game-state
 * changes (owner, ability, power points, drop zones, section flags) sit outside those BNorm
 * guards, so they run whether BNorm is true or false. Each routine then ends in one of a few ways:
 * it calls GameActions.EndTurn, it plays a card through GameCardFunctions.PlayCardImplement, it
 * hands off to a Passive handler, or it starts a click-selection coroutine on Ability.MB. The
 * private helper TakePowerFromOpponents is shared by DemonMark and Bolar.
 */
namespace Game {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public partial class Ability {
        public static partial class Delegates {
            /// <summary>
            /// Picks a random card from the ability's influenceable cards, gives it to this card's
            /// player and plays it. If there is no such card, it shows the no-cards effect on the
            /// opponent's side and ends the turn instead.
            /// </summary>
            public static IEnumerator Prognostication(IGameCard this_, float delayBeforeActivation) {
                // The delay, the hero effect and the fixed 3-second pause all run only under
                // BNorm. When BNorm is false the selection happens at once.
                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.TheProphetessAbility,
                        (GameCard) OwnerTools.GetActiveHero(this_.Player).HeroCard
                    );

                    yield return CoroutinesYieldsCollection.GetForDuration(3);
                }

                // Both branches below depend on this list. A non-empty list leads to playing a
                // card, and an empty one leads to EndTurn.
                List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);

                if (cards_.Count > 0) {
                    IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);

                    if (BNorm) {
                        // Under BNorm the chosen card is swapped for its GetAsMB form before any
                        // use. The show-before-go call casts it to GameCard, and the later
                        // SetOwner and PlayCardImplement calls act on that same form.
                        card_ = card_.GetAsMB();

                        GameActions.SendToShowBeforeGo((GameCard) card_);

                        yield return CoroutinesYieldsCollection.GetForDuration(2);
                    }

                    // SetOwner runs before PlayCardImplement so the card is already this player's
                    // when it is played. This branch does not call EndTurn itself.
                    GameActions.SetOwner(this_, card_, this_.Player);

                    GameCardFunctions.PlayCardImplement(card_, false, -4, false, true);
                }
                else {
                    if (BNorm) {
                        // The no-cards effect is aimed at the opponent of this card's player, not
                        // at this card.
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.NoCardsLeftEffect,
                            null,
                            null,
                            OwnerTools.GetOpponent(this_.Player)
                        );
                    }

                    GameActions.EndTurn();
                }
            }

            /// <summary>
            /// Waits the delay only under BNorm, then starts the battlefield-section variant of the
            /// click routine on Ability.MB. This coroutine finishes right after starting it, and
            /// the click routine then runs on its own.
            /// </summary>
            public static IEnumerator Banishment(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                Ability.MB.StartCoroutine(Ability.Try_ClickAbilityRoutineForBattleFieldSection(this_));
            }

            /// <summary>
            /// After the optional delay, hands off to ActivateMyBattleFormation with the fixed pair
            /// of values shown. It does not call EndTurn itself.
            /// </summary>
            public static IEnumerator CoveringFire(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                ActivateMyBattleFormation(this_, true, new int[] {110, 110});
            }

            /// <summary>
            /// Adds to this card the summed power points of every influenceable card, then ends the
            /// turn. For example, influenceable cards with 3 and 4 points give this card 7. An
            /// empty list adds 0.
            /// </summary>
            public static IEnumerator Ascension(IGameCard this_, float delayBeforeActivation) {
                if (BNorm) {
                    var mbThis_ = (GameCard) this_;

                    // The hide, effect and show sequence plays only when the card is flagged
                    // BShowEnteringVisualEffect. Without that flag there is no wait at all, not
                    // even delayBeforeActivation.
                    if (mbThis_.BShowEnteringVisualEffect) {
                        // Dust and drop sound are turned off first so the normal landing
                        // presentation does not play over the card while it is hidden and shown
                        // again.
                        GameActions.EnableDustEffect(mbThis_, false);

                        GameActions.EnableDroppedOnBattleFieldSound(mbThis_, false);

                        yield return CoroutinesYieldsCollection.GetForDuration(0.8f);

                        GameActions.HideCard(mbThis_);

                        GameActions.AddVisualEffect(VisualEffectsManager.VisualEffectType.RhangertheArchon, mbThis_);

                        yield return CoroutinesYieldsCollection.GetForDuration(5);

                        GameActions.ShowCard(mbThis_);

                        yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                    }
                }

                // The sum is taken after the visual sequence, so it reflects the cards' points at
                // that moment.
                int powerPointsToAdd_ = 0;

                List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);

                foreach (IGameCard c in cards_)
                    powerPointsToAdd_ += c.GetPowerPoints();

                GameActions.AddPowerPointsToCard(this_, this_, powerPointsToAdd_);

                GameActions.EndTurn();
            }

            /// <summary>
            /// Gives this card 5 power points only when at least three cards are influenceable,
            /// then ends the turn in every case. With two cards, nothing is added.
            /// </summary>
            public static IEnumerator ManaceOfTheSea(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);

                if (cards_.Count >= 3)
                    GameActions.AddPowerPointsToCard(this_, this_, 5);

                GameActions.EndTurn();
            }

            /// <summary>
            /// Draws random ability parameters, gives this card the matching ability and plays the
            /// card again through PlayCardImplement. It does not call EndTurn.
            /// </summary>
            public static IEnumerator Brewing(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                // The random pick is done outside any BNorm guard, so the same ability choice is
                // made whether or not BNorm is true.
                Params abilityParams_ = AbilityLogic.GetRandomParams(this_);

                // A copy of the card parameters is looked up by the ability's id. The presenter
                // and SetAbility both use this copy's id and name.
                var cardParams_ = Card.Params.GetCopyByID(abilityParams_.id);

                if (BNorm) {
                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.TheAlchemist,
                        (GameCard) this_
                    );

                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);

                    GameActions.ShowGrantedAbilityPresentorCard(
                        cardParams_,
                        GrantedAbilityPresentorCard.EffectType.Alchemist
                    );

                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                }

                // SetAbility must come before PlayCardImplement, so that the play runs with the
                // newly granted ability.
                GameActions.SetAbility(this_, this_, cardParams_.id);

                if (RWDebug.IsDebug)
                    RWDebug.GameStory(this_, this_, "Brewing " + cardParams_.name);

                GameCardFunctions.PlayCardImplement(this_, false);
            }

            /// <summary>
            /// Like Brewing, but the random ability is limited to Humans-race parameters and never
            /// to this card's current ability id. Unlike the others, it does not wait for
            /// delayBeforeActivation and uses a fixed 2-second wait under BNorm instead.
            /// </summary>
            public static IEnumerator Forge(IGameCard this_, float delayBeforeActivation) {
                Params abilityParams_ = AbilityLogic.GetRandomParams(this_,
                    dParams_ => dParams_.race == Card.Race.Humans && !(dParams_.id == this_.MyAbility.ID));

                // Each IsNull check ends the turn and stops the coroutine. This way a failed
                // lookup still moves the game on rather than leaving the turn open.
                if (abilityParams_.IsNull("2289 abilityParams_")) {
                    GameActions.EndTurn();

                    yield break;
                }

                Card.Params cardParams_ = Card.Params.GetCopyByID(abilityParams_.id);

                if (cardParams_.IsNull("2297 cardParams_")) {
                    GameActions.EndTurn();

                    yield break;
                }

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);

                    GameActions.ShowGrantedAbilityPresentorCard(
                        cardParams_,
                        GrantedAbilityPresentorCard.EffectType.Blacksmith
                    );

                    yield return CoroutinesYieldsCollection.GetForDuration(4f);
                }

                // The ability is set before the null check on MyAbility below, so that check tests
                // the ability just assigned, not the previous one.
                GameActions.SetAbility(this_, this_, cardParams_.id);

                if (RWDebug.IsDebug)
                    RWDebug.GameStory(this_, this_, "Forge " + cardParams_.name);

                if (this_.MyAbility.IsNull("2317 this_.MyAbility")) {
                    GameActions.EndTurn();

                    yield break;
                }

                // This is reached only when all three null checks pass. In that case the card is
                // played, and the turn is not ended here.
                GameCardFunctions.PlayCardImplement(this_, false);
            }

            /// <summary>
            /// After the optional delay, hands off to ShowOpponentHand with a count of 3 and no
            /// callbacks.
            /// </summary>
            public static IEnumerator FogOfWar(IGameCard this_, float delayBeforeActivation) {
                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                ShowOpponentHand(this_, 3, null, false, null, false);
            }

            /// <summary>
            /// Takes a random influenceable card for this card's player and refreshes that card's
            /// battlefield section. It then waits 3 seconds under BNorm and ends the turn, even
            /// when there was no card to take.
            /// </summary>
            public static IEnumerator Bribe(IGameCard this_, float delayBeforeActivation) {
                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);

                if (cards_.Count > 0) {
                    IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);

                    // SetOwner comes first so that the section refresh right after it shows the
                    // card under its new owner.
                    GameActions.SetOwner(this_, card_, this_.Player);

                    GameActions.RefreshBattleFieldSection(card_);
                }

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(3);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Waits the optional delay, then passes straight to the Passive DrunkenPower handler
            /// with true as its second argument.
            /// </summary>
            public static IEnumerator DrunkenPower(IGameCard this_, float delayBeforeActivation) {
                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                PassiveDelegates.Handle_DrunkenPower(this_, true);
            }

            /// <summary>
            /// Clears weather and unhallowed-ground state from every section of this player's
            /// battlefield, then ends the turn.
            /// </summary>
            public static IEnumerator ManaShield(IGameCard this_, float delayBeforeActivation) {
                // The history entry is added before any wait, so it is recorded even before the
                // delay has passed.
                GameActions.AddToHistoryForAbilityActivation(this_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                    yield return CoroutinesYieldsCollection.GetForDuration(1f);

                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ManaShield);

                    GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.Blizzard,
                        null, null, this_.Player);

                    GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.Firewall,
                        null, null, this_.Player);

                    GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.Thunderstorm,
                        null, null, this_.Player);

                    // Only sections flagged with unhallowed ground get their effect destroyed.
                    // This loop must run before the flags are cleared below, or no section would
                    // match.
                    foreach (BattleFieldSection section_ in this_.Player.GetBattleField().GetSections().Values) {
                        if (section_.BHaveUnhallowedGroundOnMe) {
                            GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.UnhallowedGround,
                                null, null, this_.Player, section_);
                        }
                    }

                    yield return CoroutinesYieldsCollection.GetForDuration(4);
                }

                // The flag reset sits outside the BNorm guard, so the game state is cleared even
                // when no effects were shown. It covers every section of this player's
                // battlefield.
                this_.Player.GetBattleField().GetSections().ForEachValue(dSection_ => {
                    dSection_.BHaveUnhallowedGroundOnMe = false;
                    dSection_.BHaveWeatherAbilityOnMe = false;
                });

                GameActions.EndTurn();
            }

            /// <summary>
            /// Like the other short delegates that follow, this only waits the optional delay and
            /// then starts the default click routine on Ability.MB. Selection and any turn ending
            /// are left to that routine.
            /// </summary>
            public static IEnumerator Enervation(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                Ability.MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
            }

            public static IEnumerator AcidBreath(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                Ability.MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
            }

            public static IEnumerator Assassinate(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                Ability.MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
            }

            public static IEnumerator LightningBolt(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                Ability.MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
            }

            /// <summary>
            /// Flashes the Baduna effect on each influenceable card under BNorm, then defers to the
            /// Passive BadunaWarrior handler.
            /// </summary>
            public static IEnumerator BadunaWarrior(IGameCard this_, float delayBeforeActivation) {
                // The list is gathered before the waits, so the effects play on the cards that
                // were influenceable when the ability started.
                List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                    yield return CoroutinesYieldsCollection.GetForDuration(1);


                    // The foreach casts each element to GameCard. This loop runs only under BNorm.
                    foreach (GameCard card_ in cards_)
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Baduna, card_);
                }

                PassiveDelegates.Handle_BadunaWarrior(this_, true);
            }

            public static IEnumerator PiercingArrow(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                Ability.MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
            }

            public static IEnumerator DeathFromAbove(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                Ability.MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
            }

            public static IEnumerator BloodReaver(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                Ability.MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
            }

            /// <summary>
            /// Waits the optional delay, then calls the Passive MasterTamer handler with true.
            /// </summary>
            public static IEnumerator MasterTamer(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                PassiveDelegates.Handle_MasterTamer(this_, true);
            }

            /// <summary>
            /// Records the activation, sets the work-in-active-pass flag and registers a global
            /// delegate object named ArcanePower for this card, then ends the turn. BurnBabyBurn
            /// and Hex below follow the same steps with their own delegate names.
            /// </summary>
            public static IEnumerator ArcanePower(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                GameActions.AddToHistoryForAbilityActivation(this_);

                GameActions.SetBWorkInActivePassToo(this_, true);

                GameActions.RegisterGlobalDelegateObject(false, this_, this_,
                    Ability.RegisteredDelegateObject.DelegateName.ArcanePower);

                GameActions.EndTurn();
            }

            public static IEnumerator BurnBabyBurn(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                GameActions.AddToHistoryForAbilityActivation(this_);

                GameActions.SetBWorkInActivePassToo(this_, true);

                GameActions.RegisterGlobalDelegateObject(false, this_, this_,
                    Ability.RegisteredDelegateObject.DelegateName.BurnBabyBurn);

                GameActions.EndTurn();
            }

            public static IEnumerator Hex(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                GameActions.AddToHistoryForAbilityActivation(this_);

                GameActions.SetBWorkInActivePassToo(this_, true);

                GameActions.RegisterGlobalDelegateObject(false, this_, this_,
                    Ability.RegisteredDelegateObject.DelegateName.Hex);

                GameActions.EndTurn();
            }

            /// <summary>
            /// Moves the top card of this player's deck to a drop zone. A unit goes to its fitting
            /// battlefield section and is played there if allowed, while any other card goes to the
            /// hand.
            /// </summary>
            public static IEnumerator Knowledge(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                // With an empty deck, control falls through to the EndTurn at the end of the
                // method.
                if (OwnerTools.GetDeck(this_.Player).Cards.Count > 0) {
                    // Index 0 is the card taken as the top of the deck.
                    IGameCard card_ = OwnerTools.GetDeck(this_.Player).Cards[0];

                    if (BNorm)
                        card_ = card_.GetAsMB();

                    if (card_.GetIsUnit()) {
                        if (BNorm)
                            GameActions.SetGrantedAbilityPresentorCardForEnlargedCard((GameCard) this_, card_.ID, false);

                        IBattleFieldSection section_ = card_.GetFittingBattleFieldSection();

                        if (section_.IsValid("3059")) {
                            // Whether the card can be placed is read before SetDropZone and the
                            // 4-second wait. The play-or-end choice below therefore rests on the
                            // section's state at this moment.
                            bool bCanBePlacedOn_ = section_.GetCanBePlacedOn();

                            GameActions.SetDropZone(this_, card_, section_.ID);

                            if (BNorm) {
                                yield return CoroutinesYieldsCollection.GetForDuration(4);
                            }

                            // If placement is allowed, the card is played and the turn is not
                            // ended here. Otherwise the turn ends at once.
                            if (bCanBePlacedOn_)
                                GameCardFunctions.PlayCardImplement(card_, false);
                            else
                                GameActions.EndTurn();
                        }
                        else
                            GameActions.EndTurn();

                        // The unit path stops here so that it does not also reach the final
                        // EndTurn and end the turn a second time.
                        yield break;
                    }
                    else {
                        // The show-before-go preview plays only when the hand is full under BNorm.
                        // The card is still set to the hand's drop zone either way.
                        if (BNorm && OwnerTools.GetHand(this_.Player).GetIsFull()) {
                            GameActions.SendToShowBeforeGo((GameCard) card_);

                            yield return CoroutinesYieldsCollection.GetForDuration(2);
                        }

                        GameActions.SetDropZone(this_, card_, OwnerTools.GetHand(this_.Player).ID);
                    }
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Starts the click routine with the graveyard cards that can be placed on the
            /// battlefield as candidates, so the player picks one of those.
            /// </summary>
            public static IEnumerator Resurrection(IGameCard this_, float delayBeforeActivation) {
                if (BNorm) {
                    // A spell gets an extra 1.2-second wait before the usual delay.
                    if (GameCardFunctions.GetIsSpell(this_))
                        yield return CoroutinesYieldsCollection.GetForDuration(1.2f);

                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                // The success callback exists only under BNorm and is null otherwise. It opens the
                // graveyard for the card's owner, or shows a waiting message on the other side.
                Action onSuccess_ = null;
                if (BNorm) {
                    onSuccess_ = () => {
                        if (UserObjectFunctions.GetIsMine(this_))
                            OwnerTools.GetGraveyardMB(this_.Player).OpenAndAffectHideButton();
                        else
                            WaitingForOtherPlayerToChooseFromGraveywardMessage.Show(true);
                    };
                }

                Ability.MB.StartCoroutine(
                    Ability.Try_ClickAbilityRoutine(
                        this_,
                        null,
                        onSuccess_,
                        OwnerTools.GetGraveyard(this_.Player).Cards.FindAll(GameCardFunctions
                            .GetCanBePlacedOnTheBattleField)
                    )
                );
            }

            /// <summary>
            /// Acts only when this player has strictly more battlefield cards than the opponent.
            /// Equal counts, such as 4 against 4, add nothing, but the turn still ends.
            /// </summary>
            public static IEnumerator OverwhelmingForce(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                bool bMeHaveMore_ = this_.Player.GetBattleField().GetCards().Count >
                                    this_.Player.GetOpponent().GetBattleField().GetCards().Count;

                if (bMeHaveMore_) {
                    List<IGameCard> summonedCards_ = GetAbilityInfluenceableCards(this_);

                    if (BNorm) {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.OverwhelmingForceEffect);

                        yield return CoroutinesYieldsCollection.GetForDuration(2);
                    }

                    // Each influenceable card with a positive GetPowerPointsWithActiveGainOnly
                    // gets that same amount added. For example, a card where it returns 3 gets +3,
                    // while 0 or less is skipped.
                    foreach (IGameCard c in summonedCards_) {
                        if (c.GetPowerPointsWithActiveGainOnly() > 0)
                            GameActions.AddPowerPointsToCard(this_, c, c.GetPowerPointsWithActiveGainOnly());
                    }
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Lets the player choose among the influenceable cards. On success, every card in the
            /// list is unflipped and sent to the middle under its own player.
            /// </summary>
            public static IEnumerator Negotiation(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);

                // With no candidates, the turn ends and the coroutine stops without starting the
                // click routine.
                if (cards_.Count == 0) {
                    GameActions.EndTurn();

                    yield break;
                }

                // The lambda captures cards_, which is the same list passed to the click routine
                // below, so its in-place changes are visible there.
                Action onSuccess_ = () => {
                    for (int i = 0; i < cards_.Count; ++i) {
                        IGameCard card_ = cards_[i];

                        if (BNorm) {
                            var mbCard_ = card_.GetAsMB();

                            GameActions.SetFlippedCard(mbCard_, false);

                            GameActions.SendToMiddle(mbCard_, true, mbCard_.Player);

                            mbCard_.RefreshMyVisualEffects();

                            // Each entry is swapped in place for its GetAsMB form, so later reads
                            // of the list see the form that was sent to the middle.
                            cards_[i] = mbCard_;

                            GameCard.RefreshMiddleGridsGlows();
                        }
                        else {
                            // When BNorm is false, only the move to the middle happens, with no
                            // flip, visual refresh or glow.
                            GameActions.SendToMiddle(card_, true, card_.Player);
                        }
                    }
                };

                Ability.MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_, null, onSuccess_, cards_));
            }

            /// <summary>
            /// Waits the optional delay, then calls the Passive WarningIncomingMissle handler with
            /// true.
            /// </summary>
            public static IEnumerator WarningIncomingMissle(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                PassiveDelegates.Handle_WarningIncomingMissle(this_, true);
            }

            public static IEnumerator Empower(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                Ability.MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
            }

            public static IEnumerator Doomcaller(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                Ability.MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
            }

            public static IEnumerator ArmedForBattle(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                Ability.MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
            }

            public static IEnumerator LogisticOfficer(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                Ability.MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
            }

            public static IEnumerator Flair(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                Ability.MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
            }

            /// <summary>
            /// Shows up to 3 of the opponent's deck cards, filtered with GetIsSpell. Any kept in
            /// the middle then become the candidates for the click routine.
            /// </summary>
            public static IEnumerator ManaLeech(IGameCard this_, float delayBeforeActivation) {
                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ManaLeechLaunch,
                        (GameCard) this_, (GameCard) this_, this_.Player);

                    yield return CoroutinesYieldsCollection.GetForDuration(2);
                }

                // Runs with the cards kept in the middle and starts the click routine with them as
                // its candidate list. The sound and glow run only under BNorm.
                Action<List<IGameCard>> onKeptOnMiddle_ = dCards_ => {
                    if (BNorm) {
                        GameActions.FadeSoundIn(SoundsViaNetworkManager.SoundType.ManaLeech_CardDeckLoop_SFX, 0.5f);

                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.ManaLeechCardGlow,
                            (GameCard) this_, (GameCard) this_, this_.Player
                        );
                    }

                    Ability.MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_, null, null, dCards_));
                };

                // Under BNorm an empty callback is passed for the no-cards case, and otherwise
                // null is passed.
                Action onNoCards_ = null;

                if (BNorm) {
                    onNoCards_ = () => { };
                }

                ShowOpponentDeck(this_, 3, GameCardFunctions.GetIsSpell, true, onKeptOnMiddle_, true, onNoCards_);
            }

            public static IEnumerator Transcendence(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                Ability.MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_));
            }

            /// <summary>
            /// Same as Resurrection without the spell wait, but it passes false for the two
            /// trailing arguments of the click routine.
            /// </summary>
            public static IEnumerator LordOfTheDead(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                Action onSuccess_ = null;
                if (BNorm) {
                    onSuccess_ = () => {
                        if (UserObjectFunctions.GetIsMine(this_))
                            OwnerTools.GetGraveyardMB(this_.Player).OpenAndAffectHideButton();
                        else
                            WaitingForOtherPlayerToChooseFromGraveywardMessage.Show(true);
                    };
                }

                Ability.MB.StartCoroutine(
                    Ability.Try_ClickAbilityRoutine(
                        this_,
                        null,
                        onSuccess_,
                        OwnerTools.GetGraveyard(this_.Player).Cards.FindAll(GameCardFunctions
                            .GetCanBePlacedOnTheBattleField),
                        false,
                        false
                    )
                );
            }

            /// <summary>
            /// Starts the click routine with no callbacks or candidate list and false for both
            /// trailing flags.
            /// </summary>
            public static IEnumerator Consume(IGameCard this_, float delayBeforeActivation) {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                Ability.MB.StartCoroutine(Ability.Try_ClickAbilityRoutine(this_, null, null, null, false, false));
            }

            /// <summary>
            /// Adds 2 power points to every influenceable card, wrapped under BNorm in a start,
            /// loop and end sound with hero and card effects, then ends the turn. For example,
            /// three cards each gain 2.
            /// </summary>
            public static IEnumerator UnholyOrder(IGameCard this_, float delayBeforeActivation) {
                // The list is taken before the waits, so the effects and the point gains both
                // apply to the same set of cards.
                List<IGameCard> cards_ = GetAbilityInfluenceableCards(this_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                    GameActions.PlaySoundImmediately(SoundsViaNetworkManager.SoundType.Terror_Knight_SFX_Start);

                    yield return CoroutinesYieldsCollection.GetForDuration(0.2f);

                    GameActions.FadeSoundIn(SoundsViaNetworkManager.SoundType.Terror_Knight_SFX_Loop, 1);

                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.TerrorKnightHero,
                        (GameCard) this_
                    );

                    foreach (IGameCard card_ in cards_) {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.TerrorKnightCard,
                            (GameCard) card_
                        );
                    }

                    yield return CoroutinesYieldsCollection.GetForDuration(3);
                }

                foreach (IGameCard c in cards_) {
                    GameActions.AddPowerPointsToCard(this_, c, 2);
                }

                // The loop sound fades and the end sound plays only after the points have been
                // applied.
                if (BNorm) {
                    GameActions.FadeSoundOut(SoundsViaNetworkManager.SoundType.Terror_Knight_SFX_Loop, 1);

                    GameActions.PlaySoundImmediately(SoundsViaNetworkManager.SoundType.Terror_Knight_SFX_End);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Plays the hero effect under BNorm, then moves up to 2 power points from the opponent
            /// to this player and ends the turn.
            /// </summary>
            public static IEnumerator DemonMark(IGameCard this_, float delayBeforeActivation) {
                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.Nephilim,
                        (GameCard) OwnerTools.GetActiveHero(this_.Player).HeroCard,
                        null,
                        this_.Player
                    );

                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                }

                TakePowerFromOpponents(this_, 2);

                GameActions.EndTurn();
            }

            /// <summary>
            /// The same as DemonMark, but the amount taken is 4.
            /// </summary>
            public static IEnumerator Bolar(IGameCard this_, float delayBeforeActivation) {
                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);

                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.Nephilim,
                        (GameCard) OwnerTools.GetActiveHero(this_.Player).HeroCard,
                        null,
                        this_.Player
                    );

                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                }

                TakePowerFromOpponents(this_, 4);

                GameActions.EndTurn();
            }

            /// <summary>
            /// Clamps the opponent's points to the range 0 to amount_, subtracts that from the
            /// opponent and adds it to this player, so the total is kept. For example, with amount
            /// 4 and an opponent at 3, 3 moves across. An opponent at 10 loses 4, and an opponent
            /// at 0 or below loses nothing.
            /// </summary>
            private static void TakePowerFromOpponents(IGameCard this_, int amount_) {
                int pointsToTake_ =
                    Mathf.Clamp(OwnerTools.GetOpponent(this_.Player).GetPowerPoints(), 0, amount_);

                int oppPointsToAdd_ = -pointsToTake_;

                int MyPointsToAdd_ = pointsToTake_;

                GameActions.AddPowerPointsToPlayer(this_, OwnerTools.GetOpponent(this_.Player), oppPointsToAdd_);

                GameActions.AddPowerPointsToPlayer(this_, this_.Player, MyPointsToAdd_);
            }
        }
    }
} // namespace Game
