/*
 * Keeps one display per Type, the purchase menu and the chosen-chest panel. Each registers itself
 * in a static dictionary on Awake so that the static calls update both at once.
 * InitiatePriceForAll writes a good's gold price to each display, clears the money price text and
 * shows the gold sign. ActivateChestPresentationForAll shows the chest object whose list position
 * equals the chest type's enum value, hiding the one shown before.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Shop
{
    public class ChestToPurchaseDisplay : MonoBehaviour
    {
        public enum Type
        {
            PurchaseMenu,
            ChosenChestPanel,
        }

        /// <summary>
        /// Indexed by the int value of VirtualGood.Type, so the list order must follow that enum.
        /// For example, a type with value 2 shows element 2.
        /// </summary>
        [SerializeField]
        List<GameObject> _chestGameObjects = new List<GameObject>();
        static Dictionary<Type, ChestToPurchaseDisplay> _dictionary = new Dictionary<Type, ChestToPurchaseDisplay>();

        GameObject _currentChestGameObject;

        [SerializeField]
        TextMeshPro _textMesh_priceGold;
        [SerializeField]
        TextMeshPro _textMesh_priceMoney;
        [SerializeField]
        GameObject _goldSign;

        [SerializeField]
        Type _type;


        public static VirtualGood CurrentVirtualGood;


        private void Awake()
        {
            // A second display with the same _type replaces the first in the dictionary.
            _dictionary[_type] = this;
        }


        public static void InitiatePriceForAll(VirtualGood virtualGood_)
        {
            if (RWUtils.IsNull(virtualGood_, "86"))
                return;
            if (RWUtils.IsNull(_dictionary, "87"))
                return;
            RWUtils.ForEachValue(_dictionary, dValue_ => dValue_.InitiatePrice(virtualGood_));
        }

        public void InitiatePrice(VirtualGood virtualGoods_)
        {
            if (RWUtils.IsNull(virtualGoods_, "97"))
                return;

            // The price is shown only for a type that is present in the user's virtual goods,
            // although the price itself is read from the argument.
            if (RWUtils.IsKeyNotValid(UserProfile.CurrentData.VirtualGoods, virtualGoods_.type, "97"))
                return;
            string text_ = virtualGoods_.GetGoldPrice().ToString();
            RWUtils.RWSetTextMultilanguage(_textMesh_priceGold, text_, "105");

            RWUtils.RWSetTextMultilanguage(_textMesh_priceMoney, string.Empty, "106");
            if (_goldSign)
                _goldSign.SetActive(true);

        }

        public static void ActivateChestPresentationForAll(VirtualGood.Type type_)
        {
            if (RWUtils.IsNull(_dictionary, "125"))
                return;
            RWUtils.ForEachValue(_dictionary, dValue_ => dValue_.ActivateChestPresentation(type_));
        }
        public void ActivateChestPresentation(VirtualGood.Type type_)
        {
            int index_ = (int)type_;
            // An out-of-range index returns early and leaves the current chest shown.
            if (RWUtils.IsIndexNotValid(_chestGameObjects, index_, "136"))
                return;
            if (_currentChestGameObject)
                _currentChestGameObject.SetActive(false);

            _currentChestGameObject = _chestGameObjects[index_];
            _currentChestGameObject.SetActive(true);
        }
    }
}
