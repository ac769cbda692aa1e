/*
 * One button serves both crafting mode and the salvage-all preview, titled Done or Back by its
 * mode. SetMode stores the mode and refreshes the title. Click closes a visible preview and
 * switches to Done; otherwise it sets Back, returns to the previous mode and unpresses the
 * crafting toggle. Every static member acts on the most recent instance to run Awake.
 */
using TMPro;
using UnityEngine;

namespace DeckBuilder
{
    public class DoneCraftingModeButton : Button3DBase, IRWAutoTester
    {
        #region Enums
        public enum Mode { Done, Back };
        #endregion

        #region Editor variables
        [SerializeField] private TextMeshPro title;
        [SerializeField] private SalvageAllScreen salvageAllScreen;
        #endregion

        #region Private Variables
        private static DoneCraftingModeButton instance;

        /// <summary>
        /// Starts at Done, the enum's first member, so Awake shows the Done text.
        /// </summary>
        private Mode _currentMode;
        #endregion

        #region Interface
        public static IRWAutoTester Tester { get { return instance; } }
        #endregion

        #region Unity Interface
        protected override void Awake()
        {
            base.Awake();

            instance = this;

            RefreshTextsToFitCurrentLanguage();
        }
        #endregion

        #region Events
        public static void ToggleMode()
        {
            if (RWUtils.IsNull(instance, "30")) return;

            // Swaps between the two modes: Back becomes Done, and anything else becomes Back.
            SetMode(instance._currentMode == Mode.Back ? Mode.Done : Mode.Back);
        }

        public static void SetMode(Mode mode_)
        {
            if (RWUtils.IsNull(instance, "1")) return;

            instance._currentMode = mode_;
            RefreshTextsToFitCurrentLanguage();
        }

        public static void RefreshTextsToFitCurrentLanguage()
        {
            if (RWUtils.IsNull(instance, "1")) return;

            string _txt = string.Empty;

            switch (instance._currentMode)
            {
                case Mode.Done:
                    _txt = RWUIMultilanguageManager.GetString("Scenes", "DeckBuilder", "Fusion", "DoneButton");
                    // When the lookup returns null or empty, the literal shown here is used
                    // instead.
                    _txt = _txt.GetOtherStringIfNullOrEmptyForMultilanguage("DONE", "44");

                    break;
                case Mode.Back:
                    _txt = RWUIMultilanguageManager.GetString("Global", "BackButton");
                    _txt = _txt.GetOtherStringIfNullOrEmptyForMultilanguage("BACK", "51");

                    break;
            }

            instance.title.RWSetTextMultilanguage(_txt, "57");
        }

        public static void Click()
        {
            if (RWUtils.IsNull(instance, "51")) return;

            // user has clicked done in the salvage all preview
            if (SalvageAllScreen.GetIsVisible())
            {
                // Closing the preview leaves crafting mode active and switches the title to Done.
                SalvageAllScreen.Show(false);
                SetMode(Mode.Done);
            }
            // user has clicked done in the craft mode
            else
            {
                // Leaving crafting mode leaves the title set to Back.
                SetMode(Mode.Back);
                DeckBuilderManager.GoToProperPreviousMode();
                EnterCraftingModeButton.UnPress();
            }
        }

        private void OnClick()
        {
            // The drag guard exists only here, so callers of the static Click skip it.
            if (CardDragDropBase.CurrentlyDragged != null)
                return;

            Click();
        }
        #endregion
    }
}
