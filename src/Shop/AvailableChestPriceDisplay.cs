/*
 * Writes the gold price of the configured virtual good type into this TextMeshPro once, on Awake,
 * and does nothing if the user data is not initiated. Every type except recover_health gets a "$"
 * prefix.
 */
using TMPro;
using UnityEngine;

namespace Shop
{
    public class AvailableChestPriceDisplay : MonoBehaviour
    {
        [SerializeField]
        VirtualGood.Type _type;

        TextMeshPro _textMesh_price;

        private void Awake()
        {
            if (UserDataPackageExtentions.IsNotInitiated(UserProfile.CurrentData, "1"))
                return;
            _textMesh_price = GetComponent<TextMeshPro>();
            _textMesh_price.text = UserProfile.CurrentData.VirtualGoods[_type].GetGoldPrice().ToString();
            if (_type != VirtualGood.Type.recover_health)
                _textMesh_price.text = "$" + _textMesh_price.text;
        }
    }
}
