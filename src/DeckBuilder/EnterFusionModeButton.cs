/*
 * Toggle button that switches the deck builder into fusion mode, and leaves it through the
 * done-fusion button when clicked while already in that mode. Entering fusion unpresses the
 * crafting and card-backs toggles, and the static UnPress lets other buttons release this one.
 * Hover, press and click are ignored while the salvage-all screen is visible.
 */
using DeckBuilder;

namespace DeckBuilder
{
    public class EnterFusionModeButton : Button3DTogglePressedBase
    {
        private static EnterFusionModeButton instance = null;

        protected override void Awake()
        {
            base.Awake();
            instance = this;
        }

        protected override void OnClick()
        {
            if (SalvageAllScreen.GetIsVisible()) return;
            if(CardDragDropBase.CurrentlyDragged != null) return;

            base.OnClick();

            if (DeckBuilderManager.InFusionMode)
            {
                DoneFusionModeButton.Click();
            }
            else
            {
                DeckBuilderManager.SetMode(DeckBuilderManager.Mode.Fusion);
				EnterCraftingModeButton.UnPress();
				EnterCardBacksModeButton.UnPress();
            }
        }

        public static void UnPress()
        {
            if (RWUtils.IsNull(instance, "1")) return;
            // Only a pressed button is clicked, so UnPress on an unpressed one does nothing.
            if (instance._bPressed) instance.Click();
        }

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
    }
}
