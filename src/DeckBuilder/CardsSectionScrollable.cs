/*
 * Base for card lists shown in an NGUI scroll view. On Awake it wires up the panel and scroll
 * view. It keeps the scroll position sensible as cards are added or removed, and it forwards drag,
 * press and pan events to the drop collider through UICamera. Subclasses set
 * _fullVisibleListCardsAmount, _centeredCardIndex and _topGridPosition. These decide whether the
 * whole list fits, which card is centered when scrolling to the bottom, and where the grid sits
 * after a reset. Several steps are delayed a few frames with RWUtils.ExecuteAfterFrames so they
 * run after the grid has laid out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DeckBuilder
{
    public abstract class CardsSectionScrollable : CardsSection
    {
        #region Members
        //--------------------------------------
        // Private
        //--------------------------------------
        private UIScrollView _scrollView;
        private UIPanel _panel;

        /// <summary>
        /// Local Y that ResetScroll gives the scroll view. Subclasses may override it; the
        /// transmute section uses 136.
        /// </summary>
        protected float _topGridPosition = -19f;

        //--------------------------------------
        // Protected
        //--------------------------------------
        protected int _fullVisibleListCardsAmount;
        /// <summary>
        /// _fullVisibleListCardsAmount is the largest card count that still counts as all visible.
        /// _centeredCardIndex is how many places from the end ScrollToBottomOfList centers. Both
        /// stay 0 unless a subclass sets them.
        /// </summary>
        protected int _centeredCardIndex;

        //--------------------------------------
        // Serialized
        //--------------------------------------
        [SerializeField]
        private Transform _chosenCardsScrollTop;
        [SerializeField]
        private Transform _chosenCardsScrollBottm;
        [SerializeField]
        private Transform _chosenCardsScrollTopHideLine;
        [SerializeField]
        private Transform _chosenCardsScrollBottmHideLine;
        [SerializeField]
        private GameObject _dropCardsCollider;


        #endregion


        #region Properties
        /// <summary>
        /// Top and bottom grid children, refreshed only when a MonoBehaviour card is removed.
        /// </summary>
        public Transform TopCardTransform { get; set; }
        public Transform BottomCardTransform { get; set; }
        public GameObject DropCardsCollider
        {
            get
            {
                return _dropCardsCollider;
            }
        }

        #endregion


        #region Methods
        //--------------------------------------
        // Public Methods
        //--------------------------------------
        public UIScrollView GetScrollView()
        {
            return _scrollView;
        }

        //--------------------------------------
        // MonoBehaviour Methods
        //--------------------------------------
        protected virtual void Awake()
        {
            _panel      = GetComponent<UIPanel>();
            _scrollView = GetComponent<UIScrollView>();
            // Momentum with spring-back, and dragging stays enabled even when the content fits
            // inside the panel.
            _scrollView.dragEffect = UIScrollView.DragEffect.MomentumAndSpring;
            _scrollView.disableDragIfFits = false;
        }

        public override void UpdateGrid()
        {
            base.UpdateGrid();
            // Waits three frames so the grid has repositioned before the collider refresh.
            RWUtils.ExecuteAfterFrames(this, RefreshScrollCollider, 3);
        }

        public override void Add(IDeckBuilderCard card_, bool bUpdateGrid_ = true)
        {
            if (card_.IsMB)
            {
                card_.MeAsMB.transform.localScale  = Vector3.one * Constants.DECKBUILDER.CHOSENCARD_SCALE;
                // While the chosen-cards list is being filled in bulk, per-card grid updates are
                // skipped.
                bUpdateGrid_ = bUpdateGrid_ && !DeckBuilderManager.BInitiatingChosenCardsListInProgress;
            }

            base.Add(card_, bUpdateGrid_);

            // The first card resets the scroll two frames later. For later cards, once the count
            // exceeds _fullVisibleListCardsAmount, the deck section is asked to scroll to the
            // bottom.
            if (Cards.Count == 1) // first card
            {
                RWUtils.ExecuteAfterFrames(this, ResetScroll, 2);
            }
            else if (!GetBAllCardsVisible())
            {
                CardsInDeckSection.Instance.ScrollToBottomOfList();
            }
        }
        
        public void OnDropCardsColliderDrag(Vector2 delta_)
        {
            UICamera.Notify(DropCardsCollider, "OnDrag", delta_);
        }

        public void OnDropCardsColliderPress(bool isPress_)
        {
            UICamera.Notify(DropCardsCollider, "OnPress", isPress_);
        }

        public void OnDropCardsColliderPan(Vector2 delta_)
        {
            UICamera.Notify(DropCardsCollider, "OnPan", delta_);
        }

        public void RefreshScrollCollider()
        {
            // Sends a synthetic press followed by a release to the drop collider; UpdateGrid
            // schedules this three frames after each grid update.
            OnDropCardsColliderPress(true);
            OnDropCardsColliderPress(false);
        }

        public void GoToProperScrollPositionAfterAddingACard()
        {
            Action doAfterFrames = null;

            // Picks scrolling to the top when the list fits and to the bottom otherwise, then runs
            // it two frames later.
            if (GetBAllCardsVisible())
                doAfterFrames += ScrollToTopOfList;
            else
                doAfterFrames += ScrollToBottomOfList;

            RWUtils.ExecuteAfterFrames(this, doAfterFrames, 2);
        }

        //--------------------------------------
        // Scroll Methods
        //--------------------------------------
        public void RefreshScrollView()
        {
            var localPosition    = transform.localPosition;

            // Saves the clip offset's y and lets ResetPosition recompute bounds. It then puts back
            // the transform position and that y, so the visible part of the list keeps its place.
            var panelClipOffsetX = _panel.clipOffset.y;

            _scrollView.ResetPosition();
		
            transform.localPosition = localPosition;

            _panel.clipOffset = new Vector2(_panel.clipOffset.x, panelClipOffsetX);
        }

        private void UpdateTopAndBottomCardsVariables()
        {
            var list = Grid.GetChildList();
            if (list.Count > 0)
            {
                // list[0] is the top child, and FindLast with an always-true predicate gives the
                // last one. With one child both point at it; an empty list leaves both untouched.
                TopCardTransform = list[0];
                if (list.Count > 1)
                    BottomCardTransform = list.FindLast(x => true);
                else
                    BottomCardTransform = TopCardTransform;
            }
        }

        public override void Remove(IDeckBuilderCard card_)
        {
            base.Remove(card_);
            if (card_.IsMB)
            {
                UpdateTopAndBottomCardsVariables();
            }
        }

        public void ResetScroll()
        {
            GetScrollView().ResetPosition();
            // After ResetPosition, the Y is forced to _topGridPosition.
            GetScrollView().transform.SetLocalPositionY(_topGridPosition);
        }

        public void ScrollToTopOfList()
        {
            // Centers on the fourth card (index 3), so with 3 or fewer cards nothing moves.
            if (Cards.Count > 3)
                (Cards[3] as ChosenCardScrollable).CenterOnMe();
        }

        public void ScrollToBottomOfList()
        {
            // Example with _centeredCardIndex 4: 10 cards gives index 6, which is centered, while
            // 4 cards gives 0 and nothing is done.
            var index = Cards.Count - _centeredCardIndex;
            if (index > 0 && Cards.Count > index)
                (Cards[index] as ChosenCardScrollable).CenterOnMe();
        }

        public void ScrollToShowExistingCard(ChosenCardScrollable card_)
        {
            if (GetBAllCardsVisible())
                return;
        }

        /// <summary>
        /// Example with _fullVisibleListCardsAmount 6: up to 6 cards counts as all visible, 7 does
        /// not. With the default 0, only an empty list does.
        /// </summary>
        public bool GetBAllCardsVisible()
        {
            return Cards.Count <= _fullVisibleListCardsAmount;
        }
    }
    #endregion
}
