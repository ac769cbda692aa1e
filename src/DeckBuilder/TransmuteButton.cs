/*
 * Button that starts a fusion of the cards placed in the transmute section. A click looks for a
 * valid recipe and shows the innkeeper message when none exists. Otherwise it blocks all UI
 * events, shows the loading circle and hands OnFinish to the section. _bCanBeClicked stops
 * repeated clicks until the message is closed or shortly after the fusion finishes.
 */
using UnityEngine;
using DeckBuilder;

namespace DeckBuilder
{
    public class TransmuteButton : Button3DBase
    {
        private static TransmuteButton instance = null;
        private bool _bCanBeClicked = true;

        protected override void Awake()
        {
            base.Awake();
            instance = this;
            SetState(State.Disabled);
        }

        public static void Static_SetState(State state_)
        {
            if (RWUtils.IsNull(instance, "23 instance")) return;
            instance.SetState(state_);
        }

        void OnClick() // clicked when active
        {
            if (RWUtils.IsNull(CardsToTransmuteSection.Instance, "1")) return;
            if (TransmuteEarnedCardPanel.IsVisible) return;

            if (!_bCanBeClicked) return;

            // Cleared before any work, so a second click during the message or the fusion returns
            // early.
            _bCanBeClicked = false;

            TransmuteRecipe recipe = CardsToTransmuteSection.GetValidTransmuteRecipe();

            if (recipe == null)
            {
                Innkeeper_FusionNoSuchCombinationExistsMessage.Show(
                    delegate
                        {
                            _bCanBeClicked = true;
                        });
                return;
            }

            UICamera.ignoreAllEvents = true;
            LoadingCircle.Show();
            CardsToTransmuteSection.TransmuteCurrentCards(OnFinish);
        }

        void OnFinish()
        {
            // Clicks are allowed again 0.3 seconds later, while the button turns disabled at once.
            RWUtils.SetTimer(this,
                delegate
                {
                    _bCanBeClicked = true;
                }
            , duration: 0.3f);

            SetState(State.Disabled);
        }
    }
}
