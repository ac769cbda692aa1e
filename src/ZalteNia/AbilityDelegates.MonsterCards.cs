/*
 * Card abilities are written here as coroutines. Each one can play a presentation sequence of
 * visual effects, sounds, board shakes, hide/show steps and timed waits, all gated on BNorm. It
 * then applies its game-state change through GameActions and ends the turn, plays a card, or hands
 * control to a click routine whose handler finishes the ability. When BNorm is false, the waits
 * and effects are skipped and click routines are run through RWUtils.RunSimCoroutine instead of
 * MB.StartCoroutine. Calls such as point transfers, card creation and shared random draws sit
 * outside those checks. Many abilities reuse another one by yielding its enumerator, chiefly
 * Medusa, Scavenger, MasterOfCoin and Scoundrel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

namespace ZalteNia
{
    public static partial class AbilityDelegates
    {
        //1
        public static IEnumerator UnholyOrder(IGameCard this_)
        {
            // The influenceable cards are gathered once and reused for both the effects and the
            // buff, so the cards that get animated are the cards that gain points.
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);

            // With BNorm, the hero and every target get effects inside a 0.2 s + 3 s window. With
            // an empty list, only the hero effect and the sounds play before the turn ends.
            if (BNorm)
            {
                GameActions.PlaySoundImmediately(SoundsViaNetworkManager.SoundType
                    .Terror_Knight_SFX_Start);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.2f);
                }

                GameActions.FadeSoundIn(SoundsViaNetworkManager.SoundType.Terror_Knight_SFX_Loop,
                    1f);
                GameActions.ActivateVisualEffect(
                    VisualEffectsManager.VisualEffectType.TerrorKnightHero, this_,
                    null, UserObject.Owner.None, Card.Affiliation.None);
                foreach (var c in cards_)
                {
                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.TerrorKnightCard, c,
                        null, UserObject.Owner.None, Card.Affiliation.None);
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(3f);
                }
            }

            // Each influenceable card gains 2 points only after the effect window, for example
            // three targets at 4 points each end at 6.
            foreach (var c in cards_)
            {
                GameActions.AddPowerPointsToCard(this_, c, 2, true);
            }

            // The loop sound faded in above is faded out only here, after the buff has been
            // applied.
            if (BNorm)
            {
                GameActions.FadeSoundOut(SoundsViaNetworkManager.SoundType.Terror_Knight_SFX_Loop,
                    1f);
                GameActions.PlaySoundImmediately(SoundsViaNetworkManager.SoundType
                    .Terror_Knight_SFX_End);
            }

            GameActions.EndTurn();

            yield break;
        }

        //2
        public static IEnumerator DemonMark(IGameCard this_)
        {
            // The Nephilim effect is drawn on the owner's active hero card, not on this card, and
            // 1.5 s passes before any points move.
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(
                    VisualEffectsManager.VisualEffectType.Nephilim,
                    OwnerTools.GetActiveHero(this_.Player).HeroCard, null, this_.Player,
                    Card.Affiliation.None);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                }
            }

            // This takes at most 2 points from the opponent; the clamp is in
            // TakePowerFromOpponents.
            TakePowerFromOpponents(this_, 2);

            GameActions.EndTurn();
        }

        //3
        public static IEnumerator Bolar(IGameCard this_)
        {
            if (BNorm)
            {
                // This is the same sequence as DemonMark with a cap of 4.
                GameActions.ActivateVisualEffect(
                    VisualEffectsManager.VisualEffectType.Nephilim,
                    OwnerTools.GetActiveHero(this_.Player).HeroCard, null, this_.Player,
                    Card.Affiliation.None);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                }
            }

            TakePowerFromOpponents(this_, 4);

            GameActions.EndTurn();
        }

        /// <summary>
        /// Moves points from the opponent to this card's player. The amount is the opponent's
        /// current total clamped to 0..amount_, so a negative opponent total moves nothing and the
        /// opponent is not taken below zero by this call. For example, with amount_ 4, an opponent
        /// at 3 gives 3, at 9 gives 4, and at -1 gives 0.
        /// </summary>
        private static void TakePowerFromOpponents(IGameCard this_, int amount_)
        {
            var amountToTakeFromOpponent =
                Mathf.Clamp(OwnerTools.GetPowerPoints(OwnerTools.GetOpponent(this_.Player)),
                    0, amount_);
            // myPP holds the negative amount that is applied to the opponent, and oppPP holds the
            // positive amount that is applied to this player.
            var myPP = -amountToTakeFromOpponent;
            var oppPP = amountToTakeFromOpponent;

            GameActions.AddPowerPointsToPlayer(this_, OwnerTools.GetOpponent(this_.Player),
                myPP, true);
            GameActions.AddPowerPointsToPlayer(this_, this_.Player, oppPP, true);
        }

        //4
        public static IEnumerator TheWitchQueen(IGameCard this_)
        {
            // Three cards are requested at random from the influenceable ones. An empty result
            // skips straight to ending the turn.
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);

            cards_ = AbilityLogic.GetRandomCards(this_, cards_, 3);

            if (cards_.Count > 0)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.2f);
                }

                foreach (var c in cards_)
                {
                    // Each card is sent to the section of its owner's battlefield that matches its
                    // affiliation. A card with no such section is skipped and keeps its ability.
                    var section_ =
                        UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(c.Player),
                            c.MyAffiliation);
                    if (RWUtils.IsNull(section_, "1137 " + c.MyAffiliation))
                    {
                        continue;
                    }

                    // The ability is cleared before the move, so the card arrives in its new
                    // section without one.
                    GameActions.SetAbility(this_, c, NO_ABILITY, false);

                    if (BNorm)
                    {
                        // With BNorm, the card's transform is snapped to the section's position
                        // before the drop zone is set. The card is then hidden until the reveal
                        // below.
                        RWUtils.Do(RWUtils.Cast<GameCard>(c, "1141").GetTransform(),
                            x => x.position = RWUtils.GetPosition(
                                RWUtils.Cast<BattleFieldSection>(section_, "1142")));
                    }

                    GameActions.SetDropZone(this_, c,
                        section_.ID, true, true, false, false);
                    if (BNorm)
                    {
                        GameActions.HideCard(c);
                    }
                }

                if (BNorm)
                {
                    // The WitchQueenMain effect is played on dummy cards, built from cards_, at
                    // the positions the moved cards will take.
                    Action<List<GameCard>> action_ = dCards_ =>
                    {
                        foreach (var c in dCards_)
                        {
                            GameActions.ActivateVisualEffect(
                                VisualEffectsManager.VisualEffectType.WitchQueenMain,
                                c, null, UserObject.Owner.None, Card.Affiliation.None);
                        }
                    };
                    ExecuteOnDummiesCardsInFuturePositionsOnBattleField(
                        RWUtils.GetOrCreateMBGameCards(cards_),
                        action_, 4f);

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(1.1f);
                    }

                    // The hidden cards are shown 1.1 s into the effect, and a further 1.6 s passes
                    // before the turn ends.
                    foreach (var c in cards_)
                    {
                        GameActions.ShowCard(c);
                    }

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(1.6f);
                    }
                }
            }

            GameActions.EndTurn();

            yield break;
        }

        //5
        public static IEnumerator Sacrifice(IGameCard this_)
        {
            // The click routine is started, not awaited; the click handler of the ability does
            // the rest and ends the turn.
            TryClickCard(this_);
            // The yield break makes Sacrifice an iterator, so TryClickCard runs when the
            // enumerator is first advanced, not when the method is called.
            yield break;
        }

        //6
        public static IEnumerator Silvermane(IGameCard this_)
        {
            // Runs Wyrmscale's sequence, which in turn yields MasterOfCoin.
            yield return Wyrmscale(this_);
        }

        //7
        public static IEnumerator AncientManticore(IGameCard this_)
        {
            // Reuses Medusa's entrance and click targeting.
            yield return Medusa(this_);
        }

        //8
        public static IEnumerator Succubus(IGameCard this_)
        {
            // The comparison uses the values stored in ExtraParams under the BeforePlay keys, not
            // the players' current totals.
            var myPowerPoints =
                RWUtils.Get<GameCard.ExtraParamsType, int>(this_.ExtraParams,
                    GameCard.ExtraParamsType.MyPowerPointsBeforePlay);
            var opponentPowerPoints =
                RWUtils.Get<GameCard.ExtraParamsType, int>(this_.ExtraParams,
                    GameCard.ExtraParamsType.OpponentPowerPointsBeforePlay);

            // Only a player who was behind gets anything. On a tie or a lead, the turn just ends.
            if (myPowerPoints < opponentPowerPoints)
            {
                var cards_ =
                    OwnerTools.GetGraveyard(OwnerTools.GetOpponent(this_.Player)).Cards;

                if (cards_.Count > 0)
                {
                    // A random card from the opponent's graveyard sets the amount: this card gains
                    // that card's power points. The graveyard card itself is not changed here.
                    var randomCard_ = AbilityLogic.GetRandomCard(this_, cards_);
                    var wait_ = CoroutinesYieldsCollection.GetForDuration(0.2f);
                    // timer keeps the animation at a fixed length for cards of up to 7 points.
                    // Each of the (points − 1) loop passes waits 0.2 s and takes 0.2 s off timer,
                    // and the remainder is waited at the end. For example, 5 points gives 4 passes
                    // (0.8 s) plus 1.4 s, which is 2.2 s. Above 7 points, the final wait is
                    // skipped and the loop alone sets the length, for example 10 points gives 9 ×
                    // 0.2 = 1.8 s.
                    float timer = 2.2f;

                    if (RWUtils.IsValid(randomCard_, "3482"))
                    {
                        if (BNorm)
                        {
                            if (BNorm)
                            {
                                GameActions.ActivateEffectFromTo(this_, this_,
                                    VisualEffectsManager.VisualEffectType.SuccubusTarget,
                                    OwnerTools.GetOpponent(this_.Player));
                            }

                            if (BNorm)
                            {
                                yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
                            }

                            if (BNorm)
                            {
                                GameActions.ActivateVisualEffect(
                                    VisualEffectsManager.VisualEffectType.Succubus, this_,
                                    null, UserObject.Owner.None, Card.Affiliation.None);
                            }


                            // GetPowerPoints is re-read on each pass and in the checks below. A
                            // card with 1 point or fewer runs no passes.
                            for (var i = 0; i < GameCardFunctions.GetPowerPoints(randomCard_) - 1;
                                i++)
                            {
                                if (BNorm)
                                {
                                    GameActions.ActivateEffectFromTo(this_, this_,
                                        VisualEffectsManager.VisualEffectType.SuccubusTarget,
                                        OwnerTools.GetOpponent(this_.Player));
                                }

                                if (BNorm)
                                {
                                    yield return wait_;
                                }

                                if (GameCardFunctions.GetPowerPoints(randomCard_) <= 7)
                                {
                                    timer -= 0.2f;
                                }
                            }
                        }

                        if (GameCardFunctions.GetPowerPoints(randomCard_) <= 7 && BNorm)
                        {
                            yield return CoroutinesYieldsCollection.GetForDuration(timer);
                        }

                        // The gain is applied after all the waits and outside the BNorm checks, so
                        // it happens in both modes.
                        GameActions.AddPowerPointsToCard(this_, this_,
                            GameCardFunctions.GetPowerPoints(randomCard_));
                    }
                }
            }

            GameActions.EndTurn();

            yield break;
        }

        //9
        public static IEnumerator Barghest(IGameCard this_)
        {
            // Reuses Medusa's entrance and click targeting.
            yield return Medusa(this_);
        }

        //10
        public static IEnumerator TerrorizingHowl(IGameCard this_)
        {
            // Reuses Medusa's entrance and click targeting.
            yield return Medusa(this_);
        }

        //11
        public static IEnumerator Benarath(IGameCard this_)
        {
            // Reuses Medusa's entrance and click targeting.
            yield return Medusa(this_);
        }

        //12
        public static IEnumerator ShockingImpact(IGameCard this_)
        {
            // The entrance plays only when the cast to GameCard yields a usable card whose
            // BShowEnteringVisualEffect is set. Otherwise the ability goes straight to targeting.
            if (BNorm)
            {
                var mbThis_ = RWUtils.Cast<GameCard>(this_, "1335");
                if (mbThis_ && mbThis_.BShowEnteringVisualEffect)
                {
                    // Dust is turned off and the card is hidden while the Ganglionor effect plays.
                    // The card is shown again after the shake, 0.6 + 2 + 0.3 = 2.9 s later.
                    GameActions.EnableDustEffect(mbThis_, false);
                    GameActions.HideCard(mbThis_);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                    }

                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.Ganglionor, this_,
                            null, UserObject.Owner.None, Card.Affiliation.None);
                    }

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(2f);
                    }

                    GameActions.ShakeBoard(0.02f, 0f, 0f, 0.0005f, 0.1f, 1f);

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
                    }

                    GameActions.ShowCard(mbThis_);
                }
            }

            // Targeting is handed to the click routine whether or not the entrance played. This
            // coroutine itself never calls EndTurn.
            TryClickCard(this_);

            yield break;
        }

        /// <summary>
        /// Starts AbilityOnClick.Try_ClickAbilityRoutine and returns at once, through
        /// MB.StartCoroutine when BNorm is set and through RWUtils.RunSimCoroutine otherwise.
        /// Callers do not wait for it, so the follow-up (onSucceed_, onFailed_, ending the turn)
        /// belongs to the routine and the callbacks. All arguments are forwarded unchanged. The
        /// defaults pass null callbacks, no candidate list and both options off.
        /// </summary>
        public static void TryClickCard(IGameCard byCard_, Action onFailed_ = null,
            Action onSucceed_ = null, List<IGameCard> searchForInteractableCardsInList_ = null,
            bool bWaitForBattleFieldSectionClick_ = false,
            bool bForConcatenatedOptionCardsPicking_ = false)
        {
            if (BNorm)
            {
                MB.StartCoroutine(AbilityOnClick.Try_ClickAbilityRoutine(byCard_, onFailed_,
                    onSucceed_, searchForInteractableCardsInList_,
                    bWaitForBattleFieldSectionClick_, bForConcatenatedOptionCardsPicking_));
            }
            else
            {
                RWUtils.RunSimCoroutine(AbilityOnClick.Try_ClickAbilityRoutine(byCard_, onFailed_,
                    onSucceed_, searchForInteractableCardsInList_,
                    bWaitForBattleFieldSectionClick_, bForConcatenatedOptionCardsPicking_));
            }
        }

        /// <summary>
        /// Uses the same dispatch as TryClickCard for the battlefield-section click routine, with
        /// no callbacks or options.
        /// </summary>
        public static void TryClickSection(IGameCard this_)
        {
            if (BNorm)
            {
                MB.StartCoroutine(
                    AbilityOnClick.Try_ClickAbilityRoutineForBattleFieldSection(this_));
            }
            else
            {
                RWUtils.RunSimCoroutine(
                    AbilityOnClick.Try_ClickAbilityRoutineForBattleFieldSection(this_));
            }
        }

        //13
        public static IEnumerator Scoundrel(IGameCard this_)
        {
            // Each influenceable card gets the effect, then a 0.3 s wait, then +1 point, one card
            // after another. So n targets take 0.3·n s, for example 4 targets take 1.2 s. An empty
            // list ends the turn at once.
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (cards_.Count > 0)
            {
                foreach (var iCard_ in cards_)
                {
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.Scoundrel,
                            iCard_, null, UserObject.Owner.None, Card.Affiliation.None);
                    }

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
                    }

                    GameActions.AddPowerPointsToCard(this_, iCard_, 1);
                }
            }

            GameActions.EndTurn();
        }

        //14
        public static IEnumerator VampireMark(IGameCard this_)
        {
            if (BNorm)
            {
                // The entrance hides the card, plays PatriarchEntrance, shakes the board and shows
                // the card after 0.6 + 1 + 0.1 = 1.7 s. It then adds the Patriarch effect on the
                // shown card.
                var mbThis_ = RWUtils.Cast<GameCard>(this_, "1");
                if (mbThis_ && mbThis_.BShowEnteringVisualEffect)
                {
                    GameActions.EnableDustEffect(mbThis_, false);
                    GameActions.HideCard(mbThis_);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                    }

                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.PatriarchEntrance, this_,
                            null, UserObject.Owner.None, Card.Affiliation.None);
                    }

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(1f);
                    }

                    GameActions.ShakeBoard(0.02f, 0f, 0f, 0.0005f, 0.1f, 1f);

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
                    }

                    GameActions.ShowCard(mbThis_);

                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.Patriarch, this_,
                            null, UserObject.Owner.None, Card.Affiliation.None);
                    }
                }
            }

            // No points or cards are changed here. The ability only records its activation in the
            // history, waits 1.5 s with BNorm and ends the turn.
            GameActions.AddToHistoryForAbilityActivation(this_);

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
            }

            GameActions.EndTurn();

            yield break;
        }

        //15
        public static IEnumerator Doppelganger(IGameCard this_)
        {
            if (BNorm)
            {
                // This follows the Medusa pattern with the DoppelgangerEntrance effect. The card
                // is shown right after the shake with no 0.3 s gap, so it reappears after 2.6 s.
                var mbThis_ = RWUtils.Cast<GameCard>(this_, "1");
                if (mbThis_ && mbThis_.BShowEnteringVisualEffect)
                {
                    GameActions.EnableDustEffect(mbThis_, false);
                    GameActions.HideCard(mbThis_);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                    }

                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.DoppelgangerEntrance, this_,
                            null, UserObject.Owner.None, Card.Affiliation.None);
                    }

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(2f);
                    }

                    GameActions.ShakeBoard(0.02f, 0f, 0f, 0.0005f, 0.1f, 1f);
                    GameActions.ShowCard(mbThis_);
                }
            }

            TryClickCard(this_);

            yield break;
        }

        //16
        public static IEnumerator TheButcher(IGameCard this_)
        {
            // This card gains 2 points per influenceable card, for example 3 targets give +6. The
            // targets are not changed, and an empty list gives nothing.
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (cards_.Count > 0)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.Butcher, this_, null,
                        UserObject.Owner.None,
                        Card.Affiliation.None);
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
                }

                GameActions.AddPowerPointsToCard(this_, this_, cards_.Count * 2);
            }

            GameActions.EndTurn();
        }

        //17
        public static IEnumerator Dreaddon(IGameCard this_)
        {
            // Reuses Medusa's entrance and click targeting.
            yield return Medusa(this_);
        }

        //18
        public static IEnumerator BlackKnight(IGameCard this_)
        {
            // Uses the same chain as Silvermane: Wyrmscale, then MasterOfCoin.
            yield return Wyrmscale(this_);
        }

        //19
        public static IEnumerator Wyrmscale(IGameCard this_)
        {
            // Spawns units through MasterOfCoin's sequence.
            yield return MasterOfCoin(this_);
        }

        //20
        public static IEnumerator BlackGuard(IGameCard this_)
        {
            // Reuses AlanisTheElfCaster, including its card creation and play.
            yield return AlanisTheElfCaster(this_);
        }

        //21
        public static IEnumerator Medusa(IGameCard this_)
        {
            // This entrance is shared by many aliases: hide, Paralysis effect, shake, then show
            // after 2.9 s, followed by TryClickCard. Ending the turn is left to the click routine.
            if (BNorm)
            {
                var mbThis_ = RWUtils.Cast<GameCard>(this_, "1622");
                if (mbThis_ && mbThis_.BShowEnteringVisualEffect)
                {
                    GameActions.EnableDustEffect(mbThis_, false);
                    GameActions.HideCard(mbThis_);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                    }

                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.Paralysis, this_,
                            null, UserObject.Owner.None, Card.Affiliation.None);
                    }

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(2f);
                    }

                    GameActions.ShakeBoard(0.02f, 0f, 0f, 0.0005f, 0.1f, 1f);

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
                    }

                    GameActions.ShowCard(mbThis_);
                }
            }

            TryClickCard(this_);

            yield break;
        }

        //22
        public static IEnumerator Paralysis(IGameCard this_)
        {
            // Reuses ShockingImpact, which plays the Ganglionor effect rather than the Paralysis
            // effect that Medusa plays.
            yield return ShockingImpact(this_);
        }

        //23
        public static IEnumerator QueenOfSpiders(IGameCard this_)
        {
            if (BNorm)
            {
                // The web effect is given null as its card, unlike the per-card effects below.
                GameActions.ActivateVisualEffect(
                    VisualEffectsManager.VisualEffectType.QueenofSpidersWeb,
                    null, null, UserObject.Owner.None, Card.Affiliation.None);
            }

            // The spawn count comes from GetSharedRandomNumber outside the BNorm checks, so it is
            // drawn in both modes. That many units with id 104 are summoned to the owner's side.
            var amount_ = GameManagerFunctions.GetSharedRandomNumber(GameManager.Me, 1, 4);
            var newCards_ = SummonUnitsToOwnerSide(this_, 104, amount_);

            if (BNorm)
            {
                RWDebug.GameStory(this_, newCards_, "QueenOfSpiders spawns " + amount_);

                if (BNorm)
                {
                    // Waits until the new cards' drop zones have been set before hiding them and
                    // attaching effects.
                    yield return Ability.WaitForBSettingCardsDropZonesAfterCreationInProgress(
                        "1391");
                }

                // The new cards are hidden during the 1.6 s target effect and shown together after
                // it. A 1.5 s wait then precedes EndTurn.
                foreach (var c in newCards_)
                {
                    GameActions.HideCard(c);
                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.QueenofSpidersTarget, c, null,
                        UserObject.Owner.None, Card.Affiliation.None);
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.6f);
                }

                foreach (var c in newCards_)
                {
                    GameActions.ShowCard(c);
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                }
            }

            GameActions.EndTurn();

            yield break;
        }

        //24
        public static IEnumerator MasterOfCoin(IGameCard this_)
        {
            if (BNorm) { }

            // Works as QueenOfSpiders does, but with id 105, the TheGoblinKing effect, and a 0.5 s
            // reveal followed by a 2.4 s wait.
            var amount_ = GameManagerFunctions.GetSharedRandomNumber(GameManager.Me, 1, 4);
            var newCards_ = SummonUnitsToOwnerSide(this_, 105, amount_);

            if (BNorm)
            {
                RWDebug.GameStory(this_, newCards_, "Master Of Coin spawns " + amount_);

                if (BNorm)
                {
                    yield return Ability.WaitForBSettingCardsDropZonesAfterCreationInProgress(
                        "1429");
                }

                foreach (var c in newCards_)
                {
                    GameActions.HideCard(c);
                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.TheGoblinKing, c, null,
                        UserObject.Owner.None, Card.Affiliation.None);
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }

                foreach (var c in newCards_)
                {
                    GameActions.ShowCard(c);
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(2.4f);
                }
            }

            GameActions.EndTurn();

            yield break;
        }

        //25
        public static IEnumerator YaggrasilCampaign(IGameCard this_)
        {
            // Both branches create card 3091 with the same arguments and end the turn. The BNorm
            // branch adds the dialogue, sound, shakes and reveal around that.
            if (BNorm)
            {
                // The opponent's bubble text is set only if RWUtils.IsValid accepts the bubble.
                if (RWUtils.IsValid(CampaignInGameDialogueManager.DialogueBubbleOpponent,
                    GameManager.BDebuggingMode ? "" : "3742"))
                {
                    CampaignInGameDialogueManager.DialogueBubbleOpponent
                        .SetDialogue(CampaignDialogueBubble.MessageType
                            .DragonAbilityMessage);
                }

                // BHoldGame is set before the dialogue opens and cleared by the callback given to
                // ShowAbilitySpecialDialogue, so the hold lasts until that callback runs.
                GameManager.BHoldGame = true;
                CampaignInGameDialogueManager.ShowAbilitySpecialDialogue(() =>
                    GameManager.BHoldGame = false);

                if (BNorm)
                {
                    GameActions.PlaySoundImmediately(
                        SoundsViaNetworkManager.SoundType.Yaggrasil_SFX);
                }

                // wait_ is a 0.6 s wait yielded after the first shake, giving 0.2 + 0.6 + 1 = 1.8
                // s from the sound to the second shake.
                var wait_ = CoroutinesYieldsCollection.GetForDuration(0.6f);


                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.2f);
                }

                GameActions.ShakeBoard(0.2f, 0.17f, 0.1f, 0.004f, 0.1f, 1f);
                yield return wait_;

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }

                GameActions.ShakeBoard(0.2f, 0.17f, 0.1f, 0.004f, 0.1f, 1f);

                var card_ = AbilityDelegates.CreateCard(this_, 3091, -1, true, false, true,
                    false, false, null, GameManager.CardType.Logic);

                // The reveal runs only if the created card is an MB card. It is cast to GameCard,
                // its disappear effect is turned off, and it is hidden, then shown across 0.8 s
                // and 0.5 s waits before the Yaggrasil effect, a strong shake and the smash
                // effect.
                if (UserObjectFunctions.IsMB(card_, "3685"))
                {
                    var mbCard_ = card_ as GameCard;
                    mbCard_.BActivateCardDissapearEffect = false;

                    GameActions.HideCard(mbCard_);

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.8f);
                    }

                    GameActions.ShowCard(mbCard_);

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                    }

                    GameActions.ShowCard(mbCard_);
                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.CampaignYaggrasilEffect,
                        mbCard_, null, UserObject.Owner.None, Card.Affiliation.None);

                    GameActions.ShowCard(mbCard_);
                    GameActions.ShakeBoard(0.5f, 0.5f, 0.1f, 0.015f, 0.1f, 1f);
                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.CardSmashEffect,
                        mbCard_, null, UserObject.Owner.None, Card.Affiliation.None);
                    GameActions.ShowCard(mbCard_);
                }

                GameActions.EndTurn();
            }
            else
            {
                AbilityDelegates.CreateCard(this_, 3091, -1, true, false, true,
                    false, false, null, GameManager.CardType.Logic);
                GameActions.EndTurn();
            }

            yield break;
        }

        //26
        public static IEnumerator FlockOfTalons(IGameCard this_)
        {
            // Free space is counted before the two new cards exist, as 6 minus the cards already
            // in this card's fitting section. For example, 5 cards give 1, and 6 or more give 0 or
            // less, which skips the Harpies reveal.
            var availablePlacesAmount_ =
                6 - GameCardFunctions.GetFittingBattleFieldSection(this_).Cards.Count;
            // Two cards with id 96 are created, with the other arguments passed to CreateCards as
            // given.
            var newCards_ =
                CreateCards(this_, 96, 2, -2, true, true, false, true, false);

            if (BNorm)
            {
                RWDebug.GameStory(this_, newCards_, "Flock Of Talons spawns " + 2);

                // With BNorm, the new cards are laid out on the section's grid as if they were its
                // children, before their drop zones are set.
                var d = (DropZone) GameCardFunctions.GetFittingBattleFieldSection(this_);
                RWUtils.PositionAsIfChildren(d.Grid, RWUtils.ToTransforms(newCards_), true, true);
            }

            // Each new card gets the drop zone of its own fitting section. This happens outside
            // BNorm, so placement occurs in both modes.
            foreach (var c in newCards_)
            {
                GameActions.SetDropZone(this_, c,
                    GameCardFunctions.GetFittingBattleFieldSection(c).ID, true, true, true, false);
            }

            if (BNorm)
            {
                if (availablePlacesAmount_ > 0)
                {
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.25f);
                    }

                    foreach (var c in newCards_)
                    {
                        // Only cards for which InBattleField() is true get the Harpies effect, but
                        // the loop below shows every new card.
                        if (c.InBattleField())
                        {
                            GameActions.ActivateVisualEffect(
                                VisualEffectsManager.VisualEffectType.Harpies, c, null,
                                UserObject.Owner.None,
                                Card.Affiliation.None);
                        }
                    }

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                    }

                    foreach (var c in newCards_)
                    {
                        GameActions.ShowCard(c);
                    }
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.2f);
                }
            }

            GameActions.EndTurn();

            yield break;
        }

        //27
        public static IEnumerator AlanisTheElfCaster(IGameCard this_)
        {
            if (BNorm)
            {
                // The entrance hides the card, plays the AlanisTheElfCaster effect, and after 1.5
                // s shows the card and shakes the board.
                var mbThis_ = RWUtils.Cast<GameCard>(this_, "1");
                if (mbThis_ && mbThis_.BShowEnteringVisualEffect)
                {
                    GameActions.EnableDustEffect(mbThis_, false);
                    GameActions.HideCard(mbThis_);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                    }

                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.AlanisTheElfCasterEffect,
                            this_, null,
                            UserObject.Owner.None, Card.Affiliation.None);
                    }

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                    }

                    GameActions.ShowCard(mbThis_);
                    GameActions.ShakeBoard(0.02f, 0f, 0f, 0.0005f, 0.1f, 1f);
                }
            }

            // Free space is counted before card 225 is created, using this card's fitting section.
            var availablePlacesAmount_ =
                6 - GameCardFunctions.GetFittingBattleFieldSection(this_).Cards.Count;
            var newCard_ = CreateCard(this_, 225);

            GameActions.SetDropZone(this_, newCard_,
                GameCardFunctions.GetFittingBattleFieldSection(newCard_).ID, true, true, true,
                false);


            // With free space, the new card is revealed and then played through PlayCard with
            // Create, and this coroutine does not call EndTurn. Without free space, it waits 0.2 s
            // and ends the turn, though the card has still been created and given a drop zone.
            if (availablePlacesAmount_ > 0)
            {
                if (BNorm)
                {
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(1.0f);
                    }

                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.TheKeystoneEffect, newCard_, null,
                        UserObject.Owner.None,
                        Card.Affiliation.None);

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(1f);
                    }

                    GameActions.ShowCard(newCard_);
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.2f);
                }

                GameActions.PlayCard(newCard_, PlayCardFromAbilityType.Create);
            }
            else
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.2f);
                }

                GameActions.EndTurn();
            }
        }

        //28
        public static IEnumerator Overseer(IGameCard this_)
        {
            // Reuses Scavenger's point gain and timing.
            yield return Scavenger(this_);
        }

        //29
        public static IEnumerator Sandshaper(IGameCard this_)
        {
            // Reuses Scavenger's point gain and timing.
            yield return Scavenger(this_);
        }

        //30
        public static IEnumerator Undertaker(IGameCard this_)
        {
            // With BNorm, the started coroutine is yielded, so Unity resumes Undertaker only after
            // TheMortician finishes. Otherwise TheMortician is run through
            // RWUtils.RunSimCoroutine.
            if (BNorm)
            {
                yield return MB.StartCoroutine(TheMortician(this_));
            }
            else
            {
                RWUtils.RunSimCoroutine(TheMortician(this_));
            }
        }

        //31
        public static IEnumerator TheMortician(IGameCard this_)
        {
            // Raise the dead: the player picks a card from the opponent's graveyard, and the click
            // handler of the ability summons it.
            return AskForGraveyardCardToSummon_ForOpponent_Start(this_);
        }

        //32
        public static IEnumerator SafePassage(IGameCard this_)
        {
            // Reuses Scoundrel's +1 per influenceable card.
            yield return Scoundrel(this_);
        }

        //33
        public static IEnumerator Scavenger(IGameCard this_)
        {
            // cards_.Count drives both the animation and the gain: this card gets +1 per
            // influenceable card.
            var cards_ = Ability.GetAbilityInfluenceableCards(this_);
            var wait_ = CoroutinesYieldsCollection.GetForDuration(0.2f);
            // This uses the same timing scheme as Succubus: (Count − 1) passes of 0.2 s, each
            // taking 0.2 s off timer when Count ≤ 7, then the remainder is waited. For example, 3
            // cards give 0.4 s + 1.8 s = 2.2 s. Above 7 cards, the loop alone sets the length.
            float timer = 2.2f;


            if (cards_.Count > 0)
            {
                if (BNorm)
                {
                    if (BNorm)
                    {
                        GameActions.ActivateEffectFromTo(this_, this_,
                            VisualEffectsManager.VisualEffectType.ScavengerTarget,
                            OwnerTools.GetOpponent(this_.Player));
                    }

                    if (BNorm)
                    {
                        yield return
                            CoroutinesYieldsCollection
                                .GetForDuration(0.4f);
                    }

                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.Scavenger,
                            this_, null,
                            UserObject.Owner.None, Card.Affiliation.None);
                    }

                    for (var i = 0; i < cards_.Count - 1; i++)
                    {
                        if (BNorm)
                        {
                            GameActions.ActivateEffectFromTo(this_, this_,
                                VisualEffectsManager.VisualEffectType
                                    .ScavengerTarget,
                                OwnerTools.GetOpponent(this_.Player));
                        }

                        if (BNorm)
                        {
                            yield return wait_;
                        }

                        if (cards_.Count <= 7)
                        {
                            timer -= 0.2f;
                        }
                    }
                }

                if (cards_.Count <= 7 && BNorm)
                {
                    yield return
                        CoroutinesYieldsCollection
                            .GetForDuration(timer);
                }

                // Points are added outside BNorm. An empty list skips the gain, but with BNorm a 1
                // s wait still runs before the turn ends.
                GameActions.AddPowerPointsToCard(this_, this_, cards_.Count);
            }

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }

            GameActions.EndTurn();
        }

        //34 ---
        public static IEnumerator Wendigo(IGameCard this_)
        {
            // Reuses Medusa's entrance and click targeting.
            yield return Medusa(this_);
        }

        //35
        public static IEnumerator KalzaerimTheMalignant(IGameCard this_)
        {
            // Reuses Medusa's entrance and click targeting.
            yield return Medusa(this_);
        }

        //36
        public static IEnumerator Burglar(IGameCard this_)
        {
            // Reuses Scavenger's point gain and timing.
            yield return Scavenger(this_);
        }

        //37
        public static IEnumerator EnergySteal(IGameCard this_)
        {
            // The click handler of the ability does the work and ends the turn.
            TryClickCard(this_);
            // As in Sacrifice, the yield break defers TryClickCard until the enumerator is first
            // advanced.
            yield break;
        }
    }
}
