/*
 * Card ability handlers: each is a coroutine that takes the acting card card_ and the chosen
 * target clicked_card_ and applies its effect through GameActions calls. Visual effects, hiding
 * and showing, sounds and timed waits sit behind BNorm checks. Almost every call that changes
 * power, ownership, drop zones, abilities or the graveyard sits outside those checks; the power
 * reset in ParalysisBase is the exception. When a handler delegates to a shared body
 * (ResurrectGeneric, ParalysisBase, TheMortician), it yields that coroutine when BNorm is true,
 * with Undertaker wrapping it in MB.StartCoroutine. Otherwise it passes the coroutine to
 * RWUtils.RunSimCoroutine. Most handlers finish with GameActions.EndTurn; those that summon a card
 * or grant an ability finish with GameActions.PlayCard instead, and ParalysisBase leaves the
 * ending to its callers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace ZalteNia
{
    public partial class AbilityOnClickDelegates {


        /// <summary>
        /// Records the activation in history before anything else. With BNorm it plays the effect
        /// on the target and waits 1.25 s, then gives the target 5 power points. Finally it
        /// switches card_'s own influence method according to the target's affiliation.
        /// </summary>
        public static IEnumerator FacelessKnight(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {
            GameActions.AddToHistoryForAbilityActivation(card_);

            if (BNorm) {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.FacelessKnight, clicked_card_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.25f);
                }
            }

            GameActions.AddPowerPointsToCard(card_, clicked_card_, 5);

            // An Intelligence target sets card_ to Passive with the flag true and also sets
            // SetBWorkInActivePassToo. Any other affiliation sets Active with the flag false and
            // leaves that second setting untouched.
            if (clicked_card_.MyAffiliation == Card.Affiliation.Intelligence) {
                GameActions.SetInfluenceMethod(card_, card_, true, Ability.InfluenceMethod.Passive);
                GameActions.SetBWorkInActivePassToo(card_, true);
            } else {
                GameActions.SetInfluenceMethod(card_, card_, false, Ability.InfluenceMethod.Active);
            }

            GameActions.EndTurn();
        }


        /// <summary>
        /// Cleric and Resurrection have identical bodies. Both leave the whole effect, including
        /// the final PlayCard, to ResurrectGeneric, so neither calls EndTurn itself.
        /// </summary>
        public static IEnumerator Cleric(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {
            if (BNorm) {
                yield return ResurrectGeneric(card_, clicked_card_);
            } else {
                // Without BNorm, the same ResurrectGeneric coroutine goes to
                // RWUtils.RunSimCoroutine instead of being yielded; every delegating handler here
                // uses this split.
                RWUtils.RunSimCoroutine(ResurrectGeneric(card_, clicked_card_));
            }
        }


        public static IEnumerator Resurrection(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {
            if (BNorm) {
                yield return ResurrectGeneric(card_, clicked_card_);
            } else {
                RWUtils.RunSimCoroutine(ResurrectGeneric(card_, clicked_card_));
            }
        }

        
        /// <summary>
        /// The BNorm path passes the HowlingCall effect; the other path passes Resurrection, which
        /// is also ResurrectGeneric's default.
        /// </summary>
        public static IEnumerator HowlingCall(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {
            if (BNorm) {
                yield return ResurrectGeneric(card_, clicked_card_, VisualEffectsManager.VisualEffectType.HowlingCall);
            } else {
                RWUtils.RunSimCoroutine(
                    ResurrectGeneric(card_, clicked_card_, VisualEffectsManager.VisualEffectType.Resurrection)
                );
            }
        }


        /// <summary>
        /// Shared resurrection body. It cleans up the graveyard UI, moves clicked_card_ to card_'s
        /// side of the battlefield, optionally plays a timed reveal, and then summons it with
        /// PlayCard. The three float parameters only control presentation timing, and effectType_
        /// is only read inside the BNorm presentation block.
        /// </summary>
        public static IEnumerator ResurrectGeneric(
            IGameCard card_,
            IGameCard clicked_card_,
            VisualEffectsManager.VisualEffectType effectType_ = VisualEffectsManager.VisualEffectType.Resurrection,
            float delayBeforeShow_ = 1f,
            float delayBeforePlay_ = 2f,
            float destroyEffectAfter_ = 6f
        ) {
            // On the client where card_ passes IsMine, the graveyard view of clicked_card_'s owner
            // is closed. Any other client instead hides the waiting-for-other-player message.
            if (BNorm) {
                if (UserObjectFunctions.IsMine(card_)) {
                    OwnerTools.GetGraveyardMB(clicked_card_.Player).CloseAndAffectHideButton();
                } else {
                    WaitingForOtherPlayerToChooseFromGraveyardMessage.Hide();
                }

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }

                GameActions.HideCard(clicked_card_);
            }

            // Ownership changes only when the players differ, so resurrecting one's own card
            // issues no SetOwner.
            if (clicked_card_.Player != card_.Player) {
                GameActions.SetOwner(card_, clicked_card_, card_.Player, false);
            }

            // The section is looked up on card_'s player's battlefield by the target's
            // affiliation, so the card always lands on the resurrecting player's side.
            IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(
                OwnerTools.GetBattleField(card_.Player), clicked_card_.MyAffiliation
            );

            // With no matching section, the handler logs the affiliation and card history, ends
            // the turn and stops. By then the owner may already have changed and the card may be
            // hidden, but it is never played.
            if (RWUtils.IsNull(section_)) {
                RWDebug.LogError(
                    "1227 " + clicked_card_.MyAffiliation
                    + " " + clicked_card_.GetHistoryForDebuggingLog()
                );
                GameActions.EndTurn();
                yield break;
            }

            GameActions.SetDropZone(card_, clicked_card_, section_.ID, true, true, false, false);

            // The presentation runs only when BNorm holds and IsMB returns true; the cast to
            // GameCard happens only after that check passes.
            if (BNorm && UserObjectFunctions.IsMB(clicked_card_, "2")) {
                GameCard clickedMBCard_ = (GameCard) clicked_card_;
                RWUtils.SnapAsCloseAsPossibleToSectionDestination(clickedMBCard_, RWUtils.GetAsMB(section_, "1161"));

                // The effect is applied to a dummy card at the position the card will occupy.
                // destroyEffectAfter_ (6 s by default) is passed along with it.
                Action<GameCard> action_ = delegate (
                    GameCard dDummyCard_
                ) {
                    GameActions.ActivateVisualEffect(effectType_, dDummyCard_);
                };

                AbilityDelegates.ExecuteOnDummyCardInFuturePositionOnBattleField(
                    clickedMBCard_, action_, destroyEffectAfter_
                );

                // With the defaults, the card stays hidden 1 s, is shown, and waits 2 s more.
                // Adding the earlier 0.5 s gives 3.5 s from the start to PlayCard on this path.
                GameActions.HideCard(clicked_card_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeShow_);
                }

                GameActions.ShowCard(clicked_card_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforePlay_);
                }
            }

            // Summoning through PlayCard ends this path; there is no EndTurn call here.
            GameActions.PlayCard(clicked_card_, PlayCardFromAbilityType.Summon);
        }


        /// <summary>
        /// The two SetDropZone calls differ only in their fourth flag: true for the clicked card,
        /// false for the card sent to the opponent.
        /// </summary>
        public static IEnumerator TheAmbassador(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {
            // The activation sent the influenceable cards to the middle. Both middle grids are
            // searched, and the first middle card other than the clicked one goes to the
            // opponent. With no such card, only the clicked card moves.
            List<IGameCard> middleCards_ = new List<IGameCard>();
            middleCards_.AddRange(OwnerTools.GetMiddleGrid(card_.Player).Cards);
            middleCards_.AddRange(OwnerTools.GetMiddleGrid(OwnerTools.GetOpponent(card_.Player)).Cards);
            // The collected list is replaced by what RWUtils.GetFromMainDictionary returns before
            // the search runs.
            middleCards_ = RWUtils.GetFromMainDictionary(middleCards_);

            // List.Find returns null when nothing matches, for example when the clicked card is
            // the only middle card. The IsValid check below covers that case.
            IGameCard cardForOpponent_ = middleCards_.Find(dCard_ => !GameCardFunctions.RWEquals(dCard_, clicked_card_));

            // Ownership changes before the move, so the card ends up in card_'s player's hand as
            // that player's own card.
            if (clicked_card_.Player != card_.Player) {
                GameActions.SetOwner(card_, clicked_card_, card_.Player, false);
            }

            GameActions.SetDropZone(card_, clicked_card_, OwnerTools.GetHand(card_.Player).ID, true, true, false, true, true, true);

            if (RWUtils.IsValid(cardForOpponent_, "727 cardForOpponent_")) {
                // The second card gets a new owner only if it does not already belong to the
                // opponent.
                if (cardForOpponent_.Player != OwnerTools.GetOpponent(card_.Player)) {
                    GameActions.SetOwner(card_, cardForOpponent_, OwnerTools.GetOpponent(card_.Player), false);
                }

                GameActions.SetDropZone(
                    card_, cardForOpponent_, OwnerTools.GetHand(OwnerTools.GetOpponent(card_.Player)).ID,
                    true, true, false, false, true, true
                );
            }

            GameActions.EndTurn();
            yield break;
        }


        /// <summary>
        /// Plays the Soothsayer effect and waits 1 s with BNorm. It then adds power by rarity and
        /// ends the turn.
        /// </summary>
        public static IEnumerator Soothsayer(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {

            if (BNorm) {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SoothsayerEffect, clicked_card_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }
            }

            // A Basic card gains 3 points; any other rarity gains 6.
            int powerPoints_ = clicked_card_.MyRarity == Card.Rarity.Basic ? 3 : 6;

            GameActions.AddPowerPointsToCard(card_, clicked_card_, powerPoints_);

            GameActions.EndTurn();
        }


        /// <summary>
        /// Same shape as Soothsayer, reusing its visual effect, but with a flat gain of 2 points.
        /// </summary>
        public static IEnumerator Doomcaller(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {

            if (BNorm) {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SoothsayerEffect, clicked_card_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }
            }

            GameActions.AddPowerPointsToCard(card_, clicked_card_, 2);

            GameActions.EndTurn();
        }



        /// <summary>
        /// Starts the effect but never waits on it, so the power change follows at once. The
        /// coroutine completes on its first MoveNext.
        /// </summary>
        public static IEnumerator ArmedForBattle(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {
            if (BNorm) {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.QuartermasterEffect, clicked_card_);
            }

            // An Agility target gains 5 points and every other affiliation gains 3. For example, a
            // Strength card goes from 4 to 7.
            int powerPointsToAdd_ = clicked_card_.MyAffiliation == Card.Affiliation.Agility ? 5 : 3;

            GameActions.AddPowerPointsToCard(card_, clicked_card_, powerPointsToAdd_);

            GameActions.EndTurn();

            yield break;
        }


        /// <summary>
        /// Same shape as ArmedForBattle with smaller values: Agility gains 3, anything else gains
        /// 2.
        /// </summary>
        public static IEnumerator LogisticOfficer(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {
            if (BNorm) {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.QuartermasterEffect, clicked_card_);
            }

            int powerPointsToAdd_ = clicked_card_.MyAffiliation == Card.Affiliation.Agility ? 3 : 2;

            GameActions.AddPowerPointsToCard(card_, clicked_card_, powerPointsToAdd_);

            GameActions.EndTurn();

            yield break;
        }


        /// <summary>
        /// Takes 2 points from the target, then mirrors FacelessKnight's influence switch, keyed on
        /// Strength instead of Intelligence.
        /// </summary>
        public static IEnumerator Marksman(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {
            if (BNorm) {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.MarksmanEffect, clicked_card_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }
            }

            GameActions.AddPowerPointsToCard(card_, clicked_card_, -2);

            if (clicked_card_.MyAffiliation == Card.Affiliation.Strength) {
                GameActions.SetInfluenceMethod(card_, card_, true, Ability.InfluenceMethod.Passive);
                GameActions.SetBWorkInActivePassToo(card_, true);
            } else {
                GameActions.SetInfluenceMethod(card_, card_, false, Ability.InfluenceMethod.Active);
            }

            GameActions.EndTurn();
        }


        /// <summary>
        /// Records the activation first. With BNorm it removes the ManaLeechCardGlow effect for
        /// card_'s player, plays ManaLeechReturn on card_, and fades the ManaLeech loop sound over
        /// 0.2 s.
        /// </summary>
        public static IEnumerator ManaLeech(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {

            GameActions.AddToHistoryForAbilityActivation(card_);

            if (BNorm) {
                GameActions.DestroyVisualEffect(
                    VisualEffectsManager.VisualEffectType.ManaLeechCardGlow,
                    null,
                    null,
                    card_.Player
                );

                GameActions.ActivateVisualEffect(
                    VisualEffectsManager.VisualEffectType.ManaLeechReturn,
                    card_,
                    card_,
                    card_.Player
                );

                GameActions.FadeSoundOut(SoundsViaNetworkManager.SoundType.ManaLeech_CardDeckLoop_SFX, 0.2f);
            }

            // Ownership is set unconditionally before the other cards are returned and before the
            // chosen card moves to the hand.
            GameActions.SetOwner(card_, clicked_card_, card_.Player, false);

            // The remaining cards come from GameManager.Me.MiddleGrid, not from a grid looked up
            // through card_.Player. Every card in it except the clicked one is sent back to the
            // deck.
            List<IGameCard> otherCards_ =
            GameManager.Me.MiddleGrid.Cards.FindAll(delegate (IGameCard x) {
                return !GameCardFunctions.RWEquals(x, clicked_card_);
            });

            if (BNorm) {
                yield return AbilityDelegates.SendCardsBackToDeck(card_, otherCards_);
            } else {
                RWUtils.RunSimCoroutine(AbilityDelegates.SendCardsBackToDeck(card_, otherCards_));
            }

            if (BNorm) {
                yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
            }

            // BDrawnFromDeck is set before the card is dropped into the hand; Transcendence
            // follows the same order.
            clicked_card_.BDrawnFromDeck = true;

            GameActions.SetDropZone(card_, clicked_card_, OwnerTools.GetHand(card_.Player).ID);

            if (BNorm) {
                yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
            }

            GameActions.EndTurn();
        }


        /// <summary>
        /// Gives the target 12 points, then moves the top card of the opponent's deck into the
        /// opponent's hand, and ends the turn.
        /// </summary>
        public static IEnumerator Transcendence(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {

            if (BNorm) {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Transcendence, clicked_card_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.75f);
                }
            }

            GameActions.AddPowerPointsToCard(card_, clicked_card_, 12);

            // A copy of the opponent's deck list is taken and only element 0 is used. An empty
            // deck skips the draw, and the turn still ends.
            List<IGameCard> deckCards_ = new List<IGameCard>(
                OwnerTools.GetDeck(OwnerTools.GetOpponent(card_.Player)).Cards
            );

            if (deckCards_.Count > 0) {
                deckCards_[0].BDrawnFromDeck = true;

                GameActions.SetDropZone(
                    card_, deckCards_[0], OwnerTools.GetHand(OwnerTools.GetOpponent(card_.Player)).ID
                );
            }

            GameActions.EndTurn();
        }


        /// <summary>
        /// Resembles ResurrectGeneric, with these differences: it closes card_'s player's graveyard
        /// rather than the target owner's, and it never calls SetOwner. It also removes the
        /// target's ability through SetAbility with -1, uses a fixed 6 s effect lifetime, and ends
        /// with EndTurn instead of PlayCard.
        /// </summary>
        public static IEnumerator LordOfTheDead(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {

            if (BNorm) {
                if (UserObjectFunctions.IsMine(card_)) {
                    OwnerTools.GetGraveyardMB(card_.Player).CloseAndAffectHideButton();
                } else {
                    WaitingForOtherPlayerToChooseFromGraveyardMessage.Hide();
                }

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }

                GameActions.HideCard(clicked_card_);
            }

            IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(
                OwnerTools.GetBattleField(card_.Player), clicked_card_.MyAffiliation
            );

            // If the section is invalid, the ability is not removed and the card is not moved. The
            // hide/show sequence and EndTurn below still run.
            if (RWUtils.IsValid(section_, "1071 " + clicked_card_.MyAffiliation)) {
                GameActions.SetAbility(card_, clicked_card_, -1, false, true);
                GameActions.SetDropZone(card_, clicked_card_, section_.ID, true, true, false, false);

                if (BNorm && UserObjectFunctions.IsMB(clicked_card_, "1085")) {
                    GameCard clickedMBCard_ = (GameCard) clicked_card_;
                    RWUtils.SnapAsCloseAsPossibleToSectionDestination(clickedMBCard_, RWUtils.GetAsMB(section_, "1379"));

                    Action<GameCard> action_ = delegate (
                        GameCard dDummyCard_
                    ) {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.LazarusTheArchlich,
                            dDummyCard_
                        );
                    };

                    AbilityDelegates.ExecuteOnDummyCardInFuturePositionOnBattleField(
                        clickedMBCard_, action_, 6
                    );
                }
            }

            // The card is hidden again, and after 1.6 s it is shown, so it reappears once the
            // effect has had time to play.
            if (BNorm) {
                GameActions.HideCard(clicked_card_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.6f);
                }

                GameActions.ShowCard(clicked_card_);
            }

            GameActions.EndTurn();
        }


        /// <summary>
        /// Sacrifices the target, then summons one random card from card_'s influenceable cards. If
        /// there are none, it just ends the turn.
        /// </summary>
        public static IEnumerator Necromancer(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {

            if (BNorm) {
                GameActions.ActivateVisualEffect(
                    VisualEffectsManager.VisualEffectType.Necromancer_Destroy,
                    clicked_card_
                );

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.3f);
                }

                GameActions.HideCard(clicked_card_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }
            }

            // The influenceable list is captured before the sacrifice, so it reflects the board as
            // it was before clicked_card_ goes to the graveyard.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(card_);

            GameActions.SendToGraveyard(
                card_,
                clicked_card_,
                true,
                DeathReason.Sacrificed
            );

            if (cards_.Count > 0) {
                IGameCard randomCard_ = AbilityLogic.GetRandomCard(card_, cards_);

                IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(
                    OwnerTools.GetBattleField(card_.Player), randomCard_.MyAffiliation
                );

                // With BNorm, randomCard_ is replaced by GetOrCreateMB's result, so the hide,
                // effect and show calls below receive that object.
                if (BNorm) {
                    randomCard_ = RWUtils.GetOrCreateMB(randomCard_);
                }

                // If the section is missing, the card is not moved, but PlayCard below still runs.
                if (RWUtils.IsValid(section_, "1366 " + randomCard_.MyAffiliation)) {
                    GameActions.SetDropZone(card_, randomCard_, section_.ID, true, false);
                }

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.2f);
                }

                if (BNorm) {
                    GameActions.HideCard(randomCard_);

                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.Necromancer_Summon,
                        randomCard_
                    );

                    if (BNorm) {
                        yield return CoroutinesYieldsCollection.GetForDuration(3f);
                    }

                    GameActions.ShowCard(randomCard_);
                }

                // PlayCard with Summon ends this path; only the empty-list branch calls EndTurn.
                GameActions.PlayCard(randomCard_, PlayCardFromAbilityType.Summon);
            } else {
                GameActions.EndTurn();
            }
        }


        /// <summary>
        /// Plays both effects and waits 3 s with BNorm. It then sacrifices the target and gives
        /// card_ a flat 13 points, in that order.
        /// </summary>
        public static IEnumerator Sacrifice(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {
            if (BNorm) {
                GameActions.ActivateVisualEffect(
                    VisualEffectsManager.VisualEffectType.GolemZayaEffect,
                    clicked_card_
                );

                GameActions.ActivateVisualEffect(
                    VisualEffectsManager.VisualEffectType.GolemZayaCardEffect,
                    card_
                );

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(3f);
                }
            }

            GameActions.SendToGraveyard(
                card_,
                clicked_card_,
                true,
                DeathReason.Sacrificed
            );

            GameActions.AddPowerPointsToCard(card_, card_, 13);

            GameActions.EndTurn();
        }


        /// <summary>
        /// The gain is read from the target before the target is sent to the graveyard. For
        /// example, if the target reports 8, card_ gains 8. card_ is then made immune, and only
        /// after that is the target sacrificed.
        /// </summary>
        public static IEnumerator WaterNaga(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {
            if (BNorm) {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GolemZayaEffect, clicked_card_);
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GolemZayaCardEffect, card_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(3f);
                }
            }

            GameActions.AddPowerPointsToCard(
                card_, card_, clicked_card_.GetPowerPointsWithActiveGainOnly()
            );

            GameActions.SetImmuned(card_, card_, true, true, true);

            GameActions.SendToGraveyard(
                card_,
                clicked_card_,
                true,
                DeathReason.Sacrificed
            );

            GameActions.EndTurn();
        }


        /// <summary>
        /// Finds the weakest card in card_'s own graveyard and subtracts its power from the target.
        /// </summary>
        public static IEnumerator ShadowReaper(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {
            IGameCard weakest_ = RWUtils.GetWeakestCard(OwnerTools.GetGraveyard(card_.Player).Cards);

            if (weakest_ != null) {
                int power_ = GameCardFunctions.GetPowerPoints(weakest_);

                // A null weakest card, or a power of zero or less, skips the effects and the
                // change and goes straight to EndTurn. For example, a weakest card with 3 points
                // takes 3 from the target.
                if (power_ > 0) {
                    if (BNorm && (
                        UserObjectFunctions.IsMB(card_, "1004"))) {

                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.ReaperCardEffect,
                            card_
                        );
                    }

                    if (BNorm && (
                        UserObjectFunctions.IsMB(clicked_card_, "1009"))
                    ) {

                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.ReaperEffect,
                            clicked_card_
                        );
                    }

                    if (BNorm) {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.7f);
                    }

                    GameActions.AddPowerPointsToCard(card_, clicked_card_, -power_);

                    if (BNorm) {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.7f);
                    }
                }
            }

            GameActions.EndTurn();
        }


        /// <summary>
        /// Moves 2 points from the target to card_ with no visuals or waits, so the whole effect
        /// finishes on the first step.
        /// </summary>
        public static IEnumerator AncientManticore(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {

            GameActions.AddToHistoryForAbilityActivation(card_);

            GameActions.AddPowerPointsToCard(card_, clicked_card_, -2);
            GameActions.AddPowerPointsToCard(card_, card_, 2);

            GameActions.EndTurn();


            yield break;
        }


        /// <summary>
        /// Sacrifices the target, then sets the Barghest_BShouldAddPassivePowerToSection extra
        /// parameter on card_ to 1 before ending the turn.
        /// </summary>
        public static IEnumerator Barghest(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {

            GameActions.AddToHistoryForAbilityActivation(card_);

            if (BNorm) {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GolemZayaEffect, clicked_card_);
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GolemZayaCardEffect, card_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(3f);
                }
            }

            GameActions.SendToGraveyard(
                card_,
                clicked_card_,
                true,
                DeathReason.Sacrificed
            );

            GameActions.SetExtraParamsToCard(
                card_,
                GameCard.ExtraParamsType.Barghest_BShouldAddPassivePowerToSection,
                1
            );

            GameActions.EndTurn();
        }


        /// <summary>
        /// Same sequence as Barghest, but the extra parameter set to 1 is
        /// SinetraTheWyrmage_BShouldAddPassivePowerToDragons.
        /// </summary>
        public static IEnumerator SinetraTheWyrmage(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {

            GameActions.AddToHistoryForAbilityActivation(card_);

            if (BNorm) {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GolemZayaEffect, clicked_card_);
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GolemZayaCardEffect, card_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(3f);
                }
            }

            GameActions.SendToGraveyard(
                card_,
                clicked_card_,
                true,
                DeathReason.Sacrificed
            );

            GameActions.SetExtraParamsToCard(
                card_,
                GameCard.ExtraParamsType.SinetraTheWyrmage_BShouldAddPassivePowerToDragons,
                1
            );

            GameActions.EndTurn();
        }


        /// <summary>
        /// Sacrifices the target, then gives each of card_'s influenceable cards 1 point.
        /// </summary>
        public static IEnumerator GhorashIronhead(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {

            GameActions.AddToHistoryForAbilityActivation(card_);

            if (BNorm) {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GolemZayaEffect, clicked_card_);
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GolemZayaCardEffect, card_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(3f);
                }
            }

            GameActions.SendToGraveyard(
                card_,
                clicked_card_,
                true,
                DeathReason.Sacrificed
            );


            // The list is built after the sacrifice. Each card adds a 0.3 s wait with BNorm, so 4
            // cards take 1.2 s and gain 4 points in total.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(card_);


            foreach (IGameCard iCard_ in cards_) {
                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
                }

                if (BNorm) {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WizardEffect, iCard_);
                }

                GameActions.AddPowerPointsToCard(card_, iCard_, 1);
            }

            GameActions.EndTurn();
        }


        /// <summary>
        /// Copies the target's ability onto card_ and replays card_. A target without an ability
        /// just ends the turn.
        /// </summary>
        public static IEnumerator Doppelganger(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {

            if (GameCardFunctions.GetBHasAbility(clicked_card_)) {

                if (BNorm) {
                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.DoppelgangerEffect,
                        card_
                    );

                    GameActions.ActivateEffectFromTo(
                        clicked_card_,
                        card_,
                        VisualEffectsManager.VisualEffectType.DoppelgangerTarget
                    );

                    if (BNorm) {
                        yield return CoroutinesYieldsCollection.GetForDuration(1f);
                    }

                    // The clone, offset by -20f, exists only for the visual. It goes back to the
                    // pool after 2 s, and the ability below is taken from clicked_card_, not from
                    // the clone.
                    IGameCard duplicateCard = GameCardFunctions.CreateClone(clicked_card_, card_, -20f);

                    if (BNorm) {
                        yield return CoroutinesYieldsCollection.GetForDuration(2f);
                    }

                    GameManagerFunctions.SendToPool(GameManager.Me, duplicateCard);
                }
                
                // card_ receives clicked_card_.MyAbility.GetCopy() rather than the ability
                // instance itself. The returned change record is kept so its parameters can be
                // overwritten below.
                AppliedAbility.ActiveChange change_ = GameActions.SetAbility(
                    card_, card_, clicked_card_.MyAbility.GetCopy(), true, true
                );

                // For ability IDs that pass IsGivenAbilityID, the change also carries the target's
                // current parameters as toParams.
                if (RWUtils.IsGivenAbilityID(clicked_card_.MyAbility.ID)) {
                    change_.toParams = clicked_card_.GetCurrentParams();
                }

                // PlayCard with SetAbility replaces EndTurn on this branch.
                GameActions.PlayCard(card_, PlayCardFromAbilityType.SetAbility);
            } else {
                GameActions.EndTurn();
            }
        }


        /// <summary>
        /// Brings the target down to one point above zero of its active-gain value. For example, a
        /// target reporting 9 gets -8 added. The extra false argument is the only difference from
        /// the other AddPowerPointsToCard calls here.
        /// </summary>
        public static IEnumerator Dreaddon(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {
            if (BNorm) {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Dreaddon, clicked_card_);
            }

            GameActions.AddPowerPointsToCard(
                card_, clicked_card_, -clicked_card_.GetPowerPointsWithActiveGainOnly() + 1, false
            );

            GameActions.EndTurn();

            yield break;
        }


        /// <summary>
        /// Records the activation, then moves 1 point from the target to card_ with no visuals or
        /// waits.
        /// </summary>
        public static IEnumerator PoisenousArrow(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {

            GameActions.AddToHistoryForAbilityActivation(card_);

            GameActions.AddPowerPointsToCard(card_, clicked_card_, -1);
            GameActions.AddPowerPointsToCard(card_, card_, 1);

            GameActions.EndTurn();

            yield break;
        }


        /// <summary>
        /// Drains the target by the amount stored in card_'s ArmyOftheDead turn parameter.
        /// </summary>
        public static IEnumerator ArmyOftheDead(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {

            if (BNorm) {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ArmyOfDead, clicked_card_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
                }
            }

            // Only a positive stored value is applied. For example, 4 takes 4 points from the
            // target, while 0 leaves it unchanged.
            int powerPoints_ = card_.TurnExtraParams.Get(GameCard.TurnExtraParamsType.ArmyOftheDead, "1509");

            if (powerPoints_ > 0) {
                GameActions.AddPowerPointsToCard(card_, clicked_card_, -powerPoints_);
            }

            GameActions.EndTurn();
        }


        /// <summary>
        /// Plays the effects on both cards, waits 2.8 s with BNorm, then paralyzes the target and
        /// ends the turn.
        /// </summary>
        public static IEnumerator Medusa(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {
            if (BNorm) {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.MedusaCardEffect, card_);
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.MedusaTargetEffect, clicked_card_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(2.8f);
                }
            }

            GameActions.SetParalyzed(card_, clicked_card_, true);

            GameActions.EndTurn();
        }


        /// <summary>
        /// Shared paralysis body used by Paralysis and Sorceress. It does not end the turn; its
        /// callers do that after it completes.
        /// </summary>
        public static IEnumerator ParalysisBase(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {
            if (BNorm) {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Paralysis, clicked_card_);

                if (BNorm) {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.25f);
                }
            }

            // The power is captured before paralysis so that any change caused by the reset below
            // can be detected.
            int powerPointsBefore_ = GameCardFunctions.GetPowerPoints(clicked_card_);

            GameActions.SetParalyzed(card_, clicked_card_, true);

            // The reset of PowerPoints to DefaultParams.powerPoints happens only when BNorm is
            // true.
            if (BNorm) {
                RWUtils.Do(clicked_card_, delegate (IGameCard x) {
                    x.PowerPoints = x.DefaultParams.powerPoints;
                });

                // For example, if the target had 7 points and its default is 5, effects are
                // refreshed and there is a 1.25 s wait. Equal values skip both.
                bool bHasDelta_ = powerPointsBefore_ != GameCardFunctions.GetPowerPoints(clicked_card_);

                if (bHasDelta_) {
                    GameActions.RefreshVisualEffects(clicked_card_);

                    if (BNorm) {
                        yield return CoroutinesYieldsCollection.GetForDuration(1.25f);
                    }
                }
            }
        }


        /// <summary>
        /// ParalysisBase runs to completion first, so the ±2 change is applied after any power
        /// reset.
        /// </summary>
        public static IEnumerator Paralysis(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {

            if (BNorm) {
                yield return ParalysisBase(card_, clicked_card_);
            } else {
                RWUtils.RunSimCoroutine(ParalysisBase(card_, clicked_card_));
            }

            // A target on card_'s side gains 2 points and an opposing target loses 2.
            if (clicked_card_.Player == card_.Player) {
                GameActions.AddPowerPointsToCard(card_, clicked_card_, 2);
            } else {
                GameActions.AddPowerPointsToCard(card_, clicked_card_, -2);
            }

            GameActions.EndTurn();
        }


        /// <summary>
        /// Paralyzes the target. If the target is card_'s own, it gets ability 111240 and is
        /// played; otherwise the turn simply ends.
        /// </summary>
        public static IEnumerator Sorceress(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {

            if (BNorm) {
                yield return ParalysisBase(card_, clicked_card_);
            } else {
                RWUtils.RunSimCoroutine(ParalysisBase(card_, clicked_card_));
            }

            if (clicked_card_.Player == card_.Player) {
                GameActions.SetAbility(card_, clicked_card_, 111240, true, true);
                GameActions.PlayCard(clicked_card_, PlayCardFromAbilityType.SetAbility);
            } else {
                GameActions.EndTurn();
            }
        }


        /// <summary>
        /// Delegates entirely to TheMortician and passes onFinish through. With BNorm, the
        /// coroutine is wrapped in MB.StartCoroutine before being yielded.
        /// </summary>
        public static IEnumerator Undertaker(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {
            if (BNorm) {
                if (BNorm) {
                    yield return MB.StartCoroutine(TheMortician(card_, clicked_card_, onFinish));
                }
            } else {
                RWUtils.RunSimCoroutine(TheMortician(card_, clicked_card_, onFinish));
            }
        }


        /// <summary>
        /// Takes the target from a graveyard, makes it card_'s player's card, removes its ability
        /// and drops it into the matching section. The turn ends afterwards.
        /// </summary>
        public static IEnumerator TheMortician(IGameCard card_, IGameCard clicked_card_, Action onFinish = null) {

            if (BNorm) {
                if (UserObjectFunctions.IsMine(card_)) {
                    OwnerTools.GetGraveyardMB(clicked_card_.Player).CloseAndAffectHideButton();
                } else {
                    WaitingForOtherPlayerToChooseFromGraveyardMessage.Hide();
                }

                GameActions.HideCard(clicked_card_);
            }

            // Unlike ResurrectGeneric, SetOwner is called even when the players already match.
            GameActions.SetOwner(card_, clicked_card_, card_.Player, false);

            IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(
                OwnerTools.GetBattleField(card_.Player), clicked_card_.MyAffiliation
            );

            if (RWUtils.IsValid(section_, "1617 " + clicked_card_.MyAffiliation)) {

                if (BNorm) {
                    // The presenter for the enlarged card is set, with BNorm only, before the
                    // ability is removed.
                    GameActions.SetGrantedAbilityPresentorCardForEnlargedCard(card_, clicked_card_.ID, false);
                }

                GameActions.SetAbility(card_, clicked_card_, -1, false, true);
                GameActions.SetDropZone(card_, clicked_card_, section_.ID, true, true, false, false);

                // Presentation timing: hidden, 0.5 s, effect, 1.2 s, shown, then 1 s more, which
                // is 2.7 s before EndTurn.
                if (BNorm) {
                    GameActions.HideCard(clicked_card_);

                    if (BNorm) {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                    }

                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.Mortician, clicked_card_
                    );

                    if (BNorm) {
                        yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
                    }

                    GameActions.ShowCard(clicked_card_);

                    if (BNorm) {
                        yield return CoroutinesYieldsCollection.GetForDuration(1f);
                    }
                }
            }

            // Reached whether or not the section was valid, so the turn always ends here.
            GameActions.EndTurn();
        }
    }
}
