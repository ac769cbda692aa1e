using UnityEngine;

namespace DeckBuilder
{
    /// <summary>
    /// The panel of the player's decks, up when the deck builder opens: the deck tiles
    /// (DeckBuilderDeck) sit in its grid and scroll in its scroll view. One of the rotating panels;
    /// the static members go to the instance that woke last and return null without one.
    /// </summary>
    public class DecksPanel : RotatingPanelBase
    {
        [SerializeField] private UIGrid _grid = null;
        [SerializeField] private UIScrollView _scrollView = null;

        private static DecksPanel instance;

        protected override bool BVisibleAtStart { get { return true; } }

        protected override void Awake()
        {
            instance = this;

            // Unset links are taken from this object's children.
            if (_grid == null) _grid = GetComponentInChildren<UIGrid>(true);
            if (_scrollView == null) _scrollView = GetComponentInChildren<UIScrollView>(true);

            base.Awake();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (instance == this)
            {
                instance = null;
            }
        }

        public static void Show(bool bShow_)
        {
            if (RWUtils.IsNull(instance, "DecksPanel.Show"))
            {
                return;
            }

            instance.ShowProtected(bShow_);
        }

        public static UIGrid GetGrid()
        {
            return instance ? instance._grid : null;
        }

        public static UIScrollView GetScrollView()
        {
            return instance ? instance._scrollView : null;
        }

        /// <summary>
        /// Lays the deck tiles out again after a deck was added, removed or changed.
        /// </summary>
        public static void UpdateGrid()
        {
            UIGrid grid_ = GetGrid();
            if (RWUtils.IsNull(grid_, "DecksPanel.UpdateGrid"))
            {
                return;
            }

            grid_.Reposition();
        }
    }
}
