using UnityEngine;

namespace Shop
{
    /// <summary>
    /// Switches the shop between its two sets of offers: the chests for gold and the packs (the
    /// timed offers). Each set is a child object named after its mode; the shown set slides in
    /// along its TweenPosition when it has one. A scene may ask for a mode before the shop loads.
    /// </summary>
    public class ShopBuyButtonsTweener : MonoBehaviour
    {
        public enum Mode
        {
            Chests,
            Packs,
        }

        #region static

        /// <summary>
        /// The mode the shop opens in next time; cleared once used.
        /// </summary>
        public static Mode? ForceModeOnNextSceneLoad;

        public static Mode CurrentMode { get; private set; }

        private static ShopBuyButtonsTweener instance;

        /// <summary>
        /// Shows the set of mode_, animated unless bImmediate_.
        /// </summary>
        public static void SetMode(Mode mode_, bool bImmediate_)
        {
            CurrentMode = mode_;
            if (instance == null)
            {
                return;
            }
            instance.SetModeInternal(mode_, bImmediate_);
        }

        #endregion

        private void Awake()
        {
            instance = this;
        }

        private void Start()
        {
            Mode mode_ = Mode.Chests;
            if (ForceModeOnNextSceneLoad.HasValue)
            {
                mode_ = ForceModeOnNextSceneLoad.Value;
                ForceModeOnNextSceneLoad = null;
            }
            if (mode_ == Mode.Packs && !RWTimedOffer.BAreAnyAvailable)
            {
                mode_ = Mode.Chests;
            }
            SetMode(mode_, true);
        }

        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        private void SetModeInternal(Mode mode_, bool bImmediate_)
        {
            foreach (Mode iMode_ in System.Enum.GetValues(typeof(Mode)))
            {
                Transform set_ = transform.Find(iMode_.ToString());
                if (set_ == null)
                {
                    continue;
                }
                bool bShow_ = iMode_ == mode_;
                set_.gameObject.SetActive(bShow_);
                TweenPosition tween_ = set_.GetComponent<TweenPosition>();
                if (bShow_ && tween_ != null && !bImmediate_)
                {
                    tween_.ResetToBeginning();
                    tween_.PlayForward();
                }
            }
            RWDebug.Log("ShopBuyButtonsTweener: mode " + mode_);
        }
    }
}
