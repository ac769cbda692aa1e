using UnityEngine;

namespace OpenChest
{
    /// <summary>
    /// The hand that points at the purchased chest on the table until the player opens it. It
    /// appears a while after the chest has landed (ShowAfterDuration); opening the chest cancels a
    /// pending show and hides it. The scene's hand registers in Awake and starts hidden.
    /// </summary>
    public class ShopOpenChestHand : OnBoardingHandBase
    {
        public enum Target
        {
            None,
            Chest,
        }

        private static ShopOpenChestHand instance;

        private RWUtils.TimerHandler _showTimer;

        public static bool IsVisible { get { return instance && instance._isVisible; } }

        protected override void Awake()
        {
            base.Awake();
            instance = this;

            HideProtected();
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
            _animations[(int)Target.Chest] = "OpenChest_Chest_PressHand";
        }

        /// <summary>
        /// Shows the hand after duration_ seconds, replacing a show still pending.
        /// </summary>
        public static void ShowAfterDuration(float duration_)
        {
            if (RWUtils.IsNull(instance, "ShopOpenChestHand.ShowAfterDuration"))
            {
                return;
            }

            CancelShowTimer();
            // A global timer, since the hidden hand is inactive; it is dropped with the scene.
            instance._showTimer = RWUtils.SetTimer(duration_, () =>
            {
                if (instance == null)
                {
                    return;
                }
                instance._showTimer = null;
                instance.ShowProtected((int)Target.Chest);
            }, false, true);
        }

        public static void CancelShowTimer()
        {
            if (instance == null || instance._showTimer == null)
            {
                return;
            }

            instance._showTimer.Stop();
            instance._showTimer = null;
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
