/*
 * Card ability handlers written as coroutines that do all their work at once and then yield break,
 * so each finishes on its first MoveNext. Most follow one of a few patterns: record the activation
 * in history and end the turn; start a card or section pick through TryClickCard or
 * TryClickSection; activate a battle formation from the card's own ID; or register a global
 * delegate for this card at priority 999 and then end the turn. BNorm decides whether visual work
 * runs (effects, message boxes, graveyard buttons, converting cards with GetOrCreateMB) or only
 * the game-state calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static ZalteNia.Ability;

namespace ZalteNia
{
    public static partial class AbilityDelegates
    {
        /// <summary>
        /// The formation list repeats this card's own ID three times; ActivatePairBattleFormation
        /// passes it twice.
        /// </summary>
        public static IEnumerator ActivateRingMaster(IGameCard this_)
        {
            ActivateMyBattleFormation(this_, true, new int[] { this_.ID, this_.ID, this_.ID });
            yield break;
        }

        /// <summary>
        /// Starts Blacksmith as a separate coroutine instead of yielding it, so this enumerator
        /// ends at once while Blacksmith keeps running. It goes through MB.StartCoroutine when
        /// BNorm is set and through RWUtils.RunSimCoroutine otherwise.
        /// </summary>
        public static IEnumerator Blacksmith_Original(IGameCard this_)
        {
            if (BNorm)
            {
                MB.StartCoroutine(Blacksmith(this_));
            }
            else
            {
                RWUtils.RunSimCoroutine(Blacksmith(this_));
            }
            yield break;
        }

        public static IEnumerator CallToRevenge(IGameCard this_)
        {
            ShowOpponentHand(this_, 3);
            yield break;
        }

        /// <summary>
        /// Records the activation and ends the turn with nothing else; Looter, RecordActivation and
        /// RecordActivationOnly have the same body.
        /// </summary>
        public static IEnumerator Digger(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.EndTurn();
            yield break;
        }

        public static IEnumerator HideoutSelection(IGameCard this_)
        {
            TryClickSection(this_);
            yield break;
        }

        public static IEnumerator HordeRider(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        public static IEnumerator KeeperOfFlame(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        public static IEnumerator Lancer(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        public static IEnumerator CardSelection(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        public static IEnumerator Looter(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.EndTurn();
            yield break;
        }

        public static IEnumerator ActivatePairBattleFormation(IGameCard this_)
        {
            ActivateMyBattleFormation(this_, true, new int[] { this_.ID, this_.ID });
            yield break;
        }

        public static IEnumerator RecordActivation(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.EndTurn();
            yield break;
        }

        public static IEnumerator ExtraCardSelection(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        public static IEnumerator RecordActivationOnly(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.EndTurn();
            yield break;
        }

        public static IEnumerator Siege(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        public static IEnumerator SoulBinder(IGameCard this_)
        {
            TryClickCard(this_);
            yield break;
        }

        public static IEnumerator SectionSelection(IGameCard this_)
        {
            TryClickSection(this_);
            yield break;
        }

        public static IEnumerator TownCrier(IGameCard this_)
        {
            List<IGameCard> cards_;
            // On round 1, turn 1 the turn ends at once, with no visual effect, no history entry
            // and no card pick.
            if (RWUtils.GManager.CurrentRound == 1 && RWUtils.GManager.CurrentTurn == 1)
            {
                GameActions.EndTurn();
            }
            else
            {
                // cards_ is captured by the end_ closure below, which runs after this method has
                // returned, so it must not be reassigned after this point.
                cards_ = Ability.GetAbilityInfluenceableCards(this_);
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Ambassador, this_);
                }
                // With no cards that can be influenced there is nothing to pick, so the click step
                // is skipped and the turn ends.
                if (cards_.Count == 0)
                {
                    GameActions.EndTurn();
                }
                else
                {
                    // Built here and passed to TryClickCard; it sends every card in cards_ to the
                    // middle, using each card's own Player as the owner.
                    Action end_ = delegate
                    {
                        for (int i = 0; i < cards_.Count; i++)
                        {
                            IGameCard gameCard = cards_[i];
                            if (BNorm)
                            {
                                // Under BNorm each card is first converted to a GameCard, turned
                                // face up and has its effects refreshed before and after the move.
                                GameCard gameCard_ = RWUtils.GetOrCreateMB(gameCard);
                                GameActions.SetFlippedCard(gameCard_, false);
                                GameActions.SendToMiddle(gameCard_, true, gameCard_.Player, true, null);
                                gameCard_.RefreshMyVisualEffects(false);
                                // Writes the converted object back into cards_, so anything
                                // holding this list afterwards sees GameCard instances instead of
                                // the originals.
                                cards_[i] = gameCard_;
                                // Called inside the loop, so the middle grid glows refresh once
                                // per card rather than once at the end.
                                GameCard.RefreshMiddleGridsGlows();
                            }
                            else
                            {
                                GameActions.SendToMiddle(gameCard, true, gameCard.Player, true, null);
                            }
                        }
                    };
                    TryClickCard(this_, null, end_, cards_);
                }
            }
            yield break;
        }

        public static IEnumerator Wizard(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WizardPassive, this_);
            }
            GameActions.AddToHistoryForAbilityActivation(this_);
            // Registration comes before EndTurn so the delegate is already hooked when play moves
            // on. The hook fires on OnPreAbilityActivation_OnDragCardRelease, and the work-in-pass
            // flag is also set.
            GameActions.SetBWorkInActivePassToo(this_, true);
            GameActions.RegisterGlobalDelegateObject(this_, this_,
            AbilityRegisteredDelegates.DelegateName.Wizard,
            AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease,
            999);
            GameActions.EndTurn();
            yield break;
        }

        /// <summary>
        /// Same steps as Wizard but with no visual effect, and it registers the Firemancer
        /// delegate.
        /// </summary>
        public static IEnumerator Firemancer(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.SetBWorkInActivePassToo(this_, true);
            GameActions.RegisterGlobalDelegateObject(this_, this_,
            AbilityRegisteredDelegates.DelegateName.Firemancer,
            AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease,
            999);
            GameActions.EndTurn();
            yield break;
        }

        /// <summary>
        /// Same steps as Firemancer, registering the Hexer delegate instead.
        /// </summary>
        public static IEnumerator Hexer(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.SetBWorkInActivePassToo(this_, true);
            GameActions.RegisterGlobalDelegateObject(this_, this_,
            AbilityRegisteredDelegates.DelegateName.Hexer,
            AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease,
            999);
            GameActions.EndTurn();
            yield break;
        }

        public static IEnumerator VisitNeighbors(IGameCard this_, UserObject.Owner fromPlayer_)
        {
            // end_ stays null outside BNorm, so TryClickCard then gets no callback at all.
            Action end_ = null;
            if (BNorm)
            {
                end_ = delegate
                {
                    // The owner of this card gets the graveyard of fromPlayer_ opened; the other
                    // side only sees a waiting message.
                    if (this_.IsMine())
                    {
                        OwnerTools.GetGraveyardMB(fromPlayer_).OpenAndAffectHideButton();
                    }
                    else
                    {
                        WaitingForOtherPlayerToChooseFromGraveyardMessage.Show();
                    }
                };
            }
            TryClickCard(this_, null, end_);
            yield break;
        }

        /// <summary>
        /// Unlike Wizard, this hooks OnPostAbilityActivation and leaves the work-in-pass flag
        /// unset.
        /// </summary>
        public static IEnumerator AzureEnchanter(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WizardPassive, this_);
            }
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.RegisterGlobalDelegateObject(this_, this_,
            AbilityRegisteredDelegates.DelegateName.AzureEnchanter,
            AbilityRegisteredObject.Type.OnPostAbilityActivation,
            999);
            GameActions.EndTurn();
            yield break;
        }

        /// <summary>
        /// Same as RecordActivation, but also sets the work-in-pass flag before ending the turn.
        /// </summary>
        public static IEnumerator RecordActivationWorkingInPass(IGameCard this_)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.SetBWorkInActivePassToo(this_, true);
            GameActions.EndTurn();
            yield break;
        }
    }
}
