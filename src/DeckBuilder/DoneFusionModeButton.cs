/*
 * Leaves fusion mode. The static Click returns to the previous mode unless there is no instance or
 * a card is being dragged, and OnClick also unpresses the fusion toggle.
 */
using UnityEngine;

namespace DeckBuilder
{
    public class DoneFusionModeButton : Button3DBase
    {
        private static DoneFusionModeButton instance;

        protected override void Awake()
        {
            base.Awake();

            instance = this;
        }

        public static void Click()
        {
            if (RWUtils.IsNull(instance, "1")) return;

            if (CardDragDropBase.CurrentlyDragged != null)
                return;
            DeckBuilderManager.GoToProperPreviousMode();
        }

        private void OnClick()
        {
            Click();
            // The unpress runs even when Click returned early because of a drag.
            EnterFusionModeButton.UnPress();
        }
    }
}
