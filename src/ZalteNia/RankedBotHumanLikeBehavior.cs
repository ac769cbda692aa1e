/*
 * Coroutine that makes a bot's card play look human. After a short random wait, it peeks at one to
 * three random cards from the player's hand, each followed by a peek at the card it will play. It
 * then peeks at that card once more and waits one or two seconds. Each wait before the last is
 * followed by a check that stops the coroutine once the forfeit button was clicked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZalteNia;

namespace ZalteNia
{
    public class RankedBotHumanLikeBehavior
    {
        public static IEnumerator PlayCard( UserObject.Owner player_ , IGameCard card_ )
        {
            float waitFor_ = Random.Range( 0.3f , 1.3f );

            // The integer overload excludes the maximum, so this gives 1, 2 or 3 peeks.
            int CARDS_TO_PICK_AMOUNT = Random.Range( 1 , 4 );
            yield return CoroutinesYieldsCollection.GetForDuration( waitFor_ );
            if ( ForfeitGameButton.IsClicked )
            {
                yield break;
            }

            for (int i = 0; i < CARDS_TO_PICK_AMOUNT; i++)
            {
                var index_ = Random.Range( 0 , OwnerTools.GetHand( player_ ).Cards.Count );
                OwnerTools.GetHand( player_ ).Cards.Get( index_ ).Cast< GameCard >().Do( "24" , x =>
                {
                    x.Peek( true , NetworkHandler.Sender.Opponent );
                } );

                waitFor_ = Random.Range( 0.5f , 2.0f );
                yield return CoroutinesYieldsCollection.GetForDuration( waitFor_ );
                if ( ForfeitGameButton.IsClicked )
                {
                    yield break;
                }

                card_.Cast< GameCard >().Do( "34" , x =>
                {
                    x.Peek( true , NetworkHandler.Sender.Opponent );
                } );
            }

            waitFor_ = Random.Range( 0.5f , 1f );
            yield return CoroutinesYieldsCollection.GetForDuration( waitFor_ );
            if ( ForfeitGameButton.IsClicked )
            {
                yield break;
            }

            card_.Cast< GameCard >().Do( "44" , x =>
            {
                x.Peek( true , NetworkHandler.Sender.Opponent );
            } );

            // The integer overload excludes the maximum, so the wait is 1 or 2 whole seconds.
            waitFor_ = Random.Range(1, 3);
            yield return CoroutinesYieldsCollection.GetForDuration( waitFor_ );
        }
    }
}
