/*
 * A grouped shop button for one payment type. Each button registers itself by type in a static
 * dictionary when it wakes. A click, made directly or through ClickOn, runs the group's base click
 * and then sets the shop's menu type.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Shop
{
    public class PayOptionButton : Button3DGroupedBase
    {
        //####################################################################################################################################
        // PUBLIC INTERFACE

        #region PUBLIC INTERFACE

        public static void ClickOn(Constants.VirtualGoodBuyType type_) {
            // An unregistered type is logged as an error instead of throwing.
            if (!_dictionary.ContainsKey(type_)) {
                RWDebug.LogError("PayOptionButton.ClickOn: !_dictionary.ContainsKey(type_)");
                return;
            }

            // This goes through the full OnClick, including the group behavior in the base.
            _dictionary[type_].OnClick();
        }

        #endregion


        //####################################################################################################################################
        // PRIVATE

        #region PRIVATE

        [SerializeField]
        private Constants.VirtualGoodBuyType _type;
        private static Dictionary<Constants.VirtualGoodBuyType, PayOptionButton> _dictionary = new Dictionary<Constants.VirtualGoodBuyType, PayOptionButton>();


        protected override void Awake() {
            base.Awake();

            // A later button with the same type replaces the earlier entry.
            _dictionary[_type] = this;
        }

        protected override void OnClick() {
            base.OnClick();

            // The base click runs first, then the shop switches to this payment type.
            ShopManager.SetMenuType(_type);
        }

        #endregion
    }
} // namespace Shop
