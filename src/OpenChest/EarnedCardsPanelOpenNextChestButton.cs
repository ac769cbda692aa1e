/*
 * The "open next chest" button on the earned-cards panel, reached through a static instance that
 * Awake sets. The static Show and SetEnabled calls forward to that instance and do nothing when
 * there is none. The button hides itself at Start. A click hides the panel and its controls, then
 * asks the purchased-chests panel for the next chest.
 */
using UnityEngine;


namespace OpenChest
{
    public class EarnedCardsPanelOpenNextChestButton : Button3DBase, IRWAutoTester
    {
        //####################################################################################################################################
        // PUBLIC INTERFACE

        #region PUBLIC INTERFACE

        public static EarnedCardsPanelOpenNextChestButton Tester {
            get {
                return instance;
            }
        }

        public static void Show(bool bShow_) {
            if (RWUtils.IsNull(instance, "1")) {
                return;
            }
            instance.ShowImplement(bShow_);
        }

        public static void SetEnabled(bool bEnabled_) {
            if (RWUtils.IsNull(instance, "1")) {
                return;
            }

            // Enabling maps to State.None and disabling to State.Disabled, which OnClick checks.
            instance.SetState(bEnabled_ ? State.None : State.Disabled);
        }

        #endregion


        //####################################################################################################################################
        // PRIVATE

        #region PRIVATE

        private static EarnedCardsPanelOpenNextChestButton instance;

        protected override void Awake() {
            base.Awake();

            // The most recently awakened button becomes the one the static calls reach.
            instance = this;
        }

        protected override void Start() {
            base.Start();

            Show(false);
        }

        private void OnClick() {
            if (CurrentState == State.Disabled) {
                return;
            }

            // The shop button, the remaining-chests counter and the panel are all hidden before
            // the next chest is shown.
            Show(false);
            EarnedCardsPanelShopButton.Show(false);
            AmountOfChestsLeftToOpenDisplay.Show(false);
            EarnedCardsPanel.Hide();
            PurchasedChestsPanel.ShowNextChest();
        }

        #endregion
    }
} // namespace OpenChest
