/*
 * Scroll list holding the cards picked for a transmute, exposed as a static singleton so other
 * code can query it and act on it. GetValidTransmuteRecipe matches the current cards against the
 * profile's fusion params. RefreshFusionPanel turns that match into the rarity indicator and the
 * transmute button state. TransmuteCurrentCards sends the card IDs to the server through the deck
 * builder network actions, and RemoveCards empties the list.
 */
using System;
using GameSparks.Core;
using UnityEngine;

namespace DeckBuilder
{
    public class CardsToTransmuteSection : CardsSectionScrollable
    {
        #region Properties
        public static CardsToTransmuteSection Instance { get; private set; }
        #endregion


        #region Methods
        //--------------------------------------
        // Initialization
        //--------------------------------------
        protected override void Awake()
        {
            base.Awake();

            // Layout for this list: the reset Y is 136, up to 6 cards count as all visible, and
            // scrolling to the bottom centers the card 4 from the end.
            _topGridPosition = 136f;
            Instance = this;
            _fullVisibleListCardsAmount = 6;
            _centeredCardIndex = 4;
        }

        public override void Add(IDeckBuilderCard card_, bool bUpdateGrid_ = true)
        {
            if (card_.IsMB)
                card_.MeAsMB.transform.localScale = Vector3.one * Constants.DECKBUILDER.CHOSENCARD_SCALE;

            // The base Add applies the same scale again and may skip the grid update during bulk
            // filling.
            base.Add(card_, bUpdateGrid_);
        }

        public static void RefreshFusionPanel()
        {
            var transmuteRecipe = GetValidTransmuteRecipe();
            // A matching recipe lights its fusion rarity and enables the button; no match shows no
            // rarity and disables the button.
            if (transmuteRecipe != null)
            {
                FusionRaritiesIndicators.SetEmittng(transmuteRecipe.fusionRarity);
                TransmuteButton.Static_SetState(Button3DBase.State.Normal);
            }
            else
            {
                FusionRaritiesIndicators.SetEmittng(Card.Rarity.None);
                TransmuteButton.Static_SetState(Button3DBase.State.Disabled);
            }
        }

        public static TransmuteRecipe GetValidTransmuteRecipe()
        {
            if (Instance.IsNull("50 Instance"))
                return null;

            var instanceCards = Instance.Cards;

            if (instanceCards.Count == 0)
                return null;

            var paramsList  = UserProfile.CurrentData.FusionParams;
            // Returns the first fusion param whose GetIsListFit accepts the current cards. It
            // returns null when there is no instance, no cards or no match.
            var fusionRecipe  = paramsList.Find(x => x.GetIsListFit(instanceCards));

            return fusionRecipe;
        }

        //--------------------------------------
        // Methods
        //--------------------------------------
        public static void RemoveCards()
        {
            if (Instance.IsNull("1"))
                return;

            var instanceCardsAmount = Instance.Cards.Count;
            // The count is read once before the loop, and every pass acts on index 0, skipping the
            // pass when nothing is there.
            for (int i = 0; i < instanceCardsAmount; i++)
            {
                if (Instance.Cards.IsIndexNotValid(0, "2"))
                    continue;

                var currentCard = Instance.Cards[0];
                currentCard.Cast<CardToTransmute>("72")
                    .Do(x => x.RemoveMe());
            }
        }

        public static void TransmuteCurrentCards(Action onFinish_)
        {
            // The same callback runs on success and on failure, ignoring the response or error
            // text.
            TransmuteCurrentCards(x => RWUtils.Run(onFinish_), x => RWUtils.Run(onFinish_));
        }

        public static void TransmuteCurrentCards(Action<GSTypedResponse> onSuccess_, Action<string> onFailed_)
        {
            if (Instance.IsNull("1"))
            {
                // Without an instance, the failure callback gets an empty message and nothing is
                // sent.
                onFailed_?.Invoke(string.Empty);
                return;
            }

            DeckBuilderManager.NetworkActions.TransmuteCards(Instance.Cards.GetIDs(), onSuccess_, onFailed_);
        }

        public static CardToTransmute GetCardByID(int id_, bool withLogs = true)
        {
            if (Instance.IsNull("1"))
                return null;

            // An unknown ID returns null before any cast is attempted.
            var card = Instance.GetByID(id_);
            if (card.IsNull())
                return null;

            return card.Cast<CardToTransmute>("2");
        }
        #endregion
    }
}
