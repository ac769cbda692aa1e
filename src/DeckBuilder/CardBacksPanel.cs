namespace DeckBuilder
{
    /// <summary>
    /// The card backs panel: the available cards section lists the card backs instead of cards
    /// while it is in front. One of the rotating panels; the static members go to the instance
    /// that woke last.
    /// </summary>
    public class CardBacksPanel : RotatingPanelBase
    {
        private static CardBacksPanel instance;

        protected override void Awake()
        {
            instance = this;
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
            if (RWUtils.IsNull(instance, "CardBacksPanel.Show"))
            {
                return;
            }

            instance.ShowProtected(bShow_);
        }

        /// <summary>
        /// Lists the card backs again after the player's card backs changed (one salvaged or
        /// crafted), if the panel is in front.
        /// </summary>
        public static void Refresh()
        {
            if (instance == null || Current != instance)
            {
                return;
            }

            AvailableCardsSection.RefreshMBCards();
        }
    }
}
