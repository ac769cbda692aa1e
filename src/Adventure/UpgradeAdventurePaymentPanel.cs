using UnityEngine;

namespace Adventure
{
    /// <summary>
    /// The payment panel for the next adventure tier: its gold price (the label named "Price") and
    /// the pay button (UpgradeAdventurePayButton).
    /// </summary>
    public class UpgradeAdventurePaymentPanel : MenuPanelSingleton<UpgradeAdventurePaymentPanel>
    {
        /// <summary>
        /// The good that buys the tier after the player's.
        /// </summary>
        public static VirtualGood.Type GetNextTypeGood()
        {
            switch (RWPlayer.Me.GetAdventureType())
            {
                case AdventureMap.Type.TypeA: return VirtualGood.Type.adventure_type_b;
                case AdventureMap.Type.TypeB: return VirtualGood.Type.adventure_type_c;
                case AdventureMap.Type.TypeC: return VirtualGood.Type.adventure_type_d;
                case AdventureMap.Type.TypeD: return VirtualGood.Type.adventure_type_e;
                default: return VirtualGood.Type.None;
            }
        }

        public static void Show()
        {
            ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
            {
                if (x != null)
                {
                    x.Fill();
                }
            });
        }

        private void Fill()
        {
            VirtualGood good_;
            VirtualGood.All.TryGetValue(GetNextTypeGood(), out good_);
            foreach (UILabel label_ in GetComponentsInChildren<UILabel>(true))
            {
                if (label_.gameObject.name == "Price")
                {
                    label_.text = good_ != null ? good_.GetGoldPrice().ToString() : string.Empty;
                }
            }
        }

        protected override Vector3 GetShowPosition()
        {
            return Vector3.zero;
        }
    }
}
