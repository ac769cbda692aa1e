/*
 * A grouped shop button that switches the buy-button layout to one mode. Each button registers
 * itself by mode in a static dictionary while it exists. The Packs button is disabled at Awake
 * when no timed offer is available.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Shop
{
    public class ShopChangeModeButton : Button3DGroupedBase
    {
        //####################################################################################################################################
        // PUBLIC INTERFACE

        #region PUBLIC INTERFACE

        public static ShopChangeModeButton Get(ShopBuyButtonsTweener.Mode mode_) {
            // The mode's name is passed along with the lookup.
            return RWUtils.Get<ShopBuyButtonsTweener.Mode, ShopChangeModeButton>(_dictionary, mode_, mode_.ToString());
        }

        #endregion


        //####################################################################################################################################
        // PRIVATE

        #region PRIVATE

        [SerializeField]
        private ShopBuyButtonsTweener.Mode _mode;
        private static Dictionary<ShopBuyButtonsTweener.Mode, ShopChangeModeButton> _dictionary = new Dictionary<ShopBuyButtonsTweener.Mode, ShopChangeModeButton>();


        protected override void Awake() {
            base.Awake();

            _dictionary[_mode] = this;

            // The state is only checked once, at Awake.
            RefreshState();
        }

        private void RefreshState() {
            // Only the Packs mode depends on timed offers; this method can disable a button but
            // never re-enables it.
            if (_mode == ShopBuyButtonsTweener.Mode.Packs && RWTimedOffer.BAreAnyAvailable == false) {
                SetState(Button3DBase.State.Disabled);
            }
        }

        protected override void OnDestroy() {
            base.OnDestroy();

            // Removes the entry for this mode on destroy, even if another button with the same
            // mode registered later.
            _dictionary.Remove(_mode);
        }

        protected override void OnClick() {
            // A disabled button skips both the group's base click and the mode change.
            if (CurrentState == State.Disabled) {
                return;
            }
            
            base.OnClick();

            ShopBuyButtonsTweener.SetMode(_mode, false);
        }

        #endregion
    }
} // namespace Shop
