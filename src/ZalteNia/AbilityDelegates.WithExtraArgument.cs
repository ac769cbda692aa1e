/*
 * Holds card ability coroutines: each takes the acting card, and most take an extra argument they
 * never read. Every body does its work at once and ends with yield break, so the coroutine
 * finishes on its first MoveNext. The bodies follow a few patterns: register the card as a global
 * delegate on a trigger and end the turn; hand off to TryClickCard or TryClickSection for a
 * choice; call ActivateMyBattleFormation with an array that repeats the card's own ID; or record
 * the activation in history and end the turn. The shared BNorm flag decides whether some visual
 * steps run.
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
        /// Registers the card as a global delegate under its own delegate name, on the
        /// OnDrawingCardFromDeck trigger with 999. It then sets BWorkInActivePassToo to true for
        /// the card and ends the turn, so the ability's effect comes later through the registered
        /// delegate.
        /// </summary>
        private static IEnumerator TheKeystone(IGameCard this_)
        {
            GameActions.RegisterGlobalDelegateObject(this_, this_,
                AbilityRegisteredDelegates.DelegateName.TheKeystone, AbilityRegisteredObject.Type.OnDrawingCardFromDeck, 999);
            GameActions.SetBWorkInActivePassToo(this_, true);
            GameActions.EndTurn();
            yield break;
        }


        /// <summary>
        /// Leaves all selection and resolution to TryClickSection; the extra argument is not used.
        /// </summary>
        private static IEnumerator HeedlessOven(IGameCard this_, object extra)
        {
            TryClickSection(this_);
            yield break;
        }


        private static IEnumerator LifewardMarble(IGameCard this_, object extra)
        {
            TryClickSection(this_);
            yield break;
        }


        /// <summary>
        /// The ID array holds this card's ID twice; Equality builds the same kind of array with
        /// three copies, so only the array length differs between these battle formation calls.
        /// </summary>
        private static IEnumerator Rapier(IGameCard this_, object extra)
        {
            ActivateMyBattleFormation(this_, true, new int[] { this_.ID, this_.ID });
            yield break;
        }


        /// <summary>
        /// Follows the same registration steps as TheKeystone, under the Naturesmith delegate name
        /// and the same drawing trigger.
        /// </summary>
        private static IEnumerator Naturesmith(IGameCard this_)
        {
            GameActions.RegisterGlobalDelegateObject(this_, this_,
                AbilityRegisteredDelegates.DelegateName.Naturesmith, AbilityRegisteredObject.Type.OnDrawingCardFromDeck, 999);
            GameActions.SetBWorkInActivePassToo(this_, true);
            GameActions.EndTurn();
            yield break;
        }


        /// <summary>
        /// Has no effect beyond recording the activation in history and ending the turn.
        /// </summary>
        private static IEnumerator ConfigurationPlacer(IGameCard this_, object extra)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.EndTurn();
            yield break;
        }


        private static IEnumerator DebuggingCard1(IGameCard this_, object extra)
        {
            TryClickCard(this_);
            yield break;
        }


        /// <summary>
        /// BNorm gates only the visual effect. The registration runs either way, on the
        /// OnPostAbilityActivation trigger rather than the drawing trigger that TheKeystone uses.
        /// </summary>
        private static IEnumerator WardenValinor(IGameCard this_, object extra)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WardenValinor, this_, null, UserObject.Owner.None, Card.Affiliation.None);
            }
            GameActions.RegisterGlobalDelegateObject(this_, this_,
                AbilityRegisteredDelegates.DelegateName.WardenValinor, AbilityRegisteredObject.Type.OnPostAbilityActivation, 999);
            GameActions.SetBWorkInActivePassToo(this_, true);
            GameActions.EndTurn();
            yield break;
        }


        private static IEnumerator DebuggingCard2(IGameCard this_, object extra)
        {
            GameActions.RegisterGlobalDelegateObject(this_, this_,
                AbilityRegisteredDelegates.DelegateName.DebuggingCard2, AbilityRegisteredObject.Type.OnPostAbilityActivation, 999);
            GameActions.SetBWorkInActivePassToo(this_, true);
            GameActions.EndTurn();
            yield break;
        }


        /// <summary>
        /// Ends the turn and does nothing else.
        /// </summary>
        private static IEnumerator DebuggingCard3(IGameCard this_, object extra)
        {
            GameActions.EndTurn();
            yield break;
        }


        private static IEnumerator Chisel(IGameCard this_, object extra)
        {
            TryClickCard(this_);
            yield break;
        }


        private static IEnumerator Equality(IGameCard this_, object extra)
        {
            ActivateMyBattleFormation(this_, true, new int[] { this_.ID, this_.ID, this_.ID });
            yield break;
        }

        
        /// <summary>
        /// condAction stays null unless BNorm is true, so TryClickCard gets a null conditional
        /// action in that case.
        /// </summary>
        private static IEnumerator RedFlamberge(IGameCard this_, object extra)
        {
            Action condAction = null;
            if (BNorm)
            {
                // Before showing the choice, the lambda sets every card in the opponent's
                // graveyard to the Normal state. If the local user owns this card, the opponent's
                // graveyard is opened; otherwise a waiting message is shown.
                condAction = () =>
                        {
                            foreach (GameCard gameCard in OwnerTools.GetGraveyard(OwnerTools.GetOpponent(this_.Player)).Cards)
                            {
                                gameCard.SetState(GameCard.State.Normal);
                            }
                            if (UserObjectFunctions.IsMine(this_))
                            {
                                OwnerTools.GetGraveyardMB(OwnerTools.GetOpponent(this_.Player)).OpenAndAffectHideButton();
                            }
                            else
                            {
                                WaitingForOtherPlayerToChooseFromGraveyardMessage.Show();
                            }
                        };
            }
            // The last argument passes the opponent's graveyard cards to TryClickCard, alongside
            // the optional condAction.
            TryClickCard(this_, null, condAction, OwnerTools.GetGraveyard(OwnerTools.GetOpponent(this_.Player)).Cards);
            yield break;
        }


        private static IEnumerator TheHatefulCollector(IGameCard this_, object extra)
        {
            TryClickCard(this_);
            yield break;
        }


        /// <summary>
        /// Checks this card's own graveyard. For example, with 0 cards it skips the click step and
        /// ends the turn directly, while with 1 or more cards TryClickCard takes over.
        /// </summary>
        private static IEnumerator WhispsReclaimer(IGameCard this_, object extra)
        {
            if (OwnerTools.GetGraveyard(this_.Player).Cards.Count > 0)
            {
                TryClickCard(this_);
            }
            else
            {
                GameActions.EndTurn();
            }
            yield break;
        }


        private static IEnumerator AxeOfMintsAndFlowers(IGameCard this_, object extra)
        {
            TryClickCard(this_);
            yield break;
        }


        private static IEnumerator ChordOfTranquils(IGameCard this_, object extra)
        {
            ActivateMyBattleFormation(this_, true, new int[] { this_.ID, this_.ID });
            yield break;
        }

        
        private static IEnumerator BrushWhip(IGameCard this_, object extra)
        {
            TryClickCard(this_);
            yield break;
        }

        
        private static IEnumerator AnotherLemonadeKettle(IGameCard this_, object extra)
        {
            TryClickCard(this_);
            yield break;
        }


        private static IEnumerator ChamberOfSmallSecrets(IGameCard this_, object extra)
        {
            TryClickCard(this_);
            yield break;
        }


        private static IEnumerator MarthasRelentless(IGameCard this_, object extra)
        {
            ActivateMyBattleFormation(this_, true, new int[] { this_.ID, this_.ID });
            yield break;
        }

        /// <summary>
        /// Records the activation and sets BWorkInActivePassToo before ending the turn, just as
        /// WarriorsScrub does.
        /// </summary>
        private static IEnumerator ChordOfTheFeast(IGameCard this_, object extra)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.SetBWorkInActivePassToo(this_, true);
            GameActions.EndTurn();
            yield break;
        }


        private static IEnumerator TheBladeKonkon(IGameCard this_, object extra)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.EndTurn();
            yield break;
        }


        /// <summary>
        /// Calls GetAbilityInfluenceableCards with null and counts the result. With 3 or more cards
        /// the card adds 2 power points to itself; with 2 it gets nothing. The turn ends in both
        /// cases.
        /// </summary>
        private static IEnumerator SirOfTheSelfConfident(IGameCard this_, object extra)
        {
            List<IGameCard> list = Ability.GetAbilityInfluenceableCards(this_, null);
            if (list.Count >= 3)
            {
                GameActions.AddPowerPointsToCard(this_, this_, 2, true);
            }
            GameActions.EndTurn();
            yield break;
        }


        private static IEnumerator HuldrerMiner(IGameCard this_, object extra)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            // Gives the card the LousySlinger passive influence manipulation type on itself before
            // the turn ends.
            GameActions.AddPassiveInfluenceManipulationType(this_, this_, AbilityPassive.PassiveInfluenceManipulationType.LousySlinger, true);
            GameActions.EndTurn();
            yield break;
        }


        private static IEnumerator WarriorsScrub(IGameCard this_, object extra)
        {
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.SetBWorkInActivePassToo(this_, true);
            GameActions.EndTurn();
            yield break;
        }
    }
}
