/*
 * A toggle that enters card-backs mode. While the salvage-all preview is visible it ignores hover,
 * press and click, and a click is also ignored during a card drag. Otherwise the base click
 * handling runs, and then the button either leaves card backs through the Done button or enters
 * card backs and unpresses the crafting and fusion toggles. The static UnPress clicks only a
 * pressed instance.
 */
using UnityEngine;

namespace DeckBuilder
{
    public class EnterCardBacksModeButton : Button3DTogglePressedBase
    {
        #region Static
        private static EnterCardBacksModeButton instance;
        #endregion

        #region Events
        protected override void Awake()
        {
            base.Awake();

            instance = this;
        }

        protected override void OnClick()
        {
            // The preview and drag checks come before the base handling, so a blocked click
            // changes nothing.
            if (SalvageAllScreen.GetIsVisible()) return;

            if (CardDragDropBase.CurrentlyDragged != null)
                return;

            base.OnClick();

            if (DeckBuilderManager.InCardBacksMode)
                DoneCardBacksModeButton.Click();
            else
            {
                DeckBuilderManager.SetMode(DeckBuilderManager.Mode.CardBacks);
                EnterCraftingModeButton.UnPress();
                EnterFusionModeButton.UnPress();
            }
        }

        public static void UnPress()
        {
            if (RWUtils.IsNull(instance, "1")) return;

            // Unpressing goes through the normal click path, so the same guards apply. While the
            // preview is visible or a card is dragged, the button stays pressed.
            if (instance._bPressed)
                instance.Click();
        }
        #endregion

        #region Event Triggers
        protected override void OnHover(bool isOver)
        {
            if (SalvageAllScreen.GetIsVisible()) return;

            base.OnHover(isOver);
        }

        protected override void OnPress(bool isPressed)
        {
            if (SalvageAllScreen.GetIsVisible()) return;

            base.OnPress(isPressed);
        }
        #endregion
    }
}
