using UnityEngine;
using System.Collections.Generic;
using DeckBuilder;

namespace DeckBuilder
{
    /// <summary>
    /// A card placed in the fusion area. Each instance is one card with no count, and instances are
    /// pooled like deck rows.
    /// </summary>
    public class CardToTransmute : ChosenCardScrollable
    {
        // has to be here so _pooledCards gets resetted properly
        public static void ResetStaticVariables()
        {
            _pooledCards = new List<CardToTransmute>();
        }

        static List<CardToTransmute> _pooledCards = new List<CardToTransmute>();

        public static CardToTransmute Create(int id_)
        {
            CardToTransmute cardToTransmute = GetCardFromPool();
            if (cardToTransmute != null)
            {
                cardToTransmute.Initiate(id_, CardsToTransmuteSection.Instance);
                cardToTransmute.ActivateCardAddedToSectionEffect(true);
                return cardToTransmute;
            }
            else
            {
                // A new card is parented under the manager and starts off-screen. Both new and
                // reused cards play the added effect.
                cardToTransmute = NGUITools.AddChild(DeckBuilderManager.Instance.gameObject, StorageDeckBuilder.Instance.prefab_deckBuilder_cardToTransmute)
                    .GetComponent<CardToTransmute>();
                cardToTransmute.transform.position = Constants.OUT_OF_VIEW;
                cardToTransmute.Initiate(id_, CardsToTransmuteSection.Instance);
                cardToTransmute.ActivateCardAddedToSectionEffect(true);
                return cardToTransmute;
            }
        }

        public void RemoveMe()
        {
            CurrentSection.Remove(this);
            transform.SetParent(DeckBuilderManager.Instance.transform); // add yourself to a permanent parent
            transform.position = Constants.OUT_OF_VIEW; // move yourself to a far away position
            _pooledCards.Add(this); // add yourself to the cardsInDeck pool
            SetCardActive(false);
            // The copy is no longer chosen, so the card can go into the fusion list again.
            LowerChosenCounter();
            // Keeps the rarity counter and the available cards in step with the removal.
            ChosenCardsRaritiesCounter.Remove(MyRarity);
            AvailableCardsSection.RefreshMBCards();
        }

        //get a card from the card pool
        public static CardToTransmute GetCardFromPool()
        {
            if (_pooledCards.Count > 0 && _pooledCards[0] != null)
            {
                CardToTransmute card = _pooledCards[0];
                _pooledCards.Remove(card);
                card.SetCardActive(true);
                return card;
            }
            return null;
        }

        void OnClick()
        {
            if (RWUtils.IsDesktop && UICamera.currentTouchID != -1) return;  // on DESKTOP, only mouse allowed
            ClickChosenCard();
        }

        public override void ClickChosenCard()
        {
            base.ClickChosenCard();

            // The effect plays before RemoveMe sends the card off-screen and back to the pool.
            ActivateCardRemovedFromSectionEffect();

            RemoveMe();
            IDeckBuilderCard card = AvailableCardsSection.GetCardByID(ID);
            if (card.MeAsMB)// it is null in tutorial
            {
                card.MeAsMB.ShowLockingBelt(false);
            }
			// Refreshed after removal, so the fusion panel sees the reduced set.
			CardsToTransmuteSection.RefreshFusionPanel();
		}


    }
}
