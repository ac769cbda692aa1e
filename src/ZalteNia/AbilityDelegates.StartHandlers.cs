/*
 * Start handlers for card abilities, each written as an iterator that does all its work before a
 * single yield break, so a caller running it as a coroutine finishes it in one step. Most handlers
 * take one of two paths: end the turn at once, sometimes after logging the activation, granting
 * immunity or playing an effect, or hand control to TryClickCard so the player makes a choice. The
 * graveyard handlers and InstituteARK first build a candidate list for TryClickCard. A click
 * action or visual effect is attached only when BNorm is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZalteNia
{
    public static partial class AbilityDelegates
    {
        /// <summary>
        /// Own-graveyard summon: candidates are graveyard cards for which
        /// GetCanBePlacedOnTheBattleField returns true, with true as its second argument.
        /// </summary>
        public static IEnumerator AskForGraveyardCardToSummon_Start(IGameCard this_)
        {
            // Stays null when BNorm is false, so TryClickCard then receives no click action.
            System.Action clickedAction = null;
            if (BNorm)
            {
                // Click action: search for a card in own graveyard
                clickedAction = delegate
                {
                    // The owning side opens its graveyard view; the other side only shows a
                    // waiting message while the owner chooses.
                    if (UserObjectFunctions.IsMine(this_))
                    {
                        OwnerTools.GetGraveyardMB(this_.Player).OpenAndAffectHideButton();
                    }
                    else
                    {
                        WaitingForOtherPlayerToChooseFromGraveyardMessage.Show();
                    }
                };
            }

            // The candidate list is built once, when this handler runs, not when the card is
            // clicked; if no card qualifies, FindAll yields an empty list rather than null.
            TryClickCard(this_, null, clickedAction,
                OwnerTools.GetGraveyard(this_.Player).Cards.FindAll((IGameCard dCard_) => GameCardFunctions.GetCanBePlacedOnTheBattleField(dCard_, true)), false, false);
            yield break;
        }


        /// <summary>
        /// Opponent-graveyard variant: unlike the own-graveyard version, the candidates are the
        /// opponent's whole graveyard with no placement filter.
        /// </summary>
        public static IEnumerator AskForGraveyardCardToSummon_ForOpponent_Start(IGameCard this_)
        {
            System.Action clickedAction = null;
            if (BNorm)
            {
                // Click action: search for a card in the opponent's graveyard
                clickedAction = delegate
                {
                    // Each opponent graveyard card is set back to State.Normal before the view
                    // opens or the waiting message shows.
                    foreach (GameCard card in OwnerTools.GetGraveyard(OwnerTools.GetOpponent(this_.Player)).Cards)
                    {
                        card.SetState(GameCard.State.Normal);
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

            TryClickCard(this_, null, clickedAction, OwnerTools.GetGraveyard(OwnerTools.GetOpponent(this_.Player)).Cards, false, false);
            yield break;
        }


        /// <summary>
        /// Needs no choice: it plays the Benarath effect when BNorm is set, records the activation
        /// in history, then ends the turn.
        /// </summary>
        public static IEnumerator Benarath_Start(IGameCard this_)
        {
            if (BNorm)
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Benarath, this_, null, UserObject.Owner.None, Card.Affiliation.None);
            }

            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.EndTurn();
            yield break;
        }


        public static IEnumerator SentryShield_Start(IGameCard this_)
        {
            // The card is both target and source of the immunity, with all three flags true; the
            // turn then ends with no further input.
            GameActions.SetImmuned(this_, this_, true, true, true);
            GameActions.EndTurn();
            yield break;
        }


        public static IEnumerator Anti_Drone_Shield_Start(IGameCard this_)
        {
            // Same as SentryShield: self-immunity with all three flags true, then end of turn.
            GameActions.SetImmuned(this_, this_, true, true, true);
            GameActions.EndTurn();
            yield break;
        }


        public static IEnumerator Birx_Protection_Start(IGameCard this_)
        {
            // If the opponent has already passed, there is nothing to wait for and the turn ends;
            // otherwise a click is awaited with no candidate list.
            if (OwnerTools.GetBPassed(OwnerTools.GetOpponent(this_.Player)))
            {
                GameActions.EndTurn();
            }
            else
            {
                TryClickCard(this_, null, null, null, false, false);
            }
            yield break;
        }


        public static IEnumerator ProtocolX49_Start(IGameCard this_)
        {
            // Same self-immunity and end of turn as SentryShield and Anti_Drone_Shield.
            GameActions.SetImmuned(this_, this_, true, true, true);
            GameActions.EndTurn();
            yield break;
        }


        public static IEnumerator ZinguMedication_Start(IGameCard this_)
        {
            // Like the other handlers that make only this call, it passes no click action and no
            // candidate list.
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }


        public static IEnumerator OperatorThamar_Start(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }


        public static IEnumerator Hypnotor_Start(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }


        public static IEnumerator InstituteARK_Start(IGameCard this_)
        {
            // Candidates are the cards this ability can influence.
            List<IGameCard> list = Ability.GetAbilityInfluenceableCards(this_, null);
            if (list.Count > 0)
            {
                // The cards are shown first; the callback then passes the list it receives to
                // TryClickCard.
                ShowCards(this_, list, true, delegate (List<IGameCard> cards)
                {
                    TryClickCard(this_, null, null, cards, false, false);
                }, false);
            }
            else
            {
                // With no candidates, an effect aimed at this card's player is shown and the turn
                // ends.
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.NoCardsLeftEffect, null, null, this_.Player, Card.Affiliation.None);
                }

                GameActions.EndTurn();
            }
            yield break;
        }


        public static IEnumerator ReconstructX3_Start(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }


        public static IEnumerator AtomoBoard_Start(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }


        public static IEnumerator Clonator_Start(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }


        public static IEnumerator Sonex_Start(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }


        public static IEnumerator RaveManDisk_Start(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }


        public static IEnumerator Cry_Start(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }


        public static IEnumerator Collapsus_Start(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }


        public static IEnumerator Chromomension_Start(IGameCard this_)
        {
            // Needs no choice: the activation is recorded in history before the turn ends, the
            // same steps as DivemufZombieCard and Resurrect.
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.EndTurn();
            yield break;
        }


        public static IEnumerator Regromatrix_Start(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }


        public static IEnumerator EmpoweredMDC0_Start(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }


        public static IEnumerator Mindlock_Start(IGameCard this_)
        {
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }


        public static IEnumerator DivemufZombieCard_Start(IGameCard this_)
        {
            // Records the activation in history, then ends the turn with no player choice.
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.EndTurn();
            yield break;
        }


        public static IEnumerator Resurrect_Start(IGameCard this_)
        {
            // Same steps as Chromomension: log the activation, then end the turn.
            GameActions.AddToHistoryForAbilityActivation(this_);
            GameActions.EndTurn();
            yield break;
        }


        public static IEnumerator KONex45Valkirian_Start(IGameCard this_)
        {
            // Like the other single-call handlers, it passes no click action and no candidate list
            // to TryClickCard.
            TryClickCard(this_, null, null, null, false, false);
            yield break;
        }
    }
}
