using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// Timing for a bot choosing the target of an ability. After a pause it hovers 1 or 2 of the
    /// cards it could choose, then the card it chose, so the choice looks like a person's.
    /// </summary>
    public class GeneralBotHumanLikeBehavior
    {
        public static IEnumerator ChooseCard(IGameCard byCard_, List<IGameCard> cards_, IGameCard card_, NetworkHandler.Sender sender_)
        {
            yield return CoroutinesYieldsCollection.GetForDuration(Random.Range(0.3f, 1f));

            if (cards_ != null && cards_.Count > 1)
            {
                // The int overload excludes the maximum, so this gives 1 or 2 hovers.
                int hovers_ = Random.Range(1, 3);
                for (int i = 0; i < hovers_; i++)
                {
                    GameCard candidate_ = cards_.Get(Random.Range(0, cards_.Count)) as GameCard;
                    if (candidate_ == null)
                    {
                        continue;
                    }
                    candidate_.HoverViaNetwork(true, sender_);
                    yield return CoroutinesYieldsCollection.GetForDuration(Random.Range(0.4f, 1.2f));
                    candidate_.HoverViaNetwork(false, sender_);
                }
            }

            GameCard chosen_ = card_ as GameCard;
            if (chosen_ != null)
            {
                chosen_.HoverViaNetwork(true, sender_);
                yield return CoroutinesYieldsCollection.GetForDuration(Random.Range(0.5f, 1f));
                chosen_.HoverViaNetwork(false, sender_);
            }
        }
    }
}
