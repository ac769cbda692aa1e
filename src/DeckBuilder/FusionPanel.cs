using UnityEngine;

namespace DeckBuilder
{
    /// <summary>
    /// The fusion (transmute) panel, with the glow of its fusion bulb, which is lit only while the
    /// panel is in front. One of the rotating panels; the static members go to the instance that
    /// woke last.
    /// </summary>
    public class FusionPanel : RotatingPanelBase
    {
        [SerializeField] private GameObject _fusionBulbGlowEffect = null;

        private static FusionPanel instance;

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
            if (RWUtils.IsNull(instance, "FusionPanel.Show"))
            {
                return;
            }

            instance.ShowProtected(bShow_);
        }

        public static void ShowFusionBulbGlowEffect(bool bShow_)
        {
            if (RWUtils.IsNull(instance, "FusionPanel.ShowFusionBulbGlowEffect"))
            {
                return;
            }

            RWUtils.SetActiveSafe(instance._fusionBulbGlowEffect, bShow_);
        }
    }
}
