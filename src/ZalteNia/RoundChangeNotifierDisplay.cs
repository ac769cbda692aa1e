namespace ZalteNia
{
    /// <summary>
    /// The banner announcing a new round. It lives in the game scene; the game manager destroys it
    /// when the game stops, unless it is on screen.
    /// </summary>
    public class RoundChangeNotifierDisplay : TweenNotification
    {
        /// <summary>
        /// Set in Awake. While it is null, every static method returns a default or does nothing.
        /// </summary>
        private static RoundChangeNotifierDisplay instance;

        protected override void Awake()
        {
            base.Awake();

            instance = this;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (instance == this)
            {
                instance = null;
            }
        }

        /// <summary>
        /// Drops a notifier left over from an earlier game scene; the one of this scene stays.
        /// </summary>
        public static void ResetStaticVariables()
        {
            if (!instance)
            {
                instance = null;
            }
        }

        public static void DestroyMe()
        {
            if (RWUtils.IsNull(instance))
            {
                return;
            }

            Destroy(instance.gameObject);
        }

        public static bool GetIsVisible()
        {
            if (RWUtils.IsNull(instance))
            {
                return false;
            }

            return instance.GetIsNotifierActive();
        }
    }
}
