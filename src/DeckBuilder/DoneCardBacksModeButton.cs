/*
 * Leaves card-backs mode. The static Click returns to the previous deck builder mode unless there
 * is no instance or a card is being dragged. OnClick also unpresses the card-backs toggle.
 */
using UnityEngine;

namespace DeckBuilder
{
    public class DoneCardBacksModeButton : Button3DBase
    {
        #region Private Variables
        private static DoneCardBacksModeButton instance;
        #endregion

        #region Events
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
            EnterCardBacksModeButton.UnPress();
        }
        #endregion
    }
}
