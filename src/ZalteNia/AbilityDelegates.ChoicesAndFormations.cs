/*
 * Entry points for card abilities, each written as a coroutine that does its work synchronously
 * and then yields break, so it finishes in one step. Some abilities act directly: they record the
 * activation in history, add a passive or register delegates, and end the turn. Others hand off to
 * TryClickCard, TryClickSection or ActivateMyBattleFormation, which run the player's choice and
 * whatever follows it. BNorm switches between the visual path, which touches card objects, effects
 * and the game manager, and a simulation path that skips them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
    public static partial class AbilityDelegates
    {
        /// <summary>
        /// Records the activation in history and ends the turn, with no other effect.
        /// </summary>
        public static IEnumerator ActivateAndEndTurn(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.EndTurn();
            yield break;
        }

        public static IEnumerator StoneSlinger(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            // The card is both source and target of the StoneSlinger passive, and it is added
            // before the turn ends.
            GameActions.AddPassiveInfluenceManipulationType(this_, this_,
                AbilityPassive.PassiveInfluenceManipulationType.StoneSlinger, true);
            GameActions.EndTurn();
            yield break;
        }

        public static IEnumerator PickupCoin(IGameCard this_)
        {
            // At most three cards are offered. A deck of 7 gives 3, a deck of 2 gives 2, and an
            // empty deck gives 0, so the turn ends with no choice.
            int deck_count = Mathf.Clamp(OwnerTools.GetDeck(this_.Player).Cards.Count, 0, 3);
            if (deck_count == 0)
            {
                GameActions.EndTurn();
            }
            else
            {
                List<IGameCard> cards_ =  AbilityLogic.GetRandomCards(this_, OwnerTools.GetDeck(this_.Player).Cards, deck_count, null);
                // On the visual path the random picks go through GetOrCreateMBGameCards and back
                // to IGameCard, so the later steps act on those card objects.
                if (BNorm)
                {
                    cards_ = RWUtils.ToIGameCards(RWUtils.GetOrCreateMBGameCards(cards_));
                }
                // TryClickCard runs this callback after the pick, and it captures cards_, so it
                // sees the converted list.
                Action OnPickUp = () =>
                {
                    if (BNorm)
                    {
                        foreach (IGameCard card in cards_)
                        {
                            GameActions.SetFlippedCardAccordingToOwnership(card);
                        }
                    }
                    // The picked cards go to the middle with owner None.
                    GameActions.SendToMiddle(cards_, true, UserObject.Owner.None, true, null);
                };
                TryClickCard(this_, null, OnPickUp, cards_, false, false);
            }
            yield break;
        }

        public static IEnumerator ChooseCard(IGameCard this_)
        {
            // Starts the generic card-click flow with no callback and no preset card list.
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }

        public static IEnumerator FireElemental(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.AddPassiveInfluenceManipulationType(this_, this_,
                AbilityPassive.PassiveInfluenceManipulationType.FireElemental, true);
            GameActions.EndTurn();
            yield break;
        }

        public static IEnumerator TripleBattleFormation(IGameCard this_)
        {
            // The card's own ID is passed three times; the double variants pass it twice.
            ActivateMyBattleFormation(this_, true, this_.ID, this_.ID, this_.ID);
            yield break;
        }

        public static IEnumerator TripleBattleFormationRepeat(IGameCard this_)
        {
            ActivateMyBattleFormation(this_, true, this_.ID, this_.ID, this_.ID);
            yield break;
        }

        public static IEnumerator BloodElfBehaviour(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            // Both registrations pass the same 999 argument, one for drag-release before ability
            // activation and one for before turn end.
            GameActions.RegisterGlobalDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.BloodElf,
                AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease, 999);
            GameActions.RegisterGlobalDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.BloodElfTurnEnd,
                AbilityRegisteredObject.Type.OnPreTurnEnd, 999);
            GameActions.EndTurn();
            yield break;
        }

        public static IEnumerator BloodShaman(IGameCard this_)
        {
            // If the opponent has passed, the ability does nothing but end the turn.
            if (OwnerTools.GetBPassed(OwnerTools.GetOpponent(this_.Player)))
            {
                GameActions.EndTurn();
            }
            else
            {
                List<IGameCard> user_cards_on_field_ = Ability.GetAbilityInfluenceableCards(this_, null);
                // The forced spell play for the opponent only happens when there is at least one
                // influenceable card.
                if (user_cards_on_field_.Count > 0)
                {
                    GameActions.ForcePlaySpellCard(this_, OwnerTools.GetOpponent(this_.Player), true);
                }
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BloodShamanEffect, this_, null, UserObject.Owner.None, Card.Affiliation.None);
                    // Declared null first so the lambda can name itself when it unsubscribes.
                    Action SelfDestr = null; // For normal
                    SelfDestr += () =>
                    {
                        // The effect survives the end of the turn the card was played in, but only
                        // if influenceable cards were found. For example, a card played in turn 4
                        // with two such cards returns here at the end of turn 4, and the effect is
                        // removed at the next turn end.
                        if (RWUtils.GManager.CurrentTurn == this_.PlayedInTurn && user_cards_on_field_.Count > 0)
                        {
                            return;
                        }
                        GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.BloodShamanEffect, (GameCard)this_, null, UserObject.Owner.None, null);
                        RWUtils.GManager.OnTurnEndAction -= SelfDestr;
                    };
                    RWUtils.GManager.OnTurnEndAction += SelfDestr;
                }
                GameActions.EndTurn();
            }
            yield break;
        }

        public static IEnumerator Reincarnate(IGameCard this_)
        {
            // This stays null on the simulation path, so TryClickCard gets no callback there.
            Action base_effect_ = null;
            if (BNorm)
            {
                base_effect_ = () =>
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate_hero, OwnerTools.GetActiveHero(this_.Player).HeroCard, null, UserObject.Owner.None, Card.Affiliation.None);
                };
            }
            TryClickCard(this_, null, base_effect_, null, false, false);
            yield break;
        }

        public static IEnumerator DoubleBattleFormation(IGameCard this_)
        {
            ActivateMyBattleFormation(this_, true, this_.ID, this_.ID);
            yield break;
        }

        public static IEnumerator DoubleBattleFormationRepeat(IGameCard this_)
        {
            ActivateMyBattleFormation(this_, true, this_.ID, this_.ID);
            yield break;
        }

        public static IEnumerator ChooseCardTarget(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }

        public static IEnumerator ChooseSection(IGameCard this_)
        {
            // Hands off to section selection rather than card selection.
            TryClickSection(this_);
            yield break;
        }

        public static IEnumerator GrasslandWindSpirit(IGameCard this_)
        {
            // Uses the ability's ID, not the card's ID, for both entries.
            ActivateMyBattleFormation(this_, true, this_.MyAbility.ID, this_.MyAbility.ID);
            yield break;
        }

        public static IEnumerator GoblinCaravan(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }

        public static IEnumerator FlashBombard(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }

        public static IEnumerator StartChangeAffiliation(IGameCard this_)
        {
            // ChangeAffiliation runs as a separate coroutine, hosted by MB on the visual path and
            // by the simulation runner otherwise. This wrapper does not wait for it to finish.
            if (BNorm) MB.StartCoroutine(ChangeAffiliation(this_)); else RWUtils.RunSimCoroutine(ChangeAffiliation(this_));
            yield break;
        }

        public static IEnumerator TakeFireAll(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }

        public static IEnumerator PickCardTarget(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }

        public static IEnumerator TouchOfImortality(IGameCard this_)
        {
            // The target card's unique ID is read from this card's ExtraParams and then resolved
            // to the card object.
            int ID_ = RWUtils.Get(this_.ExtraParams, GameCard.ExtraParamsType.TouchOfImmortality_ByCardUniqueID);
            IGameCard card_ = GameCard.GetByUniqueID(ID_);
            RWUtils.IsNull(card_, ID_);
            // The delegate is registered on the target card, with this card as its source, to run
            // at round begin with count 1.
            GameActions.RegisterRoundDelegateObject(card_, this_,
                AbilityRegisteredDelegates.DelegateName.TouchOfImortality, AbilityRegisteredObject.Type.OnRoundBegin, 1);
            GameActions.EndTurn();
            yield break;
        }

        public static IEnumerator SelectCard(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }

        public static IEnumerator SelectCardTarget(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }

        public static IEnumerator WorkInActivePass(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            // Sets this card's work-in-active-pass flag before the turn ends.
            GameActions.SetBWorkInActivePassToo(this_, true);
            GameActions.EndTurn();
            yield break;
        }
    }

}
