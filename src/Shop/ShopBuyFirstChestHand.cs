using UnityEngine;

namespace Shop
{
    /// <summary>
    /// The shop onboarding hand that points at the chest offer until the player (registered in
    /// this version) buys a first chest. It shows itself when the shop opens, if that purchase has
    /// not been made; the purchase hides it.
    /// </summary>
    public class ShopBuyFirstChestHand : OnBoardingHandBase
    {
        public enum Target
        {
            None,
            BuyChest,
        }

        private static ShopBuyFirstChestHand instance;

        public static bool IsVisible { get { return instance && instance._isVisible; } }

        protected override void Awake()
        {
            base.Awake();
            instance = this;
        }

        /// <summary>
        /// Shown or hidden once the shop has woken, so the hand stays active until this runs.
        /// </summary>
        void Start()
        {
            if (RWPlayer.Me != null
                && RWPlayer.Me.GetBRegisteredInThisVersion()
                && RWServerPlayerPrefs.GetIsFalse(RWServerPlayerPrefs.Type.OnBoarding2_BoughtFirstChest))
            {
                ShowProtected((int)Target.BuyChest);
            }
            else
            {
                HideProtected();
            }
        }

        void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        protected override void InitiateAnimations()
        {
            _animations[(int)Target.BuyChest] = "Shop_BuyFirstChest_PressHand";
        }

        public static void Hide()
        {
            if (instance == null)
            {
                return;
            }

            instance.HideProtected();
        }
    }
}
