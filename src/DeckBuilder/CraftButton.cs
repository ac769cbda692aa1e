/*
 * Crafts the card open in the enlarged crafting panel. Each instance registers in a static map
 * under its serialized Type (Front or Back), and a later instance of the same Type replaces the
 * earlier one, so static callers reach the button for the current card-backs mode. A click starts
 * the Craft coroutine. It deducts runes locally, sends the network craft, waits for the completion
 * callback, updates the local profile, panel and analytics, and finally re-evaluates whether the
 * craft and salvage buttons are enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DeckBuilder
{
    public class CraftButton : CraftingButtonBase, IRWAutoTester
    {

        //serialized fields
        [SerializeField] private Type _type;

        //private vars
        private static Dictionary<Type, CraftButton> _buttons = new Dictionary<Type, CraftButton>();

        //unity's events methods
        protected override void Awake()
        {
            base.Awake();
            _buttons[_type] = this;
        }

        void OnDestroy()
        {
            // Removes the entry for this Type even if a newer instance has since replaced it in
            // the map.
            _buttons.Remove(_type);
        }

        //public methods
        public static IRWAutoTester Tester { get { return GetRelevantInstance(); } }

        /// <summary>
        /// Returns the Back button in card-backs mode and the Front button otherwise.
        /// </summary>
        public static CraftButton GetRelevantInstance()
        {
            if (DeckBuilderManager.InCardBacksMode)
            {
                return _buttons.Get(Type.Back, "1");
            }
            else
            {
                return _buttons.Get(Type.Front, "2");
            }
        }

        //protected virtual methods
        protected override void OnClick()
        {
            // The click runs as a coroutine so the wait for the network reply can span frames. The
            // base click effect is triggered from inside Craft.
            StartCoroutine(Craft());
        }

        //private methods
        IEnumerator Craft()
        {
            // Clicks during an enlarge animation are ignored completely, even before the click
            // effect.
            if (DeckBuilderCard.IsEnlargeAnimationInProgress) { yield break; }

            base.OnClick();

            // base.OnClick has already returned early for Disabled. This check stops the coroutine
            // itself.
            if (CurrentState == State.Disabled) { yield break; }

            DeckBuilderCard selectedCard_ = EnlargedCardCraftingPanel.CurrentCard;
            if (selectedCard_.IsNull("24")) { yield break; }  //card is null

            int craftPrice_ = selectedCard_.GetCraftingPrice();

            // A card that cannot be crafted skips straight to the refresh below, so the runes
            // display and button states still update.
            if (selectedCard_.GetCanBeCrafted())
            {
                selectedCard_.ActivateCraftEffect();
                // Runes are deducted locally before the server request is sent.
                UserProfile.CurrentData.MyPlayerParams.Runes -= craftPrice_;

                if (DeckBuilderManager.InCardBacksMode)
                {
                    CardBack.Type type_ = selectedCard_.MyCardBackType;
                    // The screen stays blocked until the callback has set the flag and the local
                    // profile is updated.
                    RWUtils.BlockScreenWithLoadingCircle(true);

                    bool bContinue_ = false;
                    DeckBuilderManager.NetworkActions.CraftCardBack(type_, () =>
                        {
                            bContinue_ = true;
                        }
                    );
                    // Polls once per frame, so the coroutine stays here until the network callback
                    // runs.
                    while (!bContinue_)
                    {
                        yield return null;
                    }

                    UserProfile.CurrentData.AddCardBackLocally(type_);
                    EnlargedCardDetails.RefreshCardBackButton(type_);
                    RWUtils.BlockScreenWithLoadingCircle(false);

                    // The sink amount is the card back's buyPrice looked up again, not
                    // craftPrice_.
                    ZalteNiaAnalytics.ResourcesEvents.Sink.CraftCardBack(
                        CardBack.Get(type_).Get(x => x.buyPrice),
                        type_);

                    ZalteNiaAnalytics.ResourcesEvents.Source.CraftCardBack(type_);

                }
                else
                {
                    int cardid_ = selectedCard_.ID;
                    RWUtils.BlockScreenWithLoadingCircle(true);
                    bool bContinue_ = false;
                    DeckBuilderManager.NetworkActions.CraftCard(cardid_, () =>
                        {
                            bContinue_ = true;
                        }
                    );
                    while (!bContinue_)
                    {
                        yield return null;
                    }
                    selectedCard_.RefreshLeftLabelAmount();
                    DeckBuilderManager.CalculateSalvageAllAmount();
                    UserProfile.CurrentData.AddCardIDLocally(cardid_);
                    RWUtils.BlockScreenWithLoadingCircle(false);
                    ZalteNiaAnalytics.ResourcesEvents.Source.CraftCard(cardid_);

                    // The sink amount comes from the rarity price table (called with true),
                    // separately from the card's own GetCraftingPrice.
                    ZalteNiaAnalytics.ResourcesEvents.Sink.CraftCard(
                        Constants.DECKBUILDER.CRAFTING.GetPrice(selectedCard_.MyRarity, true),
                        cardid_);
                }

                SetState(State.Normal);
                EnlargedCardCraftingPanel.RefreshRunesAmountDisplay(true);
                selectedCard_.OnPostCraftingEffect(3f);
            }

            // Runs whether or not a craft took place.
            UserRunesAmountDisplay.RefreshWithAnimation();

            if (selectedCard_.GetCanBeSalvaged())
            {
                SalvageButton.SetEnabled(true);
            }
            // Re-enables crafting only if the card can still be crafted after this attempt.
            SetEnabled(selectedCard_.GetCanBeCrafted());
        }

        //static manager functions
        public static void SetEnabled(bool bEnabled_)
        {
            // Only the button for the current mode changes state.
            var relevantButton = CraftButton.GetRelevantInstance();
            relevantButton.Do(x => x.SetEnabledInternal(bEnabled_));
        }

        public enum Type
        {
            Front = 0,
            Back = 1,
        }

    }

}
