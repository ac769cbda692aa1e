namespace Singleplayer
{
    /// <summary>
    /// Shown on the campaign map instead of the play button when the chosen stage belongs to an
    /// act the player has not bought: a click opens the act's payment panel.
    /// </summary>
    public class UnlockActButton : Button3DBase, IRWAutoTester
    {
        private static UnlockActButton instance;

        public static UnlockActButton Tester { get { return instance; } }

        public static bool IsVisible
        {
            get { return instance != null && instance.gameObject.activeInHierarchy && instance.IsVisibleProtected; }
        }

        protected override void Awake()
        {
            base.Awake();
            instance = this;
        }

        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        public static void Show(bool bShow_)
        {
            if (instance == null)
            {
                return;
            }
            instance.ShowImplement(bShow_);
        }

        private void OnClick()
        {
            if (CurrentState == State.Disabled)
            {
                return;
            }
            CampaignActPurchasePaymentPanel.Show();
        }
    }
}
