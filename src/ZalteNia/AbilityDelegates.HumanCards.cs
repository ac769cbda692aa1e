/*
 * Ability handlers for Human cards, each a coroutine that takes the acting card, applies its
 * effect through GameActions, and then either ends the turn itself or hands control to a click or
 * selection routine (TryClickCard, TryClickSection, ShowOpponentDeck, the graveyard prompts).
 * Visual effects and waits run only when BNorm is true. When BNorm is false the same game-state
 * calls run without delays, and nested coroutines are driven through RWUtils.RunSimCoroutine
 * instead of being yielded. Several handlers pick a random card from
 * Ability.GetAbilityInfluenceableCards and play it, and PlayCardFromDeck is shared by those that
 * place a deck card on the battlefield or cast it as a spell. When no card qualifies, most of
 * these handlers end the turn, sometimes after showing a no-cards effect.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ZalteNia
{
    public static partial class AbilityDelegates
    {
        /// <summary>
        /// Casts a random influenceable card as a spell. When no card qualifies, the turn ends
        /// instead. In BNorm mode the hero effect, a 0.5 s pause, a 1 s pause, the reveal and a 2 s
        /// pause all come before the spell resolves.
        /// </summary>
        public static IEnumerator ArchmageLeshar(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(
                    VisualEffectsManager.VisualEffectType.ArchmageLeshar,
                    OwnerTools.GetActiveHero(this_.Player).HeroCard, null, this_.Player);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
            }

            // The whole branch below depends only on whether this list is empty; its contents come
            // from the ability's influence rules.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            // Play a card from the deck
            if (cards_.Count > 0)
            {
                IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);
                // The flag is set on the card as picked, before GetOrCreateMB in the BNorm branch
                // may replace what card_ refers to.
                card_.BDrawnFromDeck = true;

                if (BNorm)
                {
                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(1f);

                    // From here on card_ holds the object GetOrCreateMB returns, so the history
                    // entry, the reveal and the spell play all use that object.
                    card_ = card_.GetOrCreateMB();

                    GameActions.AddPlayedSpellFromDeckToMatchHistory(this_, card_);
                    GameActions.SendToShowBeforeGo(card_);

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }

                // Runs in both modes. In BNorm mode it follows the 1 s and 2 s waits, so the spell
                // resolves about 3 s after the pick.
                GameActions.PlayCardSpell(card_);
            }

            // Surrender with no effect
            else
            {
                if (BNorm)
                {
                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(2.5f);

                    GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, null, null, this_.Player
                        );
                }

                // With no candidate this is the only way the handler finishes, so the turn cannot
                // stay open.
                GameActions.EndTurn();
            }
        }

        /// <summary>
        /// Picks a random influenceable card and delegates its placement to PlayCardFromDeck. It
        /// passes separate effect types for the acting player and the opponent, plus a 2.5 s delay.
        /// Without BNorm it drives the plain call, so no effect and no delay.
        /// </summary>
        public static IEnumerator GeneralJandor(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            // Send a card from the deck to the Battlefield
            if (cards_.Count > 0)
            {
                IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);

                if (BNorm)
                {
                    yield return PlayCardFromDeck(this_, card_,
                        VisualEffectsManager.VisualEffectType.GeneralJandorEffect,
                        VisualEffectsManager.VisualEffectType.GeneralJandorEffectOpponent, 2.5f
                        );
                }
                else
                {
                    RWUtils.RunSimCoroutine(PlayCardFromDeck(this_, card_));
                }

            }

            // Surrender with no effect
            else
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, null, null, this_.Player
                    );
                }

                GameActions.EndTurn();
            }
        }

        /// <summary>
        /// Puts a card pulled from the deck where it belongs. A unit goes to the section of this_'s
        /// player's battlefield that matches its MyAffiliation. Any other card is revealed and cast
        /// with PlayCardSpell. For units the follow-up is queued on ExtraNextSetDropZoneOnFinish,
        /// so it runs when SetDropZone finishes moving the card: either playing it as a draw or
        /// ending the turn.
        /// </summary>
        public static IEnumerator PlayCardFromDeck(
            IGameCard this_, IGameCard card_, VisualEffectsManager.VisualEffectType myCardEffect_ = VisualEffectsManager.VisualEffectType.None,
            VisualEffectsManager.VisualEffectType opponentCardEffect_ = VisualEffectsManager.VisualEffectType.None,
            float effectDelay_ = 0f
            )
        {
            // A missing source or card ends the turn at once, so a caller never receives a
            // coroutine that leaves the turn open.
            if (this_.IsNull("1") || card_.IsNull("2"))
            {
                GameActions.EndTurn();
                yield break;
            }

            if (card_.IsUnit())
            {
                // The section is looked up on the battlefield of this_'s player, not of the card's
                // previous owner, using the card's own affiliation.
                IBattleFieldSection section_ = OwnerTools.GetBattleField(this_.Player)
                    .GetSection(card_.MyAffiliation);

                // The entrance effect and its delay happen only if the card has room. If this_'s
                // player is RWUtils.Me and a mine-effect was given, that effect is used; otherwise
                // opponentCardEffect_ is used if set. Scouting passes neither, so neither an
                // effect nor a delay occurs.
                if (BNorm && card_.GetCanBePlacedOnTheBattleField())
                {
                    if (this_.Player == RWUtils.Me && myCardEffect_ != VisualEffectsManager.VisualEffectType.None)
                        GameActions.ActivateVisualEffect(myCardEffect_, null, null, this_.Player);
                    else if (opponentCardEffect_ != VisualEffectsManager.VisualEffectType.None)
                        GameActions.ActivateVisualEffect(opponentCardEffect_, null, null, this_.Player);

                    if (effectDelay_ > 0f && BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(effectDelay_);
                }

                // The lambda below captures the variable card_, and card_ is not reassigned after
                // this point, so the queued play acts on this object.
                if (BNorm)
                    card_ = RWUtils.GetOrCreateMB(card_);

                // The capacity check is made again here, and its result picks which follow-up is
                // registered for the end of the drop.
                if (card_.GetCanBePlacedOnTheBattleField())
                {
                    // Runs once SetDropZone finishes. It marks the card as drawn from the deck and
                    // plays it with the Draw play type.
                    card_.ExtraNextSetDropZoneOnFinish += () =>
                    {
                        card_.BDrawnFromDeck = true;
                        GameActions.PlayCard(card_, PlayCardFromAbilityType.Draw);
                    };
                }
                else
                {
                    // With no room, finishing the drop only ends the turn.
                    card_.ExtraNextSetDropZoneOnFinish += GameActions.EndTurn;
                }

                // If the section is not valid the card is never moved, so the queued EndTurn is
                // unsubscribed and the turn is ended directly instead.
                if (section_.IsValid("475 " + card_.MyAffiliation))
                {
                    GameActions.SetDropZone(this_, card_, section_.ID, true);
                }
                else
                {
                    card_.ExtraNextSetDropZoneOnFinish -= GameActions.EndTurn;
                    GameActions.EndTurn();
                }
            }
            else
            {
                // Non-unit path, with the same timing as ArchmageLeshar: 1 s, history entry,
                // reveal, 2 s, then the spell.
                if (BNorm)
                {
                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(1f);

                    card_ = RWUtils.GetOrCreateMB(card_);

                    GameActions.AddPlayedSpellFromDeckToMatchHistory(this_, card_);
                    GameActions.SendToShowBeforeGo(card_);

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }

                // Unlike ArchmageLeshar, the flag is set after the possible GetOrCreateMB swap, on
                // the object that is then cast.
                card_.BDrawnFromDeck = true;
                GameActions.PlayCardSpell(card_);
            }
        }

        /// <summary>
        /// After a 3 s hero effect, takes one random influenceable card, moves it to this_'s
        /// player, and casts it as a spell. With no candidate, a no-cards effect is shown on the
        /// opponent's side and the turn ends.
        /// </summary>
        public static IEnumerator TheProphetess(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(
                    VisualEffectsManager.VisualEffectType.TheProphetessAbility,
                    OwnerTools.GetActiveHero(this_.Player).HeroCard);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(3f);
            }

            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            // Play an opponent's card from the deck
            if (cards_.Count > 0)
            {
                IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);

                if (BNorm)
                {
                    card_ = card_.GetOrCreateMB();

                    // The explicit cast requires the GetOrCreateMB result to be a GameCard, or it
                    // throws InvalidCastException.
                    GameActions.SendToShowBeforeGo((GameCard) card_);

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }

                // Ownership changes before PlayCardSpell, so the spell is cast as the card of the
                // player who triggered the ability.
                GameActions.SetOwner(this_, card_, this_.Player, true);
                card_.BDrawnFromDeck = true;
                GameActions.PlayCardSpell(card_);
            }

            // Surrender with no effect
            else
            {
                if (BNorm)
                {
                    // The no-cards effect is attached to the opponent rather than to this_'s
                    // player.
                    GameActions.ActivateVisualEffect(
                            VisualEffectsManager.VisualEffectType.NoCardsLeftEffect,
                            null, null, OwnerTools.GetOpponent(this_.Player)
                        );
                }

                GameActions.EndTurn();
            }
        }

        public static IEnumerator Banishment(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Banishment, null, null, this_.Player);
                yield return CoroutinesYieldsCollection.GetForDuration(2f);
            }

            // The section-click routine runs on its own; this coroutine ends right after starting
            // it and does not end the turn itself.
            TryClickSection(this_);
        }

        /// <summary>
        /// Passes a two-entry array, both 110, in the position where DreamCatcher passes three
        /// copies of its own ID. The turn is not ended here.
        /// </summary>
        public static IEnumerator CoveringFire(IGameCard this_)
        {
            ActivateMyBattleFormation(this_, true, new int[] {110, 110});
            yield break;
        }

        public static IEnumerator DreamCatcher(IGameCard this_)
        {
            // Offers the three battle formation options; the click handler places this card on
            // the row of the chosen option (1 Strength, 2 Agility, 3 Intelligence).
            ActivateMyBattleFormation(this_, true, this_.ID, this_.ID, this_.ID);
            yield break;
        }

        /// <summary>
        /// The ability itself only adds a history entry and ends the turn. Everything before that
        /// is the entrance animation, played only when BShowEnteringVisualEffect is set: dust off,
        /// card hidden for the 5 s effect, then shown with a 0.5 s pause.
        /// </summary>
        public static IEnumerator RhangerTheArchon(IGameCard this_)
        {
            if (BNorm)
            {
                // A direct cast, unlike the checked Cast used by Assassinate and Cleric. In BNorm
                // mode this_ must be a GameCard, or the cast throws.
                GameCard mbThis_ = (GameCard) this_;

                if (mbThis_.BShowEnteringVisualEffect)
                {
                    GameActions.EnableDustEffect(mbThis_, false);

                    GameActions.HideCard(mbThis_);

                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.RhangertheArchon,
                        mbThis_);

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(5f);

                    GameActions.ShowCard(mbThis_);

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }
            }

            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.EndTurn();
        }

        /// <summary>
        /// With 3 or more influenceable cards the card adds 5 power to itself. For example, 3 cards
        /// gives +5, while 2 cards gives nothing. The turn ends either way.
        /// </summary>
        public static IEnumerator CaptainScourge(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (cards_.Count >= 3)
                GameActions.AddPowerPointsToCard(this_, this_, 5);

            GameActions.EndTurn();
            yield break;
        }

        /// <summary>
        /// Grants this card a random unit ability, with no filter, and then plays the card again
        /// with the SetAbility play type, so the new ability goes through the play path. In BNorm
        /// mode the granted card is presented between a 0.5 s and a 1.5 s pause.
        /// </summary>
        public static IEnumerator Alchemist(IGameCard this_)
        {
            Ability.Params abilityParams_ = AbilityLogic.GetRandomUnitParams(this_);
            // The ability's id is looked up as a card id, and the id of that copy is what
            // SetAbility receives.
            Card.Params cardParams_ = Card.Params.GetCopyByID(abilityParams_.id);

            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TheAlchemist,
                    this_);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);

                GameActions.ShowGrantedAbilityPresentorCard(cardParams_,
                GrantedAbilityPresentorCard.EffectType.Alchemist);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
            }

            GameActions.SetAbility(this_, this_, cardParams_.id, true);
            GameActions.PlayCard(this_, PlayCardFromAbilityType.SetAbility);
        }

        /// <summary>
        /// Returns Blacksmith's enumerator itself rather than yielding it, so the caller iterates
        /// the Blacksmith coroutine directly.
        /// </summary>
        public static IEnumerator Armorsmith(IGameCard this_)
        {
            // Armorsmith is the Blacksmith's variant (it shares its voice lines and its place in
            // Constants.GainAbilityAndPlayIt): it gains a random Humans ability and plays it.
            return Blacksmith(this_);
        }

        /// <summary>
        /// Replaces this card's ability with a different random Humans ability and plays the card
        /// again with the SetAbility play type. Each lookup that comes back null ends the turn, so
        /// the turn never stays open.
        /// </summary>
        public static IEnumerator Blacksmith(IGameCard this_)
        {
            // The filter keeps only Humans abilities other than the card's current one, so a roll
            // can never return the ability it already has.
            Ability.Params abilityParams_ = AbilityLogic.GetRandomUnitParams(this_,
                dParams_ => dParams_.race == Card.Race.Humans && dParams_.id != this_.MyAbility.ID);

            if (abilityParams_.IsNull("508"))
            {
                GameActions.EndTurn();
                yield break;
            }

            Card.Params cardParams_ = Card.Params.GetCopyByID(abilityParams_.id);

            if (cardParams_.IsNull("516"))
            {
                GameActions.EndTurn();
                yield break;
            }

            // Presentation in BNorm mode: a 2 s wait, the granted-ability card, then 4 s more
            // before the ability is set.
            if (BNorm)
            {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);

                GameActions.ShowGrantedAbilityPresentorCard(cardParams_,
                    GrantedAbilityPresentorCard.EffectType.Blacksmith);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(4f);
            }

            GameActions.SetAbility(this_, this_, cardParams_.id, true);

            if (RWDebug.IsDebug)
            {
                RWDebug.GameStory(this_, this_, "Blacksmith " + cardParams_.name);
            }

            // Checked after SetAbility, because playing the card below needs the newly set ability
            // to be present.
            if (this_.MyAbility.IsNull("536"))
            {
                GameActions.EndTurn();
                yield break;
            }

            GameActions.PlayCard(this_, PlayCardFromAbilityType.SetAbility);
        }

        public static IEnumerator TheMountainKeeper(IGameCard this_)
        {
            ShowOpponentHand(this_, 3, null, false, null, false);
            yield break;
        }

        /// <summary>
        /// Takes ownership of one random influenceable card. If it then fits on a battlefield
        /// section, that section is refreshed. Otherwise the card is sent to the graveyard with
        /// NoPlaceInDestinationFromBattleField.
        /// </summary>
        public static IEnumerator GuildMaster(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (BNorm)
            {
                // The effect starts before the pick and is shown even when there is no card to
                // take.
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Guildmaster, this_);
            }

            if (cards_.Count > 0)
            {
                IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);
                GameActions.SetOwner(this_, card_, this_.Player, true);

                if (card_.GetCanBePlacedOnTheBattleField())
                {
                    GameActions.RefreshBattleFieldSection(card_);
                }
                else
                {
                    GameActions.SendToGraveyard(this_, card_, true,
                        DeathReason.NoPlaceInDestinationFromBattleField);
                }
            }

            // The 3 s wait covers the effect whether or not a card was taken.
            if (BNorm)
                yield return CoroutinesYieldsCollection.GetForDuration(3f);

            GameActions.EndTurn();
        }

        public static IEnumerator Innkeeper(IGameCard this_)
        {
            // Runs the passive handler once in active mode; it records the activation and ends
            // the turn, and the passive pass adds the power from then on.
            if (BNorm)
                yield return AbilityPassiveDelegates.Innkeeper(this_, true);
            else
                RWUtils.RunSimCoroutine(AbilityPassiveDelegates.Innkeeper(this_, true));
        }

        public static IEnumerator GryphonRider(IGameCard this_)
        {
            // Even a zero-length wait is a yield, which in a Unity coroutine defers the remaining
            // steps to a later frame.
            if (BNorm)
                yield return CoroutinesYieldsCollection.GetForDuration(0);

            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.SetBWorkInActivePassToo(this_, true);
            GameActions.EndTurn();
        }

        /// <summary>
        /// Clears weather and Unhallowed Ground from this_'s player's sections. In BNorm mode their
        /// visual effects are destroyed first, followed by a 4 s wait. The section flags are then
        /// reset in both modes.
        /// </summary>
        public static IEnumerator ManaShield(IGameCard this_)
        {
            // The history entry is added before any visuals, so it is recorded in both modes.
            GameActions.AddToHistoryForAbilityActivation(this_);

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1f);

                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ManaShield);

                GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.Blizzard,
                    null, null, this_.Player);

                GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.Firewall,
                    null, null, this_.Player);

                GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.Thunderstorm,
                    null, null, this_.Player);

                // Only sections flagged with Unhallowed Ground get a destroy call, one per flagged
                // section.
                foreach (BattleFieldSection section_ in this_.Player.GetBattleField().GetSections().Values)
                {
                    if (section_.BHaveUnhallowedGroundOnMe)
                    {
                        GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.UnhallowedGround,
                            null, null, this_.Player, section_);
                    }
                }

                yield return CoroutinesYieldsCollection.GetForDuration(4);
            }

            // The flags are cleared only after the visuals, because the loop above reads
            // BHaveUnhallowedGroundOnMe to find which sections to clean.
            this_.Player.GetBattleField().GetSections().ForEachValue(dSection_ =>
            {
                dSection_.BHaveUnhallowedGroundOnMe = false;
                dSection_.BHaveWeatherAbilityOnMe = false;
            });

            GameActions.EndTurn();
        }

        public static IEnumerator Enervation(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        public static IEnumerator WitchsCurse(IGameCard this_)
        {
            // The click handler of this ability does the work and ends the turn.
            TryClickCard(this_);
            yield break;
        }

        public static IEnumerator DarkHatred(IGameCard this_)
        {
            // The click handler of this ability does the work and ends the turn.
            TryClickCard(this_);
            yield break;
        }

        public static IEnumerator SneakAttack(IGameCard this_)
        {
            // The click handler of this ability does the work and ends the turn.
            TryClickCard(this_);
            yield break;
        }

        /// <summary>
        /// Replays the active hero's command. It ends the turn without effect if there is no hero,
        /// if the hero card has one excluded ID, or if the hero's ability is not active.
        /// </summary>
        public static IEnumerator NephilimOfficer(IGameCard this_)
        {
            IGameCard heroCard_ = OwnerTools.GetActiveHero(this_.Player).HeroCard;

            if (heroCard_.IsNull("720"))
            {
                GameActions.EndTurn();
                yield break;
            }

            if (heroCard_.ID == 2263)
            {
                GameActions.EndTurn();
                yield break;
            }
            
            // Only an active hero ability leads to the hero card being played with the Command
            // play type. The short shake and the 0.7 s and 0.3 s waits are BNorm-only lead-ins.
            if (heroCard_.MyAbility.Get(x => x.IsActive))
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NephilimOfficer, this_);

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(0.7f);

                    GameActions.ShakeBoard(0.02f, 0f, 0f, 0.0005f, 0.1f, 1f);

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
                }

                GameActions.PlayCard(heroCard_, PlayCardFromAbilityType.Command);
            }
            else
            {
                GameActions.EndTurn();
            }
        }

        public static IEnumerator GorgaFighter(IGameCard this_)
        {
            // Runs the passive handler once in active mode; the passive pass adds +1 to each
            // influenced card from then on.
            if (BNorm)
                yield return AbilityPassiveDelegates.GorgaFighter(this_, true);
            else
                RWUtils.RunSimCoroutine(AbilityPassiveDelegates.GorgaFighter(this_, true));
        }

        /// <summary>
        /// With no candidate, a no-cards effect and 0.5 s wait come first in BNorm mode, and then
        /// the turn ends. Otherwise Scouting shows its own effect and waits 0.8 s before picking.
        /// No effect types are passed to PlayCardFromDeck, so that routine adds no entrance effect
        /// or delay of its own.
        /// </summary>
        public static IEnumerator Scouting(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            // Surrender with no effect
            if (cards_.Count == 0)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, null, null, this_.Player
                    );

                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }

                GameActions.EndTurn();
            }
            else
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.Scouting, null, null, this_.Player
                    );

                    yield return CoroutinesYieldsCollection.GetForDuration(0.8f);
                }

                IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);

                if (BNorm)
                {
                    yield return PlayCardFromDeck(
                        this_, card_
                        );
                }
                else
                {
                    RWUtils.RunSimCoroutine(PlayCardFromDeck(this_, card_));
                }
            }
        }

        public static IEnumerator Assassinate(IGameCard this_)
        {
            if (BNorm)
            {
                // The checked cast result is tested before use, so if the cast yields nothing the
                // entrance is skipped and the click step still runs.
                GameCard mbThis_ = this_.Cast<GameCard>("1");

                if (mbThis_ && mbThis_.BShowEnteringVisualEffect)
                {
                    GameActions.EnableDustEffect(mbThis_, false);
                    GameActions.HideCard(mbThis_);

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);

                    if (BNorm)
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AssassinEntrance,
                            this_);

                    GameActions.ShakeBoard(0.02f, 0f, 0f, 0.0005f, 0.1f, 1f);

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(0.7f);

                    GameActions.ShowCard(mbThis_);
                }
            }

            // The coroutine ends right after starting the click step, and the turn is left to the
            // click handling.
            TryClickCard(this_, null, null, null);
        }

        public static IEnumerator LightningBolt(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        /// <summary>
        /// In BNorm mode it waits 1 s and shows the Baduna effect on each influenceable card. It
        /// then runs the passive handler in active mode, yielding it or running it through
        /// RunSimCoroutine, as Innkeeper and GorgaFighter do.
        /// </summary>
        public static IEnumerator BadunaWarrior(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1);

                foreach (IGameCard card_ in cards_)
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Baduna, card_);
            }

            if (BNorm)
                yield return AbilityPassiveDelegates.BadunaWarrior(this_, true);
            else
                RWUtils.RunSimCoroutine(AbilityPassiveDelegates.BadunaWarrior(this_, true));
        }

        public static IEnumerator DeadlyArcher(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        public static IEnumerator DeathFromAbove(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        public static IEnumerator FacelessKnight(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        public static IEnumerator MasterTamer(IGameCard this_)
        {
            if (BNorm)
                yield return AbilityPassiveDelegates.MasterTamer(this_, true);
            else
                RWUtils.RunSimCoroutine(AbilityPassiveDelegates.MasterTamer(this_, true));
        }

        /// <summary>
        /// Pulls the top card of this_'s player's deck. A unit is dropped on its fitting section
        /// and played as a draw if that section had room. Any other card goes to the hand and the
        /// turn ends.
        /// </summary>
        public static IEnumerator LoreMaster(IGameCard this_)
        {
            if (OwnerTools.GetDeck(this_.Player).Cards.Count == 0)
            {
                GameActions.EndTurn();
                yield break;
            }

            // The top card at index 0 is taken, not a random one, and only after the empty check
            // above.
            IGameCard card_ = OwnerTools.GetDeck(this_.Player).Cards[0];

            if (BNorm)
            {
                GameActions.ActivateEffectFromTo(this_, this_,
                    VisualEffectsManager.VisualEffectType.LoreMaster, this_.Player);
            }

            if (BNorm)
                yield return CoroutinesYieldsCollection.GetForDuration(0.4f);

            if (BNorm)
                card_ = card_.GetOrCreateMB();

            if (card_.IsUnit())
            {
                if (BNorm)
                    GameActions.SetGrantedAbilityPresentorCardForEnlargedCard(this_, card_.ID);

                IBattleFieldSection section_ = card_.GetFittingBattleFieldSection();

                if (section_.IsNull("755"))
                {
                    GameActions.EndTurn();
                    yield break;
                }

                // Room is read before SetDropZone and used only after the 4 s wait, so the
                // decision reflects the section as it was before the move.
                bool bCanBePlacedOn_ = section_.GetCanBePlacedOn();

                GameActions.SetDropZone(this_, card_, section_.ID, true);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(4f);

                // With no room the card is still dropped, but it is not marked drawn or played,
                // and the turn ends.
                if (!bCanBePlacedOn_)
                {
                    GameActions.EndTurn();
                    yield break;
                }

                card_.BDrawnFromDeck = true;

                GameActions.PlayCard(card_, PlayCardFromAbilityType.Draw);
            }
            else
            {
                // In BNorm mode the card is revealed and followed by a 2 s wait only when the hand
                // is full. SetDropZone to the hand is called either way.
                if (BNorm && OwnerTools.GetHand(this_.Player).GetIsFull())
                {
                    GameActions.SendToShowBeforeGo(card_);

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }

                GameActions.SetDropZone(this_, card_, OwnerTools.GetHand(this_.Player).ID, true);

                GameActions.EndTurn();
            }
        }

        /// <summary>
        /// Entrance timing in BNorm mode when BShowEnteringVisualEffect is set: 0.65 s hidden,
        /// effect, 1.42 s, card shown with a shake, then 0.5 s. That is about 2.57 s before the
        /// graveyard pick from this_'s own player starts.
        /// </summary>
        public static IEnumerator Cleric(IGameCard this_)
        {
            if (BNorm)
            {
                GameCard mbThis_ = this_.Cast<GameCard>("1");
                if (mbThis_ && mbThis_.BShowEnteringVisualEffect)
                {
                    GameActions.EnableDustEffect(mbThis_, false);
                    GameActions.HideCard(mbThis_);

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(0.65f);

                    if (BNorm)
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ClericEntrance,
                            this_);

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(1.42f);

                    GameActions.ShowCard(mbThis_);
                    GameActions.ShakeBoard(0.02f, 0f, 0f, 0.0005f, 0.1f, 1f);

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }
            }

            if (BNorm)
                yield return ResurrectGeneric(this_, this_.Player);
            else
                RWUtils.RunSimCoroutine(ResurrectGeneric(this_, this_.Player));
        }

        /// <summary>
        /// Waits 1.2 s in BNorm mode, then starts the pick from this_'s own player's graveyard.
        /// </summary>
        public static IEnumerator Resurrection(IGameCard this_)
        {
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
            }

            if (BNorm)
                yield return ResurrectGeneric(this_, this_.Player);
            else
                RWUtils.RunSimCoroutine(ResurrectGeneric(this_, this_.Player));
        }

        public static IEnumerator HowlingCall(IGameCard this_)
        {
            if (BNorm)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }

            // The pick is made from the opponent's graveyard.
            if (BNorm)
                yield return ResurrectGeneric(this_, OwnerTools.GetOpponent(this_.Player));
            else
                RWUtils.RunSimCoroutine(ResurrectGeneric(this_, OwnerTools.GetOpponent(this_.Player)));
        }

        /// <summary>
        /// Lets this_'s player pick a card to summon from the graveyard of fromPlayer_: its own
        /// graveyard or the opponent's. The click handler of the ability summons the picked card.
        /// </summary>
        public static IEnumerator ResurrectGeneric(IGameCard this_, UserObject.Owner fromPlayer_)
        {
            // The player picks a card from the graveyard of fromPlayer_; the click handler of the
            // ability summons it.
            return fromPlayer_ == this_.Player
                ? AskForGraveyardCardToSummon_Start(this_)
                : AskForGraveyardCardToSummon_ForOpponent_Start(this_);
        }

        /// <summary>
        /// Adds each influenceable card's active-gain power to it a second time, but only when
        /// this_'s player has strictly more battlefield cards than the opponent. Equal counts, such
        /// as 4 against 4, give nothing. The turn ends either way.
        /// </summary>
        public static IEnumerator OverwhelmingForce(IGameCard this_)
        {
            bool bMeHaveMore_ = this_.Player.GetBattleField().GetCards().Count >
                                this_.Player.GetOpponent().GetBattleField().GetCards().Count;

            if (bMeHaveMore_)
            {
                List<IGameCard> summonedCards_ = Ability.GetAbilityInfluenceableCards(this_);

                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(
                        VisualEffectsManager.VisualEffectType.OverwhelmingForceEffect);

                    yield return CoroutinesYieldsCollection.GetForDuration(2);
                }

                // Only positive values count. A card at 3 gains 3 more, while a card at 0 or below
                // is skipped.
                foreach (IGameCard c in summonedCards_)
                {
                    if (c.GetPowerPointsWithActiveGainOnly() > 0)
                        GameActions.AddPowerPointsToCard(this_, c, c.GetPowerPointsWithActiveGainOnly());
                }
            }

            GameActions.EndTurn();
        }

        /// <summary>
        /// An empty candidate list ends the turn. Otherwise the player clicks through TryClickCard,
        /// and onSuccess_ then moves every candidate to the middle.
        /// </summary>
        public static IEnumerator Ambassador(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (cards_.Count == 0)
            {
                GameActions.EndTurn();

                yield break;
            }

            // Runs after a successful click. Each candidate is unflipped and sent to the middle
            // under its own player.
            Action onSuccess_ = () =>
            {
                for (int i = 0; i < cards_.Count; ++i)
                {
                    IGameCard card_ = cards_[i];

                    if (BNorm)
                    {
                        var mbCard_ = card_.GetAsMB();

                        GameActions.SetFlippedCard(mbCard_, false);

                        GameActions.SendToMiddle(mbCard_, true, mbCard_.Player);

                        mbCard_.RefreshMyVisualEffects();

                        // In BNorm mode the list entry is replaced by its GetAsMB object. cards_
                        // is the same list passed to TryClickCard below, so the replacement is
                        // visible through that reference.
                        cards_[i] = mbCard_;

                        // Glows are refreshed after each card is moved, not once at the end.
                        GameCard.RefreshMiddleGridsGlows();
                    }
                    else
                    {
                        GameActions.SendToMiddle(card_, true, card_.Player);
                    }
                }
            };

            TryClickCard(this_, null, onSuccess_, cards_);
        }

        public static IEnumerator MortarTeam(IGameCard this_)
        {
            // Works through its passive (AbilityPassiveDelegates.MortarTeam), which takes 2 power
            // from a random card on each of its owner's turns; the activation only records it and
            // ends the turn.
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.EndTurn();
            yield break;
        }

        public static IEnumerator Soothsayer(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        public static IEnumerator Doomcaller(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        public static IEnumerator ArmedForBattle(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        public static IEnumerator LogisticOfficer(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        public static IEnumerator Marksman(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        /// <summary>
        /// After the launch effect, shows cards from the opponent's deck filtered to spells. The
        /// kept cards go to OnKeptOnMiddle_TryAction, which adds a sound and glow in BNorm mode and
        /// then starts a click limited to those cards.
        /// </summary>
        public static IEnumerator ManaLeech(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ManaLeechLaunch,
                    this_, this_, this_.Player);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);
            }

            // A local function closing over this_, so ShowOpponentDeck can call it later with only
            // the kept cards.
            void OnKeptOnMiddle_TryAction(List<IGameCard> dCards_)
            {
                if (BNorm)
                {
                    GameActions.FadeSoundIn(SoundsViaNetworkManager.SoundType.ManaLeech_CardDeckLoop_SFX, 0.5f);

                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ManaLeechCardGlow,
                        this_, this_, this_.Player);
                }

                TryClickCard(this_, null, null, dCards_);
            }

            void OnNoCards_Message()
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, null,
                    null, OwnerTools.GetOpponent(this_.Player));
            }

            // Left null when BNorm is false, so in that mode ShowOpponentDeck gets no callback for
            // the empty case and no no-cards effect is shown.
            System.Action onNoCards_ = null;

            if (BNorm)
                onNoCards_ = OnNoCards_Message;

            ShowOpponentDeck(this_, 3,
                card_ => card_.IsSpell(), true, OnKeptOnMiddle_TryAction, true, onNoCards_
            );
        }

        public static IEnumerator Transcendence(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        /// <summary>
        /// Shows the effect and a 1.2 s wait in BNorm mode before the graveyard pick.
        /// </summary>
        public static IEnumerator LazarusTheArchlich(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.LazarusTheArchlich, this_);
                yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
            }

            // Same graveyard choice as Resurrection.
            if (BNorm)
                yield return ResurrectGeneric(this_, this_.Player);
            else
                RWUtils.RunSimCoroutine(ResurrectGeneric(this_, this_.Player));
        }

        /// <summary>
        /// Starts a click with the same call as the other one-liners, but with two trailing false
        /// arguments. The turn is not ended here.
        /// </summary>
        public static IEnumerator Necromancer(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }
    }
}
