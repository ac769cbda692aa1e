/*
 * A toggle that enters crafting mode, blocked for new players who lack runes for the tutorial.
 * Start disables a blocked button. For an allowed one, Start computes the salvage-all rune total
 * and shows a glow when it is positive. A click on a blocked button shows a rune message.
 * Otherwise it toggles like the card-backs button, unpressing fusion and card backs.
 */
using UnityEngine;

namespace DeckBuilder
{
    public class EnterCraftingModeButton : Button3DTogglePressedBase, IRWAutoTester
    {
        #region Editor variables
        [SerializeField] private GameObject _glow;
        #endregion

        #region Private Variables
        private static EnterCraftingModeButton instance;
        #endregion

        #region Static
        public static IRWAutoTester Tester { get { return instance; } }
        public static MonoBehaviour MB { get { return instance; } }
        #endregion

        #region Events
        protected override void Awake()
        {
            base.Awake();

            instance = this;
        }

        protected override void Start()
        {
            base.Start();

            // A blocked button returns before the salvage calculation, so its glow is never set
            // here.
            if (!BCanEnterCraftingMode)
            {
                SetState(State.Disabled);
                return;
            }

            DeckBuilderManager.CalculateSalvageAllAmount();

            int runes = DeckBuilderManager.SalvageAllRunes;
            // The glow is shown only for a positive total; for example, 0 runes hides it.
            ShowGlow(runes > 0);
        }

        private bool BCanEnterCraftingMode
        {
            get
            {
                // Blocked only while the crafting OB phase isn't complete and the player
                // registered in this version without enough runes for the tutorial.
                if (RWServerPlayerPrefs.GetIsFalse(RWServerPlayerPrefs.Type.OnBoarding2_Crafting) 
                    && RWPlayer.Me.GetBRegisteredInThisVersion() 
                    && RWPlayer.Me.Runes < Constants.DECKBUILDER.CRAFTING.TUTORIAL_REQUIRES)
                {
                    return false;
                }
                return true;
            }
        }
        #endregion

        #region Interface
        public static void ShowGlow(bool bShow_)
        {
            // Reads _glow through the static instance and sets its active state.
            instance.Get<EnterCraftingModeButton, GameObject>("20A", x => x._glow).SetActiveWithLog(bShow_, "20B");
        }
        #endregion

        #region Events
        protected override void OnClick()
        {
            // The block check comes before the preview and drag guards, so the rune message shows
            // even while the preview is open.
            if (!BCanEnterCraftingMode)
            {
                CraftingRequiresMoreRunesMessage.SimpleShow();
                return;
            }

            if (SalvageAllScreen.GetIsVisible()) return;

            if (CardDragDropBase.CurrentlyDragged != null)
                return;

            base.OnClick();

            if (DeckBuilderManager.InCraftingMode)
                DoneCraftingModeButton.Click();
            else
            {
                DeckBuilderManager.SetMode(DeckBuilderManager.Mode.Crafting);
                EnterFusionModeButton.UnPress();
                EnterCardBacksModeButton.UnPress();
            }
        }

        public static void UnPress()
        {
            if (RWUtils.IsNull(instance, "1")) return;

            // Unpressing routes through OnClick, so a blocked button shows the rune message
            // instead of unpressing.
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
