/*
 * Runs the activation coroutines for a set of cards' abilities. Each one takes the card whose
 * ability fires and returns an IEnumerator. Most follow one pattern: read the cards the ability
 * can influence through Ability.GetAbilityInfluenceableCards, pick one or more of them at random
 * through AbilityLogic or RWUtils, change power points, drop zones or abilities through
 * GameActions, and finish with GameActions.EndTurn. The shared static flag BNorm gates most visual
 * effects and CoroutinesYieldsCollection waits, so when it is false the same game changes run
 * without yielding for time. Several handlers pass the work to AbilityPassiveDelegates, a click
 * routine or a battle formation call instead of doing it inline.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace ZalteNia
{
    public static partial class AbilityDelegates
    {

        /// <summary>
        /// Strips the ability from two random influenceable cards and moves each one to the section
        /// of its own affiliation on its owner's battlefield, then plays the reveal effect. The
        /// pick goes through AbilityLogic.GetRandomCards with the casting card, while Nightwalker
        /// and TombMummy use RWUtils.GetRandomCards with an index range.
        /// </summary>
        public static IEnumerator Ashenwalker(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            List<IGameCard> randomCards_ = AbilityLogic.GetRandomCards(this_, cards_, 2);

            foreach (IGameCard card_ in randomCards_)
            {
                // The target section is looked up on the card owner's battlefield by the card's
                // current affiliation, so the card stays on its own player's side.
                IBattleFieldSection iSection_ = UserBattleFieldFunctions.GetSection(card_.Player.GetBattleField(), card_.MyAffiliation);

                if (BNorm)
                {
                    // The area effect starts once for each chosen card, on this card and its
                    // player, just before the chosen card is hidden.
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AshenwalkerAreaEffect, this_, this_, this_.Player, Card.Affiliation.None);
                    GameActions.HideCard(card_);

                }
                // A card is moved only when the section lookup passes RWUtils.IsValid, whose
                // string is a label that carries the affiliation. The ability is cleared before
                // SetDropZone, so the card is already at NO_ABILITY when it lands.
                if (RWUtils.IsValid(iSection_, "3969 " + card_.MyAffiliation))
                {
                    GameActions.SetAbility(this_, card_, NO_ABILITY, false);
                    GameActions.SetDropZone(this_, card_, iSection_.ID, true, true);
                }
            }

            if (BNorm)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                }

                // These loops walk the whole cards_ list, so every influenceable card gets the
                // reveal effect and a ShowCard call, whether or not it was one of the two moved.
                foreach (IGameCard card_ in cards_)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AshenwalkerEffect, card_);
                }


                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }

                foreach (IGameCard card_ in cards_)
                {
                    GameActions.ShowCard(card_);
                }
            }
            
            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// Has the same outcome as Ashenwalker: two random influenceable cards lose their ability
        /// and move to their affiliation's section. The pacing goes card by card, with a 0.9 s wait
        /// after each hide and after each successful move, and the reveal covers only the chosen
        /// cards.
        /// </summary>
        public static IEnumerator Nightwalker(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // The arguments ask for two cards taken from the index range 0 to cards_.Count - 1 of
            // cards_; with five cards that range is indices 0 to 4.
            List<IGameCard> randomCards_ = RWUtils.GetRandomCards(2, 0, cards_.Count - 1, cards_);

            for (int i = 0; i < randomCards_.Count; i++)
            {
                IGameCard dCard_ = randomCards_[i];

                IBattleFieldSection iSection_ = UserBattleFieldFunctions.GetSection(dCard_.Player.GetBattleField(), dCard_.MyAffiliation);

                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AshenwalkerAreaEffect, this_, this_, this_.Player, Card.Affiliation.None);
                    GameActions.HideCard(randomCards_[i]);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.9f);
                }
                // Clearing the ability and moving the card both depend on the section passing
                // RWUtils.IsValid. The extra 0.9 s wait is taken only when a move happened.
                if (RWUtils.IsValid(iSection_, "3969 " + dCard_.MyAffiliation))
                {
                    GameActions.SetAbility(this_, randomCards_[i], NO_ABILITY, false);
                    GameActions.SetDropZone(this_, randomCards_[i], iSection_.ID, true, true);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.9f);
                    }
                }
            }

            // This tail is visual only. After 0.6 s every chosen card gets the reveal effect, and
            // 1 s later all of them are shown again together.
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                for (int i = 0; i < randomCards_.Count; i++)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AshenwalkerEffect, randomCards_[i]);
                }

                yield return CoroutinesYieldsCollection.GetForDuration(1f);

                for (int i = 0; i < randomCards_.Count; i++)
                {
                    GameActions.ShowCard(randomCards_[i]);
                }
            }
            GameActions.EndTurn();

            yield break;
        }


        /// <summary>
        /// Plays the mummy effect and briefly hides and re-shows two random influenceable cards.
        /// Apart from those visual calls and the waits, the only call made is EndTurn, so with
        /// BNorm false the ability just ends the turn.
        /// </summary>
        public static IEnumerator TombMummy(IGameCard this_)
        {
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            List<IGameCard> randomCards_ = RWUtils.GetRandomCards(2, 0, cards_.Count - 1, cards_);

            // The visual time adds up to a 0.6 s lead-in, 1.0 s for the effect, then 1.2 s with
            // the chosen cards hidden.
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TombMummyEffect, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                yield return CoroutinesYieldsCollection.GetForDuration(1.0f);

                for (int i = 0; i < randomCards_.Count; i++)
                {
                    GameActions.HideCard(randomCards_[i]);
                }
                yield return CoroutinesYieldsCollection.GetForDuration(1.2f);

                for (int i = 0; i < randomCards_.Count; i++)
                {
                    GameActions.ShowCard(randomCards_[i]);
                }
            }
            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// Records the activation in the history and ends the turn; no other call is made here.
        /// </summary>
        public static IEnumerator UndeadArmy(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.EndTurn();
            yield break;
        }

        /// <summary>
        /// Starts the card-click flow through TryClickCard and finishes at once without yielding.
        /// </summary>
        public static IEnumerator GhostTouch(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }
        /// <summary>
        /// With BNorm set, the passive coroutine is yielded, so it runs nested inside this one and
        /// its waits are kept. Otherwise it is handed to RWUtils.RunSimCoroutine and this coroutine
        /// ends without yielding. The true argument is passed on unchanged.
        /// </summary>
        public static IEnumerator Spiderlings(IGameCard this_)
        {
            if (BNorm)
                yield return AbilityPassiveDelegates.Spiderlings(this_, true);
            else
                RWUtils.RunSimCoroutine(AbilityPassiveDelegates.Spiderlings(this_, true));
        }

        /// <summary>
        /// Gain 3PP per influenced card
        /// </summary>
        /// <param name="this_"></param>
        public static IEnumerator TheGoldenHost(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Goblinim, this_, null, UserObject.Owner.None, Card.Affiliation.None);
            }
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }

            // Four influenceable cards give 4 * 3 = 12 points. With none the product is 0, and the
            // add is skipped, but the turn still ends.
            int powerPoints_ = Ability.GetAbilityInfluenceableCards(this_).Count * 3;

            if (powerPoints_ > 0)
            {
                GameActions.AddPowerPointsToCard(this_, this_, powerPoints_, true);
            }

            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// Uses the same delegation pattern as Spiderlings, here for
        /// AbilityPassiveDelegates.ElementalSpirits.
        /// </summary>
        public static IEnumerator ElementalSpirits(IGameCard this_)
        {
            if (BNorm)
                yield return AbilityPassiveDelegates.ElementalSpirits(this_, true);
            else
                RWUtils.RunSimCoroutine(AbilityPassiveDelegates.ElementalSpirits(this_, true));
        }

        /// <summary>
        /// Like GhostTouch, this only calls TryClickCard.
        /// </summary>
        public static IEnumerator Typhus(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        /// <summary>
        /// Gain 1PP for each influenced card.
        /// </summary>
        /// <param name="this_"></param>
        public static IEnumerator WaveOfMight(IGameCard this_)
        {
            if (BNorm)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                }

                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WaveofMight, null, null, UserObject.Owner.None, Card.Affiliation.None);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.6f);
                }
            }
            // The influenceable list is read after the visual waits. Each listed card gets exactly
            // +1, and an empty list changes nothing before EndTurn.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            foreach (IGameCard dCard_ in cards_)
            {
                GameActions.AddPowerPointsToCard(this_, dCard_, 1, true);
            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator PowerLust(IGameCard this_)
        {
            // The click handler of this ability does the work and ends the turn.
            TryClickCard(this_);
            yield break;
        }

        public static IEnumerator Symbiosis(IGameCard this_)
        {
            // The click handler of this ability does the work and ends the turn.
            TryClickCard(this_);
            yield break;
        }

        /// <summary>
        /// Adds the PowerPoints of one random influenceable card to this card. Apart from the
        /// visual effect, no call here targets the chosen card.
        /// </summary>
        public static IEnumerator BackToTheRoots(IGameCard this_)
        {
            IGameCard cardToSacrifice_ = AbilityLogic.GetRandomCard(this_, Ability.GetAbilityInfluenceableCards(this_), null, false);

            if (cardToSacrifice_ != null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BackToTheRootsEffect, cardToSacrifice_);
                    // The 2.03 s wait lets the effect on the chosen card play before the power
                    // change.
                    yield return CoroutinesYieldsCollection.GetForDuration(2.03f);
                }
                // The chosen card's PowerPoints are added as they stand, with no sign check: a
                // card at 6 gives +6 and one at -3 gives -3. When no card is found, nothing is
                // added and the turn still ends.
                GameActions.AddPowerPointsToCard(this_, this_, cardToSacrifice_.PowerPoints, true);

            }
            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// Gives the opponent a forced extra turn and marks their next turn as not passable. If the
        /// opponent has already passed or has no cards to play, the turn just ends and no effect is
        /// shown.
        /// </summary>
        public static IEnumerator Coercion(IGameCard this_)
        {
            UserObject.Owner opponent_ = OwnerTools.GetOpponent(this_.Player);

            if (OwnerTools.GetBPassed(opponent_) ||

                !UserBoardFunctions.GetBPlayerHaveCardsToPlay(OwnerTools.GetBoard(opponent_)))
            {
                GameActions.EndTurn();
                yield break;
            }

            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Coercion, null, null, this_.Player, Card.Affiliation.None);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(4f);
                }
            }
            // Both calls use a count of 1 and target the same opponent. They run in both modes,
            // after the 4 s effect in visual mode.
            GameActions.ForceExtraTurns(this_, opponent_, 1, true);
            GameActions.SetNextTurnsAsUnPassable(this_, opponent_, 1, true);

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator Charm(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        /// <summary>
        /// Runs the battle formation with ids 182, 183 and 184 and the false flag. In visual mode
        /// the returned cards are flashed: hidden, a 0.7 s wait, shown, then a wait until drop
        /// zones have been set after card creation.
        /// </summary>
        public static IEnumerator TheTriumvirate(IGameCard this_)
        {
            List<IGameCard> cards_ = ActivateMyBattleFormation(this_, false, 182, 183, 184);

            if (BNorm)
            {
                // The effect is anchored on the hero card of this player's active hero.
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TheElderSistersHeroEffect, OwnerTools.GetActiveHero(this_.Player).HeroCard, null, this_.Player);
                
                foreach (IGameCard dCard_ in cards_)
                {
                    GameActions.HideCard(dCard_);
                }
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.7f);
                }

                foreach (IGameCard dCard_ in cards_)
                {
                    GameActions.ShowCard(dCard_);
                }
                if (BNorm)
                {
                    yield return Ability.WaitForBSettingCardsDropZonesAfterCreationInProgress("1997");
                }
                if (RWUtils.IsValid(this_.MyAbility, string.Empty) && RWUtils.IsValid(this_.MyAbility.BattleFormationDescriptions, string.Empty))
                {
                    this_.MyAbility.BattleFormationDescriptions.Add(string.Empty);
                }
            }

            yield break;
        }

        /// <summary>
        /// Plays an entrance sequence for this card, then hands control to TryClickSection, which
        /// runs in both modes.
        /// </summary>
        public static IEnumerator Huracan(IGameCard this_)
        {
            // IsMB must pass before the cast to GameCard. BShowEnteringVisualEffect then decides
            // whether the entrance plays: dust off, hide, 0.6 s, the Huracan effect, 0.5 s, show
            // with a board shake, then 1 s.
            if (BNorm && UserObjectFunctions.IsMB(this_, "1"))
            {
                GameCard mbThis_ = (GameCard)this_;

                if (mbThis_.BShowEnteringVisualEffect)
                {
                    GameActions.EnableDustEffect(mbThis_, false);
                    GameActions.HideCard(mbThis_);

                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                    }

                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Huracan, mbThis_);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                    }

                    GameActions.ShowCard(mbThis_);
                    GameActions.ShakeBoard(0.02f, 0f, 0f, 0.0005f, 0.1f, 1f);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(1f);
                    }
                }
            }
            TryClickSection(this_);

            yield break;
        }

        /// <summary>
        /// Fills the clicked section with new cards of id 180 up to six cards, strips their
        /// abilities, shows them and ends the turn.
        /// </summary>
        public static IEnumerator NaturalOrder_OwnerClickAbility(IGameCard card_, BattleFieldSection clicked_section_)
        {
            if (BNorm)
            {
                // The disappear effect is switched off for the lane animation and switched back on
                // once that animation has played.
                GameActions.EnableCardDissapearEffect(card_, false);
            }
            // This is the number of cards needed to reach six. A section holding 2 cards gets 4
            // new ones; a section with 6 or more gives zero or a negative amount, which is passed
            // to CreateCards as it is.
            int amount_ = 6 - clicked_section_.Cards.Count;

            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.HuracanLane, null, null, clicked_section_.Player, clicked_section_.MyAffiliation);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1.8f);
                }
                GameActions.EnableCardDissapearEffect(card_, true);

            }

            List<IGameCard> newCards_ = CreateCards(card_, 180, amount_, clicked_section_.ID, false, true, false, false, false);

            if (BNorm)
            {
                RWDebug.GameStory(card_, newCards_, "Natural Order spawns " + amount_);
                if (BNorm)
                {
                    yield return Ability.WaitForBSettingCardsDropZonesAfterCreationInProgress("2068");
                }
            }

            // Abilities are cleared on every created card in both modes; only the 0.3 s pause and
            // the ShowCard calls are visual.
            newCards_.ForEach(dCard_ => GameActions.SetAbility(card_, dCard_, NO_ABILITY, false));

            if (BNorm)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
                }

                newCards_.ForEach(dCard_ => GameActions.ShowCard(dCard_));
            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator KingChopa(IGameCard this_)
        {
            // Both ids are 40, so the formation is checked against two copies of the same
            // card.
            ActivateMyBattleFormation(this_, true, new int[2] { 40, 40 });
            yield break;
        }

        public static IEnumerator AuraOfPower(IGameCard this_)
        {
            // Ending the turn is left to the click routine, so this coroutine returns right
            // after starting it.
            TryClickCard(this_);
            yield break;
        }

        /// <summary>
        /// Gives this card the PowerPoints of a random influenceable card, with a floor where any
        /// value below 5 becomes 4. A card at 7 gives +7, a card at 4, 1 or -2 gives +4, and when
        /// no card is found the gain is also 4.
        /// </summary>
        public static IEnumerator TheMazeKeeper(IGameCard this_)
        {
            IGameCard randomCard_ = AbilityLogic.GetRandomCard(this_, Ability.GetAbilityInfluenceableCards(this_), null, false);

            int iPP_;
            if (randomCard_ != null)
            {
                iPP_ = randomCard_.PowerPoints;
                if (iPP_ < 5)
                {
                    iPP_ = 4;
                }
            }
            else
            {
                iPP_ = 4;
            }

            // In visual mode the add sits between the effect and a 1.2 s wait; the else branch
            // makes the same add without waits.
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Mazekeeper, null, null, this_.Player);
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                GameActions.AddPowerPointsToCard(this_, this_, iPP_, true);
                yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
            }
            else
            {
                GameActions.AddPowerPointsToCard(this_, this_, iPP_, true);
            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator RoarOfNature(IGameCard this_)
        {
            if (BNorm)
                yield return GrantARandomSpellAndPlayItInstantly(this_, Card.Race.Nature);
            else
                RWUtils.RunSimCoroutine(GrantARandomSpellAndPlayItInstantly(this_, Card.Race.Nature));
        }

        /// <summary>
        /// Gains two points for each influenceable card, so three cards give +6. The count is taken
        /// before the entrance effect plays.
        /// </summary>
        public static IEnumerator ReleaseTheKraken(IGameCard this_)
        {
            int powerPointsToAdd_ = 0;
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            powerPointsToAdd_ = cards_.Count * 2;

            // IsMB with its label must pass before the cast. The Kraken effect and its 2.5 s wait
            // play only when BShowEnteringVisualEffect is set.
            if (BNorm && UserObjectFunctions.IsMB(this_, "2180"))
            {
                GameCard mbThis_ = (GameCard)this_;
                if (mbThis_.BShowEnteringVisualEffect)
                {
                    GameActions.EnableDustEffect(mbThis_, false);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.KrakenEffect, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
                    }
                }
            }
            if (powerPointsToAdd_ > 0)
            {
                GameActions.AddPowerPointsToCard(this_, this_, powerPointsToAdd_, true);
            }
            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// After a 0.2 s pause in visual mode, records the activation and adds the SandRaider
        /// manipulation type with this card as both source and target.
        /// </summary>
        public static IEnumerator SandRaider(IGameCard this_)
        {
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.2f);
            }
            GameActions.AddToHistoryForAbilityActivation(this_);

            GameActions.AddPassiveInfluenceManipulationType(this_, this_, AbilityPassive.PassiveInfluenceManipulationType.SandRaider, true);
            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// Both Wisp effects are started with no BNorm check and no wait, and then the turn ends.
        /// </summary>
        public static IEnumerator Wisp(IGameCard this_)
        {
            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Wisp01, this_, null, UserObject.Owner.None, Card.Affiliation.None);

            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Wisp02, this_, null, UserObject.Owner.None, Card.Affiliation.None);
            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// Adds 1 minus the chosen card's active-gain power points to one random influenceable
        /// card.
        /// </summary>
        public static IEnumerator WaterElemental(IGameCard this_)
        {
            IGameCard randomCard_ = AbilityLogic.GetRandomCard(this_, Ability.GetAbilityInfluenceableCards(this_), null, false);
            if (randomCard_ != null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WaterElemental, randomCard_, null, UserObject.Owner.None, Card.Affiliation.None);

                }
                // If GetPowerPointsWithActiveGainOnly returns 5, the add is -5 + 1 = -4. If it
                // returns 1, the add is 0, and if it returns -2, the add is +3.
                GameActions.AddPowerPointsToCard(this_, randomCard_, -GameCardFunctions.GetPowerPointsWithActiveGainOnly(randomCard_) + 1, true);
            }

            // The 1.2 s wait also happens when no card was found.
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
            }
            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// Destroys one random influenceable card after showing it in the middle. With an empty
        /// list, only the history entry and EndTurn remain.
        /// </summary>
        public static IEnumerator StormPower(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (cards_.Count > 0)
            {
                // The two-argument GetRandomCard overload is used here, and the Count check above
                // keeps it from being called on an empty list.
                IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);

                if (BNorm)
                {
                    // The card is turned face up before SendToMiddle so it is visible during the 3
                    // s wait; DestroyCard follows that wait.
                    GameActions.SetFlippedCard(card_, false);
                }

                GameActions.SendToMiddle(new List<IGameCard> { card_ }, true);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(3f);
                }
                GameActions.DestroyCard(this_, card_, true);
            }

            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// Makes the same power change as WaterElemental, preceded by the druid effect and a 2 s
        /// wait on the chosen card.
        /// </summary>
        public static IEnumerator AnimatedVines(IGameCard this_)
        {
            IGameCard randomCard_ = AbilityLogic.GetRandomCard(this_, Ability.GetAbilityInfluenceableCards(this_), null, false);
            if (randomCard_ != null)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DruidEffect, randomCard_);
                }
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }
                GameActions.AddPowerPointsToCard(this_, randomCard_, -GameCardFunctions.GetPowerPointsWithActiveGainOnly(randomCard_) + 1, true);
            }
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
            }
            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// Adds each influenceable card's own active-gain value to that card: a card returning 3
        /// gets +3, and one returning -2 gets -2.
        /// </summary>
        public static IEnumerator DiscipleOfBurarum(IGameCard this_)
        {
            List< IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1.3f);
            }

            // The effect starts on all cards at once, with one shared 0.5 s wait before any power
            // change.
            if (BNorm)
            {
                for (int i = 0; i < cards_.Count; i++)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DiscipleofBurarumEffect, cards_[i], null, UserObject.Owner.None, Card.Affiliation.None);
                }
                yield return CoroutinesYieldsCollection.GetForDuration(0.5f);

            }
            for (int i = 0; i < cards_.Count; i++)
            {
                IGameCard dCard_ = cards_[i];

                GameActions.AddPowerPointsToCard(this_, dCard_, GameCardFunctions.GetPowerPointsWithActiveGainOnly(dCard_), true);
            }
            if (BNorm)
            {

                yield return CoroutinesYieldsCollection.GetForDuration(1f);

            }
            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// Plays an entrance sequence in which the card is hidden, the board shakes through a
        /// series of 0.6 s steps, and the card comes back with a smash effect. Outside the visual
        /// calls, only EndTurn is called.
        /// </summary>
        public static IEnumerator BaeronTheEarthbreaker(IGameCard this_)
        {
            if (BNorm)
            {
                GameCard mbThis_ = (GameCard)this_;

                if (mbThis_.BShowEnteringVisualEffect)
                {
                    GameActions.EnableDustEffect(mbThis_, false);
                    GameActions.HideCard(mbThis_);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TaurenWarrior, null, null, UserObject.Owner.None, Card.Affiliation.None);
                    // The waits before ShowCard add up to 5.0 s (0.2 plus eight 0.6 s steps). One
                    // more 0.6 s wait follows before the smash effect and the last shake.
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
                    GameActions.ShowCard(mbThis_);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CardSmashEffect, mbThis_, null, UserObject.Owner.None, Card.Affiliation.None);
                    GameActions.ShakeBoard(0.5f, 0.5f, 0.1f, 0.01f, 0.1f, 1f);
                }
            }
            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// Gains 9 when more than eight cards other than this one are on the battlefields, and 4
        /// otherwise. With 9 other cards it gets +9; with exactly 8 it gets +4.
        /// </summary>
        public static IEnumerator Rhinomer(IGameCard this_)
        {
            // The list covers all battlefields reached from GameManager.Me, and the RWEquals
            // filter takes this card out of the count.
            List<IGameCard> cards_ = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.Me).FindAll(x => x.RWEquals(this_) == false);
            if (cards_.Count > 8)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.RhinomerStronger, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                }

                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                }

                GameActions.AddPowerPointsToCard(this_, this_, 9, true);
            }
            else
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.RhinomerNormal, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                }
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
                }
                GameActions.AddPowerPointsToCard(this_, this_, 4, true);

            }

            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// Uses the same delegation pattern as Spiderlings, for AbilityPassiveDelegates.LoneBear.
        /// </summary>
        public static IEnumerator LoneBear(IGameCard this_)
        {
            if (BNorm)
                yield return AbilityPassiveDelegates.LoneBear(this_, true);
            else
                RWUtils.RunSimCoroutine(AbilityPassiveDelegates.LoneBear(this_, true));
        }

        public static IEnumerator Frenzy(IGameCard this_)
        {
            if (BNorm)
                yield return AbilityPassiveDelegates.Frenzy(this_, true);
            else
                RWUtils.RunSimCoroutine(AbilityPassiveDelegates.Frenzy(this_, true));
        }

        /// <summary>
        /// Takes one random influenceable card, turns it face up in visual mode and sends it to the
        /// middle. No power change or destroy call follows.
        /// </summary>
        public static IEnumerator WanderingSwordmaster(IGameCard this_)
        {
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }

            IGameCard cardToInfluence_ = null;

            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_, null);
            IGameCard randomCard_ = AbilityLogic.GetRandomCard(this_, influenceableCards_, null, false);

            if (randomCard_ != null)
            {
                cardToInfluence_ = randomCard_;
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WanderingSwordmasterEffect, cardToInfluence_);
                    GameActions.SetFlippedCard(randomCard_, false);
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);

                }
                GameActions.SendToMiddle(new List<IGameCard> { randomCard_ }, true);
            }

            
            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// Uses the same delegation pattern as Spiderlings, for
        /// AbilityPassiveDelegates.AmazonWarrior.
        /// </summary>
        public static IEnumerator AmazonWarrior(IGameCard this_)
        {
            if (BNorm)
                yield return AbilityPassiveDelegates.AmazonWarrior(this_, true);
            else
                RWUtils.RunSimCoroutine(AbilityPassiveDelegates.AmazonWarrior(this_, true));
        }


        public static IEnumerator Spellslinger(IGameCard this_)
        {
            // Stays active during a pass and registers an OnAbilityActivated trigger with a
            // count of 999, which lets it fire again and again.
            GameActions.AddToHistoryForAbilityActivation(this_);

            GameActions.SetBWorkInActivePassToo(this_, true);

            // The returned object is not used afterwards.
            GameActions.RegisterGlobalDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.Spellslinger, AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease, 999);

            GameActions.EndTurn();
            yield break;
        }

        /// <summary>
        /// Makes the same registration as Spellslinger but under the Guardian delegate name: a
        /// history entry, the card stays active during a pass, and an
        /// OnPreAbilityActivation_OnDragCardRelease object is registered with a count of 999.
        /// </summary>
        public static IEnumerator Guardian(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);

            GameActions.SetBWorkInActivePassToo(this_, true);

            GameActions.RegisterGlobalDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.Guardian, AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease, 999);

            GameActions.EndTurn();
            yield break;
        }

        public static IEnumerator Squire(IGameCard this_)
        {
            if (BNorm)
                yield return AbilityPassiveDelegates.Squire(this_, true);
            else
                RWUtils.RunSimCoroutine(AbilityPassiveDelegates.Squire(this_, true));
        }

        /// <summary>
        /// Makes a history entry and ends the turn; no other call is made.
        /// </summary>
        public static IEnumerator Timberlord(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);

            GameActions.EndTurn();
            yield break;
        }

        /// <summary>
        /// Every influenceable card loses one point. In visual mode each card gets its own grave
        /// effect and a 0.3 s wait before the loss, so five cards add 1.5 s.
        /// </summary>
        public static IEnumerator Pathfinder(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Atromantic, null, null, UserObject.Owner.None, Card.Affiliation.None);

                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }

            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

            for (int i = 0; i < influenceableCards_.Count; i++)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AtromanticGrave, influenceableCards_[i]);

                    yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
                }

                GameActions.AddPowerPointsToCard(this_, influenceableCards_[i], -1, true);
            }

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }

            GameActions.EndTurn();

            yield break;
        }


        public static IEnumerator Pegasus(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        /// <summary>
        /// Adds the FireElemental manipulation type to this card, using the call form without the
        /// fourth argument that SandRaider passes.
        /// </summary>
        public static IEnumerator Conflagration(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);

            GameActions.AddPassiveInfluenceManipulationType(this_, this_, AbilityPassive.PassiveInfluenceManipulationType.FireElemental);

            GameActions.EndTurn();
            yield break;
        }

        /// <summary>
        /// Picks a random influenceable card with negative PowerPoints, sets it to 3 and passes
        /// those 3 points to this card.
        /// </summary>
        public static IEnumerator SkinChanger(IGameCard this_)
        {
            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

            // Cards at 0 or above are dropped, and if none remain the turn ends with no change.
            influenceableCards_ = influenceableCards_.FindAll(x => x.PowerPoints < 0);

            if (influenceableCards_.Count > 0)
            {
                IGameCard dRandomCard_ = AbilityLogic.GetRandomCard(this_, influenceableCards_, null, false);

                if (dRandomCard_ != null)
                {
                    // PowerPoints is written directly before the add, so the add reads the new
                    // value: a card at -2 ends at 3 and this card receives +3. The chosen card is
                    // the first argument here, with this card as the second.
                    dRandomCard_.PowerPoints = 3;
                    GameActions.AddPowerPointsToCard(dRandomCard_, this_, dRandomCard_.PowerPoints, false);

                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SkinChanger, dRandomCard_);

                        yield return CoroutinesYieldsCollection.GetForDuration(3f);
                    }
                }
            }

            GameActions.EndTurn();

            yield break;
        }

        public static IEnumerator WereWolf(IGameCard this_)
        {
            // Offers the three battle formation options; the click handler places this card on
            // the row of the chosen option (1 Strength, 2 Agility, 3 Intelligence).
            ActivateMyBattleFormation(this_, true, this_.ID, this_.ID, this_.ID);
            yield break;
        }

        /// <summary>
        /// Adds a random influenceable card's power points to this card.
        /// </summary>
        public static IEnumerator BloodElf(IGameCard this_)
        {
            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);
            IGameCard randomCard_ = AbilityLogic.GetRandomCard(this_, influenceableCards_, null, false);

            if (randomCard_ != null)
            {
                IGameCard dRandomCard = randomCard_;
                // The value is read through GetPowerPoints before the visual wait, not through the
                // active-gain variant used by WaterElemental, and negative values are added too.
                int iPowerPoints_ = GameCardFunctions.GetPowerPoints(dRandomCard);

                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BloodElf);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BloodElfSecrifice, dRandomCard);

                    yield return CoroutinesYieldsCollection.GetForDuration(1.25f);

                }
                GameActions.AddPowerPointsToCard(this_, this_, iPowerPoints_, true);
            }
            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// Draws one random influenceable card per player, shows them in the middle, gives this
        /// card the power of a single strongest card when it belongs to this player, and then
        /// returns all drawn cards to their owners' decks.
        /// </summary>
        public static IEnumerator PrismaticWyrm(IGameCard this_)
        {
            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

            List<IGameCard> cards_ = new List<IGameCard>();

            foreach (UserObject.Owner iPlayer_ in RWUtils.GetPlayers())
            {
                // At most one card per player is chosen, filtered by owner, so with two players
                // the list holds zero to two cards.
                IGameCard card_ = AbilityLogic.GetRandomCard(this_, influenceableCards_, iCard_ => iCard_.Player == iPlayer_);
                if (card_ != null)
                {
                    cards_.Add(card_);
                }
            }

            // With no card for any player, the turn ends before any effect.
            if (cards_.Count == 0)
            {
                GameActions.EndTurn();
                yield break;
            }

            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PrismaticWyrmEffect, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }

                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PrismaticWyrmDeckCardEffect, null, null, UserObject.Owner.None, Card.Affiliation.None);
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }
            }

            for (int i = 0; i < cards_.Count; i++)
            {
                IGameCard dCard_ = cards_[i];

                if (BNorm)
                {
                    // In visual mode each card is swapped for the object from GetOrCreateMB and
                    // written back into cards_. The later animation cast and the drop zone change
                    // then act on that object.
                    dCard_ = RWUtils.GetOrCreateMB(dCard_);

                    cards_[i] = dCard_;

                    GameActions.SetFlippedCard(dCard_, false);
                }

                GameActions.SendToMiddle(dCard_, true, dCard_.Player);
            }

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(2.5f);
            }

            // Power is added only when GetStrongestCards returns exactly one card and this player
            // owns it; for example, a single strongest card of this player at 5 gives this card
            // +5. A result with more cards, or one owned by another player, gives nothing.
            List<IGameCard> strongestCards_ = RWUtils.GetStrongestCards(cards_);

            bool bPowerPointsAdded_ = false;
            if (strongestCards_.Count == 1)
            {
                IGameCard dStrongestCard_ = strongestCards_[0];

                if (dStrongestCard_.Player == this_.Player)
                {
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PrismaticWyrmStronger, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                    }

                    GameActions.AddPowerPointsToCard(this_, this_, dStrongestCard_.PowerPoints, false);
                    // The flag is set only for a positive value, and at the end it decides whether
                    // RefreshVisualEffects runs.
                    bPowerPointsAdded_ = dStrongestCard_.PowerPoints > 0;
                }
                else
                {
                    if (BNorm)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PrismaticWyrmNormal, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                    }
                }
            }
            else
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PrismaticWyrmNormal, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                }
            }

            if (BNorm)
            {
                for (int i = 0; i < cards_.Count; i++)
                {
                    RWUtils.Do(RWUtils.Cast<GameCard>(cards_[i], "2468"), x => x.PlayFromMyMiddleGridToMyDeckAnimation());
                }
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }
            }

            // Every card goes back to its own owner's deck, and null entries are skipped.
            for (int i = 0; i < cards_.Count; i++)
            {
                IGameCard dCard_ = cards_[i];

                if (RWUtils.IsNull(dCard_, "2478"))
                {
                    continue;
                }
                GameActions.SetDropZone(this_, dCard_, dCard_.Player.GetDeck().ID, false, true, false, true);
            }

            if (BNorm)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }
                if (bPowerPointsAdded_)
                {
                    GameActions.RefreshVisualEffects(this_);
                }
            }
            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// Discards a random influenceable card to its owner's graveyard, takes its positive power
        /// points and copies its ability onto this card.
        /// </summary>
        public static IEnumerator ElderBear(IGameCard this_)
        {
            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (influenceableCards_.Count > 0)
            {
                IGameCard dRandomCard_ = AbilityLogic.GetRandomCard(this_, influenceableCards_, null, false);

                GameActions.SendToGraveyard(this_, dRandomCard_, true, DeathReason.Discarded);
                if (BNorm)
                {
                    // In visual mode the coroutine waits, for at most 10 s, until the card's drop
                    // zone is its owner's graveyard, and reads its power only after that.
                    yield return RWUtils.WaitWhile(10f, "AD2520", () => dRandomCard_.CurrentDropZone != dRandomCard_.Player.GetGraveyard());
                }
                // Only a positive value is added; a card at -3 gives nothing.
                if (GameCardFunctions.GetPowerPoints(dRandomCard_) > 0)
                {
                    GameActions.AddPowerPointsToCard(this_, this_, GameCardFunctions.GetPowerPoints(dRandomCard_), true);
                }

                // The chosen card's ability id is set on this card. If the chosen card has an
                // ability, PlayCard is called on this card with
                // PlayCardFromAbilityType.SetAbility; EndTurn is called only in the other branch.
                GameActions.SetAbility(this_, this_, dRandomCard_.MyAbility.ID, true);

                if (dRandomCard_.GetBHasAbility())
                {
                    GameActions.PlayCard(this_, PlayCardFromAbilityType.SetAbility);
                }
                else
                {
                    GameActions.EndTurn();

                    yield break;
                }
            }
            else
            {

                GameActions.EndTurn();

                yield break;
            }

        }

        /// <summary>
        /// Runs ChangeAffiliation under MB.StartCoroutine and waits for it in visual mode, or runs
        /// it through RWUtils.RunSimCoroutine otherwise.
        /// </summary>
        public static IEnumerator EmeraldViper(IGameCard this_)
        {
            if (BNorm)
            {
                yield return MB.StartCoroutine(ChangeAffiliation(this_));
            }
            else
            {
                RWUtils.RunSimCoroutine(ChangeAffiliation(this_));
            }
        }

        /// <summary>
        /// Adds each influenceable card's active-gain value to that card, as DiscipleOfBurarum
        /// does. Here the effect starts inside the loop, and a single 1 s wait comes at the end.
        /// </summary>
        public static IEnumerator SianitNightkeeper(IGameCard this_)
        {
            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

            for (int i = 0; i < influenceableCards_.Count; i++)
            {
                IGameCard dCard_ = influenceableCards_[i];
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SianitNightkeeperEffect, dCard_);
                }
                GameActions.AddPowerPointsToCard(this_, dCard_, GameCardFunctions.GetPowerPointsWithActiveGainOnly(dCard_), true);
            }
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }
            GameActions.EndTurn();

            yield break;
        }

        /// <summary>
        /// Adds twice a random influenceable card's power points to that card, rounded up: a card
        /// at 3 gets +6, and one at -2 gets -4.
        /// </summary>
        public static IEnumerator VoodooMagic(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.VoodooMagicTintin, this_);
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.VoodooMagic, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                yield return CoroutinesYieldsCollection.GetForDuration(1.85f);
            }
            List<IGameCard> influenceableCards_ = Ability.GetAbilityInfluenceableCards(this_);

            IGameCard randomCard_ = AbilityLogic.GetRandomCard(this_, influenceableCards_, null, false);

            if (randomCard_ != null)
            {
                GameActions.AddPowerPointsToCard(this_, randomCard_, Mathf.CeilToInt(GameCardFunctions.GetPowerPoints(randomCard_) * 2f), true);
            }
            GameActions.EndTurn();

            yield break;
        }

    }

    /// <summary>
    /// Pairs a card with a battlefield section as two public mutable fields, and the constructor
    /// assigns both.
    /// </summary>
    public struct OwnerCardSectionTuple
    {
        public IGameCard card;
        public IBattleFieldSection section;

        public OwnerCardSectionTuple(IGameCard card, IBattleFieldSection section)
        {
            this.card = card;
            this.section = section;
        }
    }
}
