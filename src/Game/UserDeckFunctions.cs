/*
 * Provides extension methods that move cards from the front of a deck's card list to its owner's
 * hand. DrawCardsSnap moves them at once. DrawCards runs DrawCardsCoroutine on the simulation or
 * real-game coroutine host depending on OpponentAI.InSimulatingMode. The coroutine sends cards to
 * the hand until the hand reports full, then collects the rest: units for the graveyard, other
 * cards for destruction. Each overflow card is first sent to the middle and, in a real game,
 * burned with an effect three seconds before it leaves. In a real game the coroutine yields
 * between steps so moves can animate; in simulation it runs through without yielding.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

namespace Game
{
	public static class UserDeckFunctions // Start of UserDeckFunctions
    {
        public static void DrawCards(this IUserDeck this_, int number_) // Start of DrawCards
        {
            if(OpponentAI.InSimulatingMode)
            {
                GameManager.GetMBForSimulationCoroutines().StartCoroutine(
                    this_.DrawCardsCoroutine(number_)
                );
            }
            else
            {
                GameManager.GetMBForRealGameCoroutines().StartCoroutine(
                    this_.DrawCardsCoroutine(number_)
                );
            }
        } // End of DrawCards

        public static void DrawCardsSnap(this IUserDeck this_, int number_) // Start of DrawCardsSnap
        {
            // Clamped to the deck size: asking for 5 with 3 cards draws 3, and a negative count
            // draws none.
            number_ = Mathf.Clamp(number_, 0, this_.Cards.Count);
            if(number_ == 0) { return; }
            // Reads from a copy taken before any card moves, removing each taken card from the
            // copy so the next pass takes the following one.
            List<IGameCard> tempDeckCardsArray_ = new List<IGameCard>(this_.Cards);
            for(int i_ = 0; i_ < number_; i_++)
            {
                if(tempDeckCardsArray_.Count > 0)
                {
                    IGameCard iCard_ = tempDeckCardsArray_[0];
                    // No hand-size check here, unlike DrawCardsCoroutine.
                    iCard_.SetDropZone(OwnerTools.GetHand(this_.Player).ID);
                    tempDeckCardsArray_.Remove(iCard_);
                }
            }
        } // End of DrawCardsSnap






        public static IEnumerator DrawCardsCoroutine(this IUserDeck this_, int number_)
        {
            number_ = Mathf.Clamp(number_, 0, this_.Cards.Count);
            if(number_ == 0) { yield break; }
            List<IGameCard> tempDeckCardsArray_ = new List<IGameCard>(this_.Cards);
            List<IGameCard> cardsToHand_ = new List<IGameCard>();
            List<IGameCard> cardsToGraveyard_ = new List<IGameCard>();
            List<IGameCard> cardsToDestroy_ = new List<IGameCard>();

            // In a real game the coroutine waits one frame before drawing.
            if(!OpponentAI.InSimulatingMode) { yield return null; }
            for(int i_ = 0; i_ < number_; i_++)
            {
                if(tempDeckCardsArray_.Count > 0)
                {
                    IGameCard iCard_ = tempDeckCardsArray_[0];
                    if(iCard_ == null)
                    {
                        RWDebug.LogError("UserDeck.DrawCardsCoroutine: Cards[0] is null!");
                        continue;
                    }

                    // Fullness is checked for each card, so cards drawn after the hand fills
                    // become overflow: units for the graveyard, others for destruction.
                    if(OwnerTools.GetHand(this_.Player).GetIsFull())
                    {
                        if(iCard_.GetIsUnit())
                        {
                            cardsToGraveyard_.Add(iCard_);
                        }
                        else
                        {
                            cardsToDestroy_.Add(iCard_);
                        }

                        tempDeckCardsArray_.Remove(iCard_);
                    }
                    else
                    {
                        cardsToHand_.Add(iCard_);
                        // Real-game scene cards get a look state that depends on whether the deck
                        // belongs to the local player.
                        if(!OpponentAI.InSimulatingMode && iCard_.IsMB())
                        {
                            (iCard_ as GameCard).SetState(this_.GetIsMine() ? GameCard.State.MiddleLeftLook : GameCard.State.MiddleRightLook);
                        }

                        iCard_.SetDropZone(OwnerTools.GetHand(this_.Player).ID);
                        tempDeckCardsArray_.Remove(iCard_);
                        // Leaves a 0.1 gap between cards in a real game.
                        if(!OpponentAI.InSimulatingMode) { yield return CoroutinesYieldsCollection.GetForDuration(0.1f); }
                    }
                }
                else
                {
                    RWDebug.Log(this_.Player + ": There are no more cards in the deck!");
                    break;
                }
            }

            //=========== wait for all the cards there are beign moved from drop zone to hand first
            if(!OpponentAI.InSimulatingMode)
            {
                // Polls every 0.3 until no scene card in cardsToHand_ still has its deck-to-hand
                // move running, so overflow handling starts after the draws land.
                while(cardsToHand_.Find(dCard_ => dCard_.IsMB() && ((dCard_ as GameCard).BDeckToHandInProgress)) != null) { yield return CoroutinesYieldsCollection.GetForDuration(0.3f); }
            }

            //=========== by now all of them should be in the hand and cards removed from the drop zone array, now we can start sending
            // sending to graveyard cards that were supposed to get to the player's hand, but didn't because the player ran out of space
            if(cardsToGraveyard_.Count > 0)
            {
                // The callback handles each graveyard card after SendToMiddle: in simulation it
                // goes straight to the graveyard; in a real game it burns and is sent three
                // seconds later.
                cardsToGraveyard_.SendToMiddle(
                    b_isInstant_: true, player_: this_.Player, callback_: delegate()
                    {
                        // send the cards
                        for(int i_ = 0;  i_ < cardsToGraveyard_.Count; i_++)
                        {
                            IGameCard iCard_ = cardsToGraveyard_[i_];

                            if (OpponentAI.InSimulatingMode)
                            {
                                iCard_.SendToGraveyard();
                            }
                            else
                            {
                                // Switches to the scene version of the card before playing the
                                // burn effect.
                                iCard_ = iCard_.GetAsMB();
                                GameCard mbCard_ = iCard_ as GameCard;

                                mbCard_.ActivateBurnCardEffect();
                                GameManager.GMSetTimer(delegate ()
                                {
                                    mbCard_.SendToGraveyard();
                                }, 3.0f);
                            }
                        }
                    }
                );
            }

            if(!OpponentAI.InSimulatingMode && cardsToGraveyard_.Count > 0)
            {
                // Waits a duration equal to the graveyard count (3 cards give 3) before the
                // non-unit cards are handled.
                yield return CoroutinesYieldsCollection.GetForDuration(cardsToGraveyard_.Count);
            }

            if(cardsToDestroy_.Count > 0)
            {
                // Same pattern as the graveyard branch, ending in DestroyMe instead of
                // SendToGraveyard.
                cardsToDestroy_.SendToMiddle(
                    b_isInstant_: true, player_: this_.Player, callback_: delegate()
                    {
                        // send the cards
                        for(int i_ = 0; i_ < cardsToDestroy_.Count; i_++)
                        {
                            IGameCard iCard_ = cardsToDestroy_[i_];
                            if(OpponentAI.InSimulatingMode)
                            {
                                iCard_.DestroyMe();
                            }
                            else
                            {
                                iCard_ = iCard_.GetAsMB();
                                GameCard mbCard_ = iCard_ as GameCard;

                                mbCard_.ActivateBurnCardEffect();
                                GameManager.GMSetTimer(delegate ()
                                {
                                    iCard_.DestroyMe();
                                }, 3.0f);
                            }
                        }
                    }
                );
            }
            
            yield break;
        }
    } // End of UserDeckFunctions
} // End of namespace
