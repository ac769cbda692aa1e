/*
 * The delete button on a deck entry. A click opens the confirmation dialog for the parent deck and
 * then turns the button off. TurnOff hides it, ends the deck's hover effects and disables the
 * shared back-click catcher. OnHover records in hovering whether the pointer is over the button.
 */
using UnityEngine;

namespace DeckBuilder
{
    public class DeleteDeckButton : Button3DBase
    {
        [SerializeField] DeckBuilderDeck _parent;

        public bool hovering;

        private void OnClick()
        {
            // The dialog receives the parent deck, which the confirming button later deletes.
            AreYouSureYouWantToDeleteDeckQuestion.Show(_parent);
            TurnOff();
        }

        public void TurnOff()
        {
            hovering = false;
            ShowImplement(false);
            // Hover effects are cleared only while the parent is valid, but the catcher is
            // disabled either way.
            if (RWUtils.IsValid(_parent, "1"))
                _parent.turnOffHoverEffects();

            DeleteButtonBackClick.Disable();
        }

        private void backClick()
        {
            if (!hovering)
            {
                ShowImplement(false);
            }
        }

        protected override void OnHover(bool isOver)
        {
            if (isOver)
            {
                hovering = true;
            }
            else
            {
                hovering = false;
            }

            base.OnHover(isOver);
        }
    }
}
