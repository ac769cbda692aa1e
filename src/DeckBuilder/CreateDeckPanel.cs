namespace DeckBuilder
{
    /// <summary>
    /// The panel of the deck being created or edited: the deck's cards beside the available cards.
    /// One of the rotating panels; the static Show goes to the instance that woke last.
    /// </summary>
    public class CreateDeckPanel : RotatingPanelBase
    {
        private static CreateDeckPanel instance;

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
            if (RWUtils.IsNull(instance, "CreateDeckPanel.Show"))
            {
                return;
            }

            instance.ShowProtected(bShow_);
        }
    }
}
