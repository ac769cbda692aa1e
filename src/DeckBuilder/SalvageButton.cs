/*
 * Salvages the card currently enlarged in the crafting panel through one static button instance. A
 * click, or the static Salvage call, starts a coroutine that handles a salvageable card: it plays
 * the card's effect, credits the rune price, then blocks the screen and waits for the server call
 * for either a card back or a card. Once the server answers, the item is removed locally. For
 * cards, copies the user no longer owns are taken out of the deck and fusion lists, and analytics
 * events are sent. The button state, rune displays, salvage-all total and craft button are then
 * refreshed.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
namespace DeckBuilder
{
    public class SalvageButton : CraftingButtonBase
    {
        static SalvageButton instance;

        protected override void Awake()
        {
            base.Awake();
            instance = this;
        }

        /// <summary>
        /// Ignored during the card enlarge animation. The base handler runs first, and nothing is
        /// salvaged if the button is then disabled.
        /// </summary>
        protected override void OnClick()
        {
            if (DeckBuilderCard.IsEnlargeAnimationInProgress)
                return;

            base.OnClick();
            if (CurrentState == State.Disabled)
                return;

            Salvage();
        }

        public static void SetEnabled(bool bEnabled_)
        {
            if (RWUtils.IsNull(instance, "28"))
                return;

            instance.SetEnabledInternal(bEnabled_);
        }

        /// <summary>
        /// Clears the static reference only if it still points at this button, so a newer instance
        /// is kept.
        /// </summary>
        void OnDestroy()
        {
            if (instance == this)
                instance = null;
        }

        public static void Salvage()
        {
            if (RWUtils.IsNull(instance, "33"))
                return;

            instance.StartCoroutine(instance.SalvageIntrernal());
        }

        /// <summary>
        /// The price and ID are read before anything changes on the card. Runes are added to the
        /// player before the server call is made.
        /// </summary>
        IEnumerator SalvageIntrernal()
        {
            DeckBuilderCard selectedCard_ = EnlargedCardCraftingPanel.CurrentCard;
            if (RWUtils.IsNull(selectedCard_, "38"))
                yield break;

            int salvagePrice = selectedCard_.GetSalvagePrice();
            int cardid_ = selectedCard_.ID;

            if (selectedCard_.GetCanBeSalvaged())
            {
                selectedCard_.ActivateSalvageEffect();

                RWPlayer.Me.AddRunes(salvagePrice);

                if (DeckBuilderManager.InCardBacksMode)
                {
                    CardBack.Type type_ = selectedCard_.MyCardBackType;
                    RWUtils.BlockScreenWithLoadingCircle(true);
                    bool bContinue_ = false;
                    DeckBuilderManager.NetworkActions.SalvageCardBack(type_, () => bContinue_ = true);
                    // Polls once per frame until the server callback sets the flag; the loading
                    // circle blocks input in the meantime.
                    while (!bContinue_)
                    {
                        yield return null;
                    }
                    UserProfile.CurrentData.RemoveCardBackLocally(type_);

                    CardBacksPanel.Refresh();
                    EnlargedCardDetails.RefreshCardBackButton(type_);
                    RWUtils.BlockScreenWithLoadingCircle(false);
                }
                else
                {
                    RWUtils.BlockScreenWithLoadingCircle(true);
                    bool bContinue_ = false;
                    DeckBuilderManager.NetworkActions.SalvageCard(cardid_, () => bContinue_ = true);

                    while (!bContinue_)
                    {
                        yield return null;
                    }

                    UserProfile.CurrentData.RemoveCardLocally(cardid_);

                    // Counts the copies of this card the user still owns after the local removal;
                    // for example, 1 if they had 2.
                    int countUserCards_ = UserProfile.CurrentData.CardsIDs.FindAll((x) => x == selectedCard_.ID).Count;

                    ClearFromChosenCardsLists(selectedCard_, countUserCards_);

                    selectedCard_.RefreshLeftLabelAmount();
                    RWUtils.BlockScreenWithLoadingCircle(false);
                    ZalteNiaAnalytics.ResourcesEvents.Source.SalvageCard(
                        Constants.DECKBUILDER.CRAFTING.GetPrice(selectedCard_.MyRarity, false),
                        selectedCard_.ID);

                    ZalteNiaAnalytics.ResourcesEvents.Sink.SalvageCard(selectedCard_.ID);
                    
                }
                EnlargedCardCraftingPanel.RefreshRunesAmountDisplay(true);

                // Checked again after the removal: the button stays usable if another copy can be
                // salvaged; otherwise it is disabled and the post-crafting effect plays.
                if (selectedCard_.GetCanBeSalvaged())
                {
                    SetState(State.Normal);
                }
                else
                {
                    SetState(State.Disabled);
                    selectedCard_.OnPostCraftingEffect(3.5f);
                }

                DeckBuilderManager.CalculateSalvageAllAmount();

            }
            // Runs whether or not the card could be salvaged.
            UserRunesAmountDisplay.RefreshWithAnimation();

            if (selectedCard_.GetCanBeCrafted())
            {
                CraftButton.SetEnabled(true);
            }
        }

        /// <summary>
        /// Clears only the card that is being salvaged from both lists: deck list(CardsInDeckSection), and the fusion list(CardsToTransmuteSection).
        /// </summary>
        private static void ClearFromChosenCardsLists(IDeckBuilderCard selectedCard_, int countUserCards_)
        {
            ClearFromCreateDeckChosenCardsLists(selectedCard_, countUserCards_);
            ClearFromFusionChosenCardsLists(selectedCard_, countUserCards_);
        }

        /// <summary>
        /// Acts only if the card is in the deck list and a current deck is set. When the user now
        /// owns fewer copies than that entry holds, the entry is clicked once. Example: the entry
        /// holds 2 and the user now owns 1, so 1 &lt; 2 and one click follows; owning 2 would leave
        /// the entry as it is.
        /// </summary>
        private static void ClearFromCreateDeckChosenCardsLists(IDeckBuilderCard selectedCard_, int countUserCards_)
        {
            if (CardsInDeckSection.Instance != null)
            {
                CardInDeck card_ = CardsInDeckSection.GetCardByID(selectedCard_.ID, false);
                int iInDeckInOriginalDeck_ = 0;
                if (card_ != null)
                {
                    iInDeckInOriginalDeck_ = CardsInDeckSection.GetCardByID(selectedCard_.ID, true).CurrentAmount;

                    if (countUserCards_ < iInDeckInOriginalDeck_ && DeckBuilderDeck.CurrentDeck != null)
                    {
                        int idToDelete_ = selectedCard_.ID;
                        CardInDeck cardToDelete_ = CardsInDeckSection.GetCardByID(idToDelete_, true);
                        if (cardToDelete_ != null)
                            cardToDelete_.ClickChosenCard();
                    }
                }
            }
        }

        /// <summary>
        /// Clicks the fusion entry once when the owned count is at most the amount in the fusion
        /// list, or below the number chosen on the available card. Example: owning 2 with 2 in
        /// fusion gives 2 &lt;= 2, so one click follows.
        /// </summary>
        private static void ClearFromFusionChosenCardsLists(IDeckBuilderCard selectedCard_, int countUserCards_)
        {
            if (CardsToTransmuteSection.Instance != null)
            {
                int fusionCurrentAmount_ = CardsToTransmuteSection.Instance.Cards.GetAmountOfCardsWithID(selectedCard_.ID);
                if (countUserCards_ <= fusionCurrentAmount_
                    || countUserCards_ < AvailableCardsSection.Instance.GetByID(selectedCard_.ID).ChosenCounter)
                {
                    int idToDelete_ = selectedCard_.ID;
                    CardToTransmute cardToDelete = CardsToTransmuteSection.GetCardByID(idToDelete_, true);
                    if (cardToDelete != null)
                        cardToDelete.ClickChosenCard();

                }
            }
        }
    }

}
