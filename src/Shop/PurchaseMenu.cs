using UnityEngine;

namespace Shop
{
    /// <summary>
    /// The card menu of real-money purchases, up while the credit card is the chosen pay option: the
    /// card fields (a child named "CreditCard") whose values CreditCardInputField keeps in the card
    /// data sent with the purchase.
    /// </summary>
    public class PurchaseMenu : MenuPanelSingleton<PurchaseMenu>
    {
        #region static

        private static CreditCardData _creditCardData = new CreditCardData();

        /// <summary>
        /// The card typed in the menu; a new empty card (and empty fields) each time the menu opens.
        /// </summary>
        public static CreditCardData GetCreditCardData()
        {
            return _creditCardData;
        }

        public static void Show(bool bShow_)
        {
            if (bShow_)
            {
                _creditCardData = new CreditCardData();
                ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
                {
                    if (x != null)
                    {
                        x.RefreshForMenuTypeInternal(RWPurchaseManager.CurrentBuyType);
                        CreditCardInputField.ClearAll();
                    }
                });
            }
            else
            {
                SimpleHide();
            }
        }

        #endregion

        private void RefreshForMenuTypeInternal(Constants.VirtualGoodBuyType type_)
        {
            Transform creditCard_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, "CreditCard");
            if (creditCard_ != null)
            {
                creditCard_.gameObject.SetActive(type_ == Constants.VirtualGoodBuyType.credit_card);
            }
        }

        protected override Vector3 GetShowPosition()
        {
            return Vector3.zero;
        }
    }
}
