/*
 * Chosen card for a scrolling section: it passes scroll, drag, press and pan input to its
 * CardsSectionScrollable and can centre the view on itself. Wheel scrolling works only off mobile
 * and only when the section does not already show all its cards. Drag, press and pan are ignored
 * on desktop. SetSection keeps the section cast to the scrollable type for these calls.
 */
using UnityEngine;

namespace DeckBuilder
{
    /// <summary>
    /// Card inside of opponent cards options. SCROLLABLE version
    /// </summary>
    public class ChosenCardScrollable : ChosenCard
    {
        /// <summary>
        /// Previous wheel delta, compared with the next one to detect a change of direction.
        /// </summary>
        private float _lastScrollDelta;
        private UICenterOnChild _centerOnChild;
        private CardsSectionScrollable _mySection;

        public ChosenCardScrollable() : base() { /* leave this empty!! */ }

        protected override void Awake()
        {
            base.Awake();
            _centerOnChild = GetComponent<UICenterOnChild>();
            _centerOnChild.springStrength = 100f;
        }

        /// <summary>
        /// UICenterOnChild is enabled for one frame and disabled on the next, so it does not keep
        /// pulling the view afterwards.
        /// </summary>
        public void CenterOnMe()
        {
            _centerOnChild.enabled = true;
            RWUtils.ExecuteNextFrame(this, () =>
            {
                _centerOnChild.enabled = false;
            });
        }

        #region "Scrolling"

        private void OnScroll(float delta)
        {
            if (RWUtils.IsMobile)
                return;
            bool bCan = GetCanBeScrolled();
            if (!bCan)
                return;
            _mySection.GetScrollView().Scroll(delta);
            // A reversal, for example +1 then -1, makes the section refresh its scroll view. A
            // zero delta is stored too, so the following delta cannot count as a reversal.
            if ((_lastScrollDelta > 0 && delta < 0) || (_lastScrollDelta < 0 && delta > 0))
            {
                _mySection.RefreshScrollView();
            }
            _lastScrollDelta = delta;
        }

        private void OnDrag(Vector2 delta)
        {
            if (RWUtils.IsDesktop)
                return;
            // Touch drags are not passed on while a card drag is in progress.
            if (CardDragDropBase.CurrentlyDragged != null)
                return;
            _mySection.OnDropCardsColliderDrag(delta);
        }

        protected override void OnPress(bool isPressed)
        {
            if (RWUtils.IsDesktop)
                return;
            // The base press handling runs before the section is told about the press.
            base.OnPress(isPressed);
            _mySection.OnDropCardsColliderPress(isPressed);
        }

        private void OnPan(Vector2 delta)
        {
            if (RWUtils.IsDesktop)
                return;
            _mySection.OnDropCardsColliderPan(delta);
        }

        #endregion

        #region "SkillsSection interface"

        public override void SetSection(CardsSection section_, bool bUpdateGrid_ = true)
        {
            base.SetSection(section_, bUpdateGrid_);
            // GetCanBeScrolled treats a null result here as a section that cannot be scrolled.
            _mySection = RWUtils.Cast<CardsSectionScrollable>(section_, "1");
        }

        private bool GetCanBeScrolled()
        {
            if (RWUtils.IsNull(_mySection, "1"))
                return false;
            return !_mySection.GetBAllCardsVisible();
        }

        #endregion
    }
}
