namespace DeckBuilder
{
    /// <summary>
    /// The crafting panel: cards are crafted and salvaged for runes from the available cards.
    /// One of the rotating panels; the static Show goes to the instance that woke last.
    /// </summary>
    public class CraftingPanel : RotatingPanelBase
    {
        private static CraftingPanel instance;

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
            if (RWUtils.IsNull(instance, "CraftingPanel.Show"))
            {
                return;
            }

            instance.ShowProtected(bShow_);
        }
    }
}
