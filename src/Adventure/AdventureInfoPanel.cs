namespace Adventure
{
    /// <summary>
    /// The chosen deck in the Adventure scene (hero, race, level). Choosing a deck also refreshes
    /// the play button, which needs one.
    /// </summary>
    public class AdventureInfoPanel : ChosenDeckPanelBase<AdventureInfoPanel>
    {
        public static void Initiate(Deck deck_)
        {
            if (!MBSingleton<AdventureInfoPanel>._instance.IsNull("AdventureInfoPanel"))
            {
                MBSingleton<AdventureInfoPanel>._instance.InitiateInternal(deck_);
            }
            AdventureManager.RefreshPlayButtonState();
        }

        private void InitiateInternal(Deck deck_)
        {
            if (deck_.IsNull("AdventureInfoPanel deck_")) { return; }

            _deck = deck_;
            InitiateAvatar(deck_);
            InitiateBasicInfo();
        }
    }
}
