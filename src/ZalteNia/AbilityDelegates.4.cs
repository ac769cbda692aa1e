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
        /// Every visual effect, wait and GetOrCreateMB call in this file is gated on this flag.
        /// When it is false, the same game logic runs with no presentation, which is how background
        /// simulation skips animations. The property is read again on each access, so each nested
        /// check sees the value at that moment.
        /// </summary>
        private static bool BNorm => dontusePlutonixBNorm;

        /// <summary>
        /// Plays a random influenceable card from the deck as a spell. If there is none, it shows
        /// the no-cards effect and ends the turn.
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

            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            // Play a card from the deck
            if (cards_.Count > 0)
            {
                IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);
                card_.BDrawnFromDeck = true;

                if (BNorm)
                {
                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(1f);

                    // From here card_ may refer to a different object. The history entry, the
                    // preview and the play all use it.
                    card_ = card_.GetOrCreateMB();

                    GameActions.AddPlayedSpellFromDeckToMatchHistory(this_, card_);
                    GameActions.SendToShowBeforeGo(card_);

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }

                // This branch never calls EndTurn. Only the empty branch ends the turn in this
                // method.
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

                GameActions.EndTurn();
            }
        }

        public static IEnumerator GeneralJandor(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            // Send a card from the deck to the Battlefield
            if (cards_.Count > 0)
            {
                IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);

                if (BNorm)
                {
                    // When animating, this waits for the whole placement with the side-specific
                    // effects and a 2.5 s delay.
                    yield return PlayCardFromDeck(this_, card_,
                        VisualEffectsManager.VisualEffectType.GeneralJandorEffect,
                        VisualEffectsManager.VisualEffectType.GeneralJandorEffectOpponent, 2.5f
                        );
                }
                else
                {
                    // In simulation, the same placement runs through RunSimCoroutine without
                    // effects or delay and is not yielded here.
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
        /// Places a unit from the deck into this_.Player's battlefield section for its affiliation,
        /// or shows and plays a spell. Effects and effectDelay_ apply only while animating, and
        /// simulated callers pass none. Each path ends the turn, sets a drop zone or plays the
        /// spell.
        /// </summary>
        public static IEnumerator PlayCardFromDeck(
            IGameCard this_, IGameCard card_, VisualEffectsManager.VisualEffectType myCardEffect_ = VisualEffectsManager.VisualEffectType.None,
            VisualEffectsManager.VisualEffectType opponentCardEffect_ = VisualEffectsManager.VisualEffectType.None,
            float effectDelay_ = 0f
            )
        {
            // If either card is null, the turn ends and nothing is placed or played.
            if (this_.IsNull("1") || card_.IsNull("2"))
            {
                GameActions.EndTurn();
                yield break;
            }

            if (card_.IsUnit())
            {
                // The section is looked up by the drawn card's affiliation, not by this_'s.
                IBattleFieldSection section_ = OwnerTools.GetBattleField(this_.Player)
                    .GetSection(card_.MyAffiliation);

                // Effects play only for a card that can be placed. Otherwise the card goes to the
                // drop-zone step with no delay.
                if (BNorm && card_.GetCanBePlacedOnTheBattleField())
                {
                    // If this_ belongs to RWUtils.Me but no own effect was given, the else branch
                    // still shows opponentCardEffect_ when one is set.
                    if (this_.Player == RWUtils.Me && myCardEffect_ != VisualEffectsManager.VisualEffectType.None)
                        GameActions.ActivateVisualEffect(myCardEffect_, null, null, this_.Player);
                    else if (opponentCardEffect_ != VisualEffectsManager.VisualEffectType.None)
                        GameActions.ActivateVisualEffect(opponentCardEffect_, null, null, this_.Player);

                    if (effectDelay_ > 0f && BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(effectDelay_);
                }

                // From here card_ may be a different reference, and the handlers below capture
                // this one.
                if (BNorm)
                    card_ = RWUtils.GetOrCreateMB(card_);

                if (card_.GetCanBePlacedOnTheBattleField())
                {
                    // The follow-up is attached to the card's ExtraNextSetDropZoneOnFinish event
                    // instead of running now. A placeable card is marked as drawn and played as a
                    // Draw, and any other card ends the turn.
                    card_.ExtraNextSetDropZoneOnFinish += () =>
                    {
                        card_.BDrawnFromDeck = true;
                        GameActions.PlayCard(card_, PlayCardFromAbilityType.Draw);
                    };
                }
                else
                {
                    card_.ExtraNextSetDropZoneOnFinish += GameActions.EndTurn;
                }

                if (section_.IsValid("475 " + card_.MyAffiliation))
                {
                    GameActions.SetDropZone(this_, card_, section_.ID);
                }
                else
                {
                    // No drop zone will be set for this card, so the EndTurn handler is removed,
                    // if it was added, before the turn is ended directly.
                    card_.ExtraNextSetDropZoneOnFinish -= GameActions.EndTurn;
                    GameActions.EndTurn();
                }
            }
            else
            {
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

                // Marked as drawn after the GetOrCreateMB swap, so the flag is set on the
                // reference that is played.
                card_.BDrawnFromDeck = true;
                GameActions.PlayCardSpell(card_);
            }
        }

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

                    // This cast only runs after GetOrCreateMB and only while animating.
                    GameActions.SendToShowBeforeGo((GameCard) card_);

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }

                // Ownership moves to this_.Player before the spell is played.
                GameActions.SetOwner(this_, card_, this_.Player);
                card_.BDrawnFromDeck = true;
                GameActions.PlayCardSpell(card_);
            }

            // Surrender with no effect
            else
            {
                if (BNorm)
                {
                    // The no-cards effect is shown for the opponent here, not for this_.Player.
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
                if (BNorm)
                {
                    if (this_.Player == RWUtils.Me)
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BanishmentEffect, null, null, this_.Player);
                    else
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BanishmentEffectOpponent, null, null, this_.Player);
                    
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }
            }

            List<IGameCard> opponentsCards_ = this_.Player.GetGraveyard().Cards;

            // Try to return an Action from the Opponent's Graveyard to their Hand
            if (opponentsCards_.Count > 0)
            {
                System.Predicate<IGameCard> actionPredicate = card_ => card_.IsSpell();

                // Only spells are offered. A graveyard holding only units ends the turn as if it
                // were empty.
                List<IGameCard> actions = opponentsCards_.Where(x => actionPredicate(x)).ToList();

                if (actions.Count > 0)
                {
                    // The spell list is passed twice together with its size, so three spells pass
                    // 3. ResurrectGeneric passes a fixed 2 instead.
                    GameActions.SimpleAcquireCard(this_, this_.Player, actions, actions, null, actions.Count);

                    // If the AlternativeCast trigger reports true, AfterBattleMagician is recorded
                    // instead of Banishment. ResurrectGeneric makes the same choice.
                    Ability.SetAbilityMisc(this_,
                        !this_.ProcessSpecialEvent(SpecialEventHandling.SpecialEvent.AlternativeCast, null, null, SpecialEventType.Trigger).ToBool()
                            ? AbilityAffectsID.Misc.Banishment
                            : AbilityAffectsID.Misc.AfterBattleMagician);

                    if (RWDebug.IsDebug)
                    {
                        RWDebug.GameStory(this_, null, outdebug => $"Setting ability misc on {outdebug}");
                    }

                    // This branch does not call EndTurn, unlike the two branches that find
                    // nothing.
                    if (BNorm)
                        yield return CoroutinesManager.StartRoutine(GameActions.ResolveAcquirement());
                }
                else
                {
                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(1.5f);

                    GameActions.EndTurn();
                }
            }
            else
            {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);

                GameActions.EndTurn();
            }
        }

        public static IEnumerator CoveringFire(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CoveringFireLaunch, this_, this_, this_.Player);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1.3f);
            }

            // DamageCalculation is processed before ModifyAttackOrder. This method never calls
            // EndTurn.
            this_.ProcessSpecialEvent(SpecialEventHandling.SpecialEvent.DamageCalculation,
                ProcessSpecialEvent_DamageCalculation, "440");

            this_.ProcessSpecialEvent(SpecialEventHandling.SpecialEvent.ModifyAttackOrder,
                SpecialEventHandling.NotAnOption, "441");
        }

        public static IEnumerator DreamCatcher(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Dreamcatcher, this_, this_, this_.Player);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1.3f);
            }

            // No EndTurn is called after the shield.
            GameActions.ApplyWizardsShield(this_);
        }

        public static IEnumerator RhangerTheArchon(IGameCard this_)
        {
            if (BNorm)
            {
                // The hard cast is inside the animated block, so simulation never reaches it.
                GameCard mbThis_ = (GameCard) this_;

                // The card stays hidden for the 5 s entrance effect and is shown again afterwards.
                // Without BShowEnteringVisualEffect, only the history entry and EndTurn run.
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

        public static IEnumerator CaptainScourge(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CaptainScourgeLaunch,
                    this_, this_, this_.Player);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1.3f);
            }

            TryClickCard(this_, null, TryModifyInfluencableCards_AllButHimself);

            // Removes this_ from the candidates so it cannot target itself.
            void TryModifyInfluencableCards_AllButHimself(List<IGameCard> cards_)
            {
                cards_.RemoveAll(x => x == this_);
            }
        }

        public static IEnumerator Alchemist(IGameCard this_)
        {
            // One random unit's id is used both for the presenter card and for the granted
            // ability.
            Ability.Params abilityParams_ = AbilityLogic.GetRandomUnitParams(this_);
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

            // The ability is set before PlayCard, so PlayCard runs with the granted ability.
            GameActions.SetAbility(this_, this_, cardParams_.id);
            GameActions.PlayCard(this_, PlayCardFromAbilityType.SetAbility);
        }

        public static IEnumerator Armorsmith(IGameCard this_)
        {
            if (BNorm)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ArmorsmithEffect, this_);
                    yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
                }
            }

            Armorsmith_Modify(this_);
            GameActions.EndTurn();
        }

        public static IEnumerator Blacksmith(IGameCard this_)
        {
            // Only Humans qualify, and never this_'s own ability ID, so Blacksmith cannot grant
            // itself.
            Ability.Params abilityParams_ = AbilityLogic.GetRandomUnitParams(this_,
                dParams_ => dParams_.race == Card.Race.Humans && dParams_.id != this_.MyAbility.ID);

            // If either lookup fails, the turn ends before anything is shown.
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

            if (BNorm)
            {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);

                GameActions.ShowGrantedAbilityPresentorCard(cardParams_,
                    GrantedAbilityPresentorCard.EffectType.Blacksmith);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(4f);
            }

            GameActions.SetAbility(this_, this_, cardParams_.id);

            if (RWDebug.IsDebug)
            {
                RWDebug.GameStory(this_, this_, "Blacksmith " + cardParams_.name);
            }

            // If SetAbility left no ability, the turn ends instead of playing the card.
            if (this_.MyAbility.IsNull("536"))
            {
                GameActions.EndTurn();
                yield break;
            }

            GameActions.PlayCard(this_, PlayCardFromAbilityType.SetAbility);
        }

        public static IEnumerator TheMountainKeeper(IGameCard this_)
        {
            // Keeps only cards whose graveyard ID differs from this_.Owner.
            List<IGameCard> cards_ =
                Ability.GetAbilityInfluenceableCards(this_, card_ => card_.GetGraveyard().ID != this_.Owner);

            if (BNorm)
            {
                GameActions.ActivateVisualEffect(
                    VisualEffectsManager.VisualEffectType.TheMountainKeeperEnervateEffect, this_);
            }

            foreach (IGameCard card_ in cards_)
            {
                // Both stats drop by one through IndexMod with no floor here, so a modifier of 0
                // becomes -1.
                card_.MyAttack.IndexMod -= 1;
                card_.MyDefense.IndexMod -= 1;
            }

            if (BNorm)
                yield return CoroutinesYieldsCollection.GetForDuration(1.25f);

            GameActions.EndTurn();
        }

        public static IEnumerator GuildMaster(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Guildmaster, this_);
            }

            if (cards_.Count > 0)
            {
                IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);
                GameActions.SetOwner(this_, card_, this_.Player);

                if (card_.GetCanBePlacedOnTheBattleField())
                {
                    GameActions.RefreshBattleFieldSection(card_);
                }
                else
                {
                    // A taken card with no room on this side goes to the graveyard with
                    // NoPlaceInDestinationFromBattleField.
                    GameActions.SendToGraveyard(this_, card_, true,
                        DeathReason.NoPlaceInDestinationFromBattleField);
                }
            }

            // The 3 s wait runs even when nothing was taken.
            if (BNorm)
                yield return CoroutinesYieldsCollection.GetForDuration(3f);

            GameActions.EndTurn();
        }

        public static IEnumerator Innkeeper(IGameCard this_)
        {
            if (BNorm)
            {
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
            }

            GameActions.AddToHistoryForAbilityActivation(this_);
            // Innkeeper_EndMethod is passed to PlayCard, and nothing in this method ends the turn.
            GameActions.PlayCard(this_, PlayCardFromAbilityType.EndTurn, Innkeeper_EndMethod);
        }

        public static IEnumerator GryphonRider(IGameCard this_)
        {
            // A zero-length wait still yields once while animating. In simulation nothing is
            // yielded.
            if (BNorm)
                yield return CoroutinesYieldsCollection.GetForDuration(0);

            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.SetBWorkInActivePassToo(this_, true);
            GameActions.EndTurn();
        }

        public static IEnumerator ManaShield(IGameCard this_)
        {
            IGameCard heroCard_ = OwnerTools.GetActiveHero(this_.Player).HeroCard;
            // With no hero, the hit effect gets an empty list rather than null, so the animation
            // runs with no target.
            List<IGameCard> cards_ = new List<IGameCard>();

            if (!heroCard_.IsNull("627"))
            {
                cards_ = new List<IGameCard>() {heroCard_};
            }

            if (BNorm)
            {
                GameActions.ActivateEffectFromTo(this_, this_,
                    VisualEffectsManager.VisualEffectType.ManaShieldLaunch);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1.25f);

                GameActions.ActivateEffectFromTo(this_, cards_,
                    VisualEffectsManager.VisualEffectType.ManaShieldHit);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(.5f);
            }

            // A missing hero is handled only after the animation, so the launch effect still
            // plays.
            if (heroCard_.IsNull("684"))
            {
                GameActions.EndTurn();
                yield break;
            }

            GameActions.AddToHistoryForAbilityActivation(this_, GameActions.RecallCardType.Hero);
            GameActions.ApplyManaShield(heroCard_);
            GameActions.EndTurn();
        }

        public static IEnumerator Enervation(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (BNorm)
            {
                GameActions.ActivateEffectFromTo(this_,
                    cards_, VisualEffectsManager.VisualEffectType.EnervationLaunch);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
            }

            Enervation_Modify(this_, cards_);
            GameActions.EndTurn();
        }

        public static IEnumerator WitchsCurse(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // Only cards with current attack above 1 are cursed. With attacks 1, 2 and 5, all
            // three get the visual effect but only the 2 and 5 cards change.
            List<IGameCard> filteredcards_ = cards_.Where(x => x.MyAttack.CurrentValue > 1).ToList();

            if (BNorm)
            {
                GameActions.ActivateEffectFromTo(this_,
                    cards_, VisualEffectsManager.VisualEffectType.Witch, null, true, 1.4f);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1.1f);
            }

            WitchsCurse_Modify(this_, filteredcards_);
            GameActions.EndTurn();
        }

        public static IEnumerator DarkHatred(IGameCard this_)
        {
            List<IGameCard> cards1_ = new List<IGameCard> { this_ };
            // A one-item list holding the unit opposing this_ on the hidden battlefield.
            List<IGameCard> cards2_ = new List<IGameCard> { this_.GetOpposingUnitFromHiddenBattleField(true) };

            if (BNorm)
            {
                GameActions.ActivateEffectFromTo(this_,
                    cards1_, VisualEffectsManager.VisualEffectType.DarkHatredLaunch, VisualEffectsManager.VisualEffectType.DarkHatred);
                GameActions.ActivateEffectFromTo(this_,
                    cards2_, VisualEffectsManager.VisualEffectType.DarkHatredLaunchActive, VisualEffectsManager.VisualEffectType.DarkHatred);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
            }

            // The card itself and the opposing unit get the same modification, in that order. No
            // EndTurn is called here.
            DarkHatred_Modify(this_, cards1_);
            DarkHatred_Modify(this_, cards2_);
        }

        public static IEnumerator SneakAttack(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (BNorm)
                GameActions.ActivateEffectFromTo(this_, cards_,
                    VisualEffectsManager.VisualEffectType.SneakAttack);

            if (BNorm)
                yield return CoroutinesYieldsCollection.GetForDuration(0.45f);

            // Swaps attack and defense on every influenceable card.
            SneakAttack_SwapAttackAndDefense(cards_);

            GameActions.EndTurn();
        }

        public static IEnumerator NephilimOfficer(IGameCard this_)
        {
            IGameCard heroCard_ = OwnerTools.GetActiveHero(this_.Player).HeroCard;

            if (heroCard_.IsNull("720"))
            {
                GameActions.EndTurn();
                yield break;
            }

            // A hero with ID 2263 ends the turn without a command.
            if (heroCard_.ID == 2263)
            {
                GameActions.EndTurn();
                yield break;
            }
            
            // Only a hero whose ability is active is commanded. Otherwise the turn ends.
            if (heroCard_.MyAbility.Get(x => x.IsActive))
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NephilimOfficer, this_);

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(0.7f);

                    GameActions.ShakeBoard();

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
                }

                // No EndTurn here, because the hero is played as a Command.
                GameActions.PlayCard(heroCard_, PlayCardFromAbilityType.Command);
            }
            else
            {
                GameActions.EndTurn();
            }
        }

        public static IEnumerator GorgaFighter(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GorgaFighterInspire, this_);
                // The Shocked target depends on whether this_ belongs to RWUtils.Me.
                if (this_.Player == RWUtils.Me) GameActions.Shocked(this_, RWUtils.OGC);
                else GameActions.Shocked(this_, RWUtils.MGC);
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }

            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // Adds 1 attack to every influenceable card, tagged with this_.MyName.
            GameActions.ModifyAttackByCount(cards_, 1, this_.MyName);

            if (BNorm)
                yield return CoroutinesYieldsCollection.GetForDuration(0.25f);

            GameActions.EndTurn();
        }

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

                // The random pick happens after the wait.
                IGameCard card_ = AbilityLogic.GetRandomCard(this_, cards_);

                if (BNorm)
                {
                    // No effects or delay are passed here, because the Scouting effect has already
                    // played.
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
                GameCard mbThis_ = this_.Cast<GameCard>("1");

                // The implicit bool test fails on a null or destroyed Unity object, so a failed
                // cast skips the entrance.
                if (mbThis_ && mbThis_.BShowEnteringVisualEffect)
                {
                    GameActions.EnableDustEffect(mbThis_, false);
                    GameActions.HideCard(mbThis_);

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(0.6f);

                    if (BNorm)
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AssassinEntrance,
                            this_);

                    GameActions.ShakeBoard();

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(0.7f);

                    GameActions.ShowCard(mbThis_);
                }
            }

            // Called with no filter and no preset cards.
            TryClickCard(this_, null, null, null);
        }

        public static IEnumerator LightningBolt(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.LightningBoltLaunch, this_,
                    this_, this_.Player);

                GameActions.ShakeBoard();

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
            }

            TryClickCard(this_, null, Check_HasAttack2OrLess);
            // yield break ends the iterator. The local function below is only a declaration and
            // runs only through the reference passed to TryClickCard.
            yield break;

            bool Check_HasAttack2OrLess(List<IGameCard> cards_)
            {
                // True if any candidate's effected attack is 2 or less. Attacks 3 and 2 give true,
                // attacks 3 and 4 give false.
                return cards_.Exists(x => x.MyAttack.EffectedSum <= 2);
            }
        }

        public static IEnumerator BadunaWarrior(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BadunaWarriorLaunch,
                    this_, this_, this_.Player);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1.3f);
            }

            // No EndTurn is called here.
            BadunaWarrior_Modify(this_);
        }

        public static IEnumerator DeadlyArcher(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DeadlyArcherLaunch,
                    this_, this_, this_.Player);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(0.25f);
            }

            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // Adds 1 attack to every influenceable card, like GorgaFighter.
            GameActions.ModifyAttackByCount(cards_, 1, this_.MyName);

            if (BNorm)
                yield return CoroutinesYieldsCollection.GetForDuration(0.25f);

            GameActions.EndTurn();
        }

        public static IEnumerator DeathFromAbove(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DeathFromAbove, this_);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1.1f);
            }

            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // Subtracts 1 defense from every influenceable card.
            GameActions.ModifyDefenseByCount(cards_, -1, this_.MyName);

            if (BNorm)
                yield return CoroutinesYieldsCollection.GetForDuration(0.5f);

            GameActions.EndTurn();
        }

        public static IEnumerator AzureEnchanter(IGameCard this_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (BNorm)
            {
                GameActions.ActivateEffectFromTo(this_,
                    cards_, VisualEffectsManager.VisualEffectType.AzureEnchanter, null);

                yield return CoroutinesYieldsCollection.GetForDuration(1.25f);
            }

            // cards_ was gathered before the animation and is captured here. The modification runs
            // in PlayCard's callback, not in this method.
            GameActions.PlayCard(this_, PlayCardFromAbilityType.EndTurn,
                card_ => { AzureEnchanter_Modify(card_, cards_);});
        }

        public static IEnumerator FacelessKnight(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.FacelessKnightDissolve, this_);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
            }

            TryClickCard(this_, null, TryModifyInfluencableCards_OpponentsPassOrActiveBattlefield);

            void TryModifyInfluencableCards_OpponentsPassOrActiveBattlefield(List<IGameCard> cards_)
            {
                // Keeps only candidates of this_.OwnerGameCard's affiliation that are on the
                // passive or active battlefield.
                cards_.RemoveAll(
                        x =>
                            !(x.MyAffiliation == this_.OwnerGameCard.MyAffiliation &&
                            (x.IsOnPassiveBattleField() || x.IsOnActiveBattleField()))
                    );
            }
        }

        public static IEnumerator MasterTamer(IGameCard this_)
        {
            DropZone deck_ = OwnerTools.GetDeck(this_.Player);
            List<IGameCard> cards_, filteredcards_;

            // The count checked is this_.Player's own deck. When it is empty, nothing is taken and
            // the turn ends.
            if (deck_.Cards.Count > 0)
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.MasterTamer, this_);
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                }

                cards_ = Ability.GetAbilityInfluenceableCards(this_);
                // Attack of 3 or less, so a card at 3 is taken and one at 4 is not.
                filteredcards_ = cards_.Where(x => x.MyAttack.CurrentValue <= 3).ToList();
                // Ownership changes for the whole list before any card is placed.
                GameActions.SetOwner(this_, filteredcards_, this_.Player);

                foreach (IGameCard card_ in filteredcards_)
                {
                    if (card_.GetCanBePlacedOnTheBattleField())
                    {
                        GameActions.RefreshBattleFieldSection(card_);
                    }
                    else
                    {
                        // Unlike GuildMaster, no death reason is passed.
                        GameActions.SendToGraveyard(this_, card_);
                    }
                }

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);
            }

            GameActions.EndTurn();
        }

        public static IEnumerator Wizard(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateEffectFromTo(this_, this_,
                    VisualEffectsManager.VisualEffectType.WizardLaunch);
                yield return CoroutinesYieldsCollection.GetForDuration(1.25f);
                GameActions.ApplyWizardsShield(this_);
            }

            TryClickCard(this_, null, TryModifyInfluencableCards_OpponentsPassBattlefield);

            void TryModifyInfluencableCards_OpponentsPassBattlefield(List<IGameCard> cards_)
            {
                // Keeps only candidates of this_.OwnerGameCard's affiliation on the passive
                // battlefield.
                cards_.RemoveAll(
                        x => !(x.MyAffiliation == this_.OwnerGameCard.MyAffiliation && x.IsOnPassiveBattleField())
                    );
            }
        }

        public static IEnumerator Firemancer(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.FireStormAccepted, this_);

                this_.MyShocked = true;

                yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
            }

            // Targets this_.Player's own battlefield section for this_'s affiliation. No EndTurn
            // is called here.
            OwnerTools.TryDestroyIfValid(OwnerTools.GetBattleField(this_.Player).GetSection(this_.MyAffiliation));
        }

        public static IEnumerator Hexer(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.HexerActivation, this_);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
            }

            // Candidates with no ability are dropped before their abilities are removed.
            List<IGameCard> abilities = Ability.GetAbilityInfluenceableCards(this_, TryModify_OnlyAbilities);
            // If the IsTrapperKeeper trigger is false, only the opponent's section matching
            // OwnerGameCard's affiliation is used. If it is true, all of the opponent's active
            // bank cards are used.
            List<IGameCard> cards_ = !this_.ProcessSpecialEvent(SpecialEventHandling.SpecialEvent.IsTrapperKeeper, null, null, SpecialEventType.Trigger).ToBool()
                    ? OwnerTools.GetBattleField(Owner.Opponent)
                        .GetSection(this_.OwnerGameCard.MyAffiliation).ActiveBankCards
                    : OwnerTools.GetBattleField(Owner.Opponent).GetAllActiveBankCards();
            // Only cards whose ability is inactive are modified.
            List<IGameCard> filteredcards_ = cards_.Where(x => !x.MyAbility.IsActive).ToList();

            // Abilities are removed before the modification runs.
            Hexer_RemoveAbility(this_, abilities);
            Hexer_Modify(this_, filteredcards_);

            GameActions.EndTurn();

            void TryModify_OnlyAbilities(List<IGameCard> dCards_)
            {
                dCards_.RemoveAll(x => x.MyAbility == null);
            }
        }

        public static IEnumerator LoreMaster(IGameCard this_)
        {
            if (OwnerTools.GetDeck(this_.Player).Cards.Count == 0)
            {
                GameActions.EndTurn();
                yield break;
            }

            // Takes the top card at index 0, not a random one.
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

            // A unit is placed on its fitting section, and anything else goes to the hand.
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

                // Read before SetDropZone, so it reflects the section before this card is moved
                // into it.
                bool bCanBePlacedOn_ = section_.GetCanBePlacedOn();

                // The card is moved even when it cannot be placed. In that case the turn ends
                // after the wait without playing it.
                GameActions.SetDropZone(this_, card_, section_.ID);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(4f);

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
                // The preview shows only when the hand is full, but the card is moved to the hand
                // either way.
                if (BNorm && OwnerTools.GetHand(this_.Player).GetIsFull())
                {
                    GameActions.SendToShowBeforeGo(card_);

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(2f);
                }

                GameActions.SetDropZone(this_, card_, OwnerTools.GetHand(this_.Player).ID);

                GameActions.EndTurn();
            }
        }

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
                    GameActions.ShakeBoard();

                    if (BNorm)
                        yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }
            }

            // When animating, this waits for the whole resurrection. In simulation it runs through
            // RunSimCoroutine without yielding.
            if (BNorm)
                yield return ResurrectGeneric(this_, this_.Player);
            else
                RWUtils.RunSimCoroutine(ResurrectGeneric(this_, this_.Player));
        }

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

            // Reads the opponent's graveyard, while the acquirement still goes to this_.Player.
            if (BNorm)
                yield return ResurrectGeneric(this_, OwnerTools.GetOpponent(this_.Player));
            else
                RWUtils.RunSimCoroutine(ResurrectGeneric(this_, OwnerTools.GetOpponent(this_.Player)));
        }

        /// <summary>
        /// Offers the visible graveyard cards of fromPlayer_ that match OwnerGameCard's affiliation
        /// and carry no ability. The acquirement always goes to this_.Player.
        /// </summary>
        public static IEnumerator ResurrectGeneric(IGameCard this_, UserObject.Owner fromPlayer_)
        {
            List<IGameCard> cards_ = OwnerTools.GetGraveyard(fromPlayer_)
                .GetCardsOfType(this_.OwnerGameCard.MyAffiliation);
            // Hidden cards are dropped before the ability split, so they appear in neither list.
            cards_ = cards_.Where(x => x.AllowedToSee()).ToList();
            List<IGameCard> filteredcards_ = cards_.Where(x => x.MyAbility.IsNull()).ToList();

            // If every visible card has an ability, this is treated as no cards and the turn ends.
            if (filteredcards_.Count > 0)
            {
                // The remaining cards, those with an ability, are passed separately. With five
                // visible cards of which three have no ability, three are offered and two go in
                // cards2_.
                List<IGameCard> cards2_ = cards_.Where(x => !filteredcards_.Contains(x)).ToList();

                GameActions.SimpleAcquireCard(this_, this_.Player, filteredcards_, cards_, cards2_, 2);

                Ability.SetAbilityMisc(this_,
                        !this_.ProcessSpecialEvent(SpecialEventHandling.SpecialEvent.AlternativeCast, null, null, SpecialEventType.Trigger).ToBool()
                            ? AbilityAffectsID.Misc.Resurrection
                            : AbilityAffectsID.Misc.AfterBattleMagician);

                if (RWDebug.IsDebug)
                {
                    RWDebug.GameStory(this_, null, outdebug => $"Setting ability misc on {outdebug}");
                }

                if (BNorm)
                    yield return CoroutinesManager.StartRoutine(GameActions.ResolveAcquirement());
            }
            else
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, null,
                        null, this_.Player);
                }

                GameActions.EndTurn();
            }
        }

        public static IEnumerator OverwhelmingForce(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.OverwhelmingForce, this_);
                // The Shocked target depends on whether this_ belongs to RWUtils.Me.
                if (this_.Player == RWUtils.Me) GameActions.Shocked(this_, RWUtils.OHC);
                else GameActions.Shocked(this_, RWUtils.MHC);
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }

            IGameCard heroCard = OwnerTools.GetActiveHero(this_.Player).HeroCard;
            OverwhelmingForce_ModifyAttack(this_, heroCard);

            if (BNorm)
                yield return CoroutinesYieldsCollection.GetForDuration(0.25f);

            GameActions.EndTurn();
        }

        public static IEnumerator Ambassador(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Ambassador, this_);
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }

            // Cards are collected before the reset, because afterwards every card has an attack
            // IndexMod of 1. Only cards that move from 0 to 1 get the effect below.
            List<IGameCard> cards1_ = OwnerTools.GetDeck(this_.Player).Cards.Where(x => x.MyAttack.IndexMod == 0).ToList();
            // Assigns rather than adds, so any earlier modifier is overwritten. A card at attack
            // -1 and defense -1 ends at attack 1 and defense 0.
            OwnerTools.GetDeck(this_.Player).Cards.GetMulti(x => { x.MyAttack.IndexMod = 1; x.MyDefense.IndexMod = 0; });

            List<IGameCard> cards2_ = OwnerTools.GetDeck(this_.Opponent).Cards.Where(x => x.MyAttack.IndexMod == 0).ToList();
            OwnerTools.GetDeck(this_.Opponent).Cards.GetMulti(x => { x.MyAttack.IndexMod = 1; x.MyDefense.IndexMod = 0; });

            if (BNorm)
            {
                GameActions.ActivateEffectFromTo(this_, cards1_, VisualEffectsManager.VisualEffectType.NephilimOfficer,
                    OwnerTools.GetDeck(this_.Player), true, 0.5f);
                GameActions.ActivateEffectFromTo(this_, cards2_, VisualEffectsManager.VisualEffectType.NephilimOfficer,
                    OwnerTools.GetDeck(this_.Opponent), true, 0.5f);

                yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }

            GameActions.EndTurn();
        }

        public static IEnumerator MortarTeam(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.MortarTeam, this_);
                yield return CoroutinesYieldsCollection.GetForDuration(1.25f);
            }

            List<IGameCard> cards1_ = this_.GetBankReference().Where(x => x.MyAttack.IndexMod == 0).ToList();
            // The attack IndexMod is set to 1, not increased. A card at 2 drops to 1 and one at -1
            // rises to 1.
            this_.GetBankReference().GetMulti(x => x.MyAttack.IndexMod = 1);

            if (BNorm)
                yield return CoroutinesYieldsCollection.GetForDuration(0.25f);

            // No EndTurn follows the attack in this method.
            this_.Attack();
        }

        public static IEnumerator Soothsayer(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Soothsayer, this_);
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1.25f);
            }

            // Lowers the defense IndexMod of this_.Player's active bank cards by 1. Doomcaller
            // does the same to the opponent's cards.
            OwnerTools.GetBattleField(this_.Player).GetAllActiveBankCards().GetMulti(x => x.MyDefense.IndexMod = x.MyDefense.IndexMod - 1);

            if (BNorm)
                yield return CoroutinesYieldsCollection.GetForDuration(0.25f);

            GameActions.EndTurn();
        }

        public static IEnumerator Doomcaller(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Doomcaller, this_);
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1.25f);
            }

            // Same as Soothsayer, but for the opponent's active bank cards.
            OwnerTools.GetBattleField(this_.Opponent).GetAllActiveBankCards().GetMulti(x => x.MyDefense.IndexMod = x.MyDefense.IndexMod - 1);

            if (BNorm)
                yield return CoroutinesYieldsCollection.GetForDuration(0.25f);

            GameActions.EndTurn();
        }

        public static IEnumerator ArmedForBattle(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ArmedForBattle, this_);
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1.25f);
            }

            // Raises attack by 1 on this_.Player's active bank cards.
            OwnerTools.GetBattleField(this_.Player).GetAllActiveBankCards().GetMulti(x => {
                x.MyAttack.IndexMod = x.MyAttack.IndexMod + 1;
            });

            if (BNorm)
                yield return CoroutinesYieldsCollection.GetForDuration(0.25f);

            GameActions.EndTurn();
        }

        public static IEnumerator LogisticOfficer(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.LogisticOfficer, this_);
                // With no braces, this if/else only picks the Shocked target. The wait below is
                // not inside it and runs whenever the outer block runs.
                if (BNorm)
                    if (this_.Player == RWUtils.Me) GameActions.Shocked(this_, RWUtils.OGC);
                    else GameActions.Shocked(this_, RWUtils.MGC);
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }

            // Raises defense by 1 on this_.Player's active bank cards.
            OwnerTools.GetBattleField(this_.Player).GetAllActiveBankCards().GetMulti(x => {
                x.MyDefense.IndexMod = x.MyDefense.IndexMod + 1;
            });

            if (BNorm)
                yield return CoroutinesYieldsCollection.GetForDuration(0.25f);

            GameActions.EndTurn();
        }

        public static IEnumerator Marksman(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Marksman, this_);
                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(1.25f);
            }

            // Lowers attack by 1 on the opponent's active bank cards.
            OwnerTools.GetBattleField(this_.Opponent).GetAllActiveBankCards().GetMulti(x => {
                x.MyAttack.IndexMod = x.MyAttack.IndexMod - 1;
            });

            if (BNorm)
                yield return CoroutinesYieldsCollection.GetForDuration(0.25f);

            GameActions.EndTurn();
        }

        public static IEnumerator ManaLeech(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ManaLeechLaunch,
                    this_, this_, this_.Player);

                if (BNorm)
                    yield return CoroutinesYieldsCollection.GetForDuration(2f);
            }

            void OnKeptOnMiddle_TryAction(List<IGameCard> dCards_)
            {
                if (BNorm)
                {
                    GameActions.FadeSoundIn(SoundsViaNetworkManager.SoundType.ManaLeech_CardDeckLoop_SFX);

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

            // Stays null in simulation, so no message is shown.
            System.Action onNoCards_ = null;

            if (BNorm)
                onNoCards_ = OnNoCards_Message;

            // Shows 3 cards of the opponent's deck and keeps the spells, which go to
            // OnKeptOnMiddle_TryAction. No EndTurn is called here.
            ShowOpponentDeck(this_, 3,
                card_ => card_.IsSpell(), true, OnKeptOnMiddle_TryAction, true, onNoCards_
            );
        }

        public static IEnumerator Transcendence(IGameCard this_)
        {
            List<IGameCard> cards_ =
                    Ability.GetAbilityInfluenceableCards(this_, card_ => card_.GetGraveyard().ID != this_.Owner);
            // Only spells are modified.
            List<IGameCard> filteredcards_ = cards_.Where(x => x.IsSpell()).ToList();

            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TranscendenceLaunch, this_);
                yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
            }

            Transcendence_Modify(this_, filteredcards_);
            GameActions.EndTurn();
        }

        public static IEnumerator LazarusTheArchlich(IGameCard this_)
        {
            if (BNorm)
            {
                // Reuses the Transcendence launch effect.
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TranscendenceLaunch, this_);
                yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
            }

            // Acquires one Undead card, excluding heroes.
            GameActions.SimpleAcquireCardType(this_, this_.Player, Card.Affiliation.Undead, 1, card_ => !card_.IsHero());
            Ability.SetAbilityMisc(this_, AbilityAffectsID.Misc.LazarusTheArchlich);

            if (RWDebug.IsDebug)
            {
                RWDebug.GameStory(this_, null, outdebug => $"Setting ability misc on {outdebug}");
            }

            if (BNorm)
                yield return CoroutinesManager.StartRoutine(GameActions.ResolveAcquirement());
        }

        public static IEnumerator Necromancer(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Necromancer,
                    this_, this_, this_.Player);

                yield return CoroutinesYieldsCollection.GetForDuration(1.25f);
            }

            List<IGameCard> cards_ = this_.Player.GetGraveyard().Cards;

            // Try to Summon a Unit from the Graveyard
            if (cards_.Count > 0)
            {
                // When animating, the summon is yielded. In simulation it runs through
                // RunSimCoroutine.
                if (BNorm)
                {
                    yield return Necromancer_ModifyAndPlayCard(this_, cards_);
                }
                else
                {
                    RWUtils.RunSimCoroutine(Necromancer_ModifyAndPlayCard(this_, cards_));
                }
            }
            else
            {
                // An empty graveyard ends the turn with no effect.
                GameActions.EndTurn();
            }
        }
    }
}
