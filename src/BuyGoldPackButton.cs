/*
 * A real-money buy button for a gold pack that also shows how much gold the pack gives. When
 * enabled, the base Initiate writes the price, then this class writes the gold amount and shows a
 * discount badge if the player holds a discount for this good. Showing the badge redirects the
 * purchase to a paired discounted good and fills the badge from that good's price. A successful
 * purchase consumes the discount, hides the badge and drops the redirect.
 */
using UnityEngine;


public class BuyGoldPackButton : BuyVirtualGoodRealMoneyButton
{
    [SerializeField]
    private TMPro.TextMeshPro _amountText;

    [SerializeField]
    private GameObject _discount;

    [SerializeField]
    private TMPro.TextMeshPro _discountPrice;

    [SerializeField]
    private TMPro.TextMeshPro _discountPercentage;


    protected override void Initiate() {
        base.Initiate();

        InitiateGoldText();
    }

    private void InitiateGoldText() {
        // Without a valid good there is no amount to show and no discount to check, so the badge
        // stays as authored.
        if (RWUtils.IsValid(MyVirtualGood, "1") == false) {
            return;
        }
        
        // The gold amount displayed is the good's currency1Cost.
        RWUtils.RWSetText(_amountText, MyVirtualGood.currency1Cost, "2");

        if (RWPlayer.Me.HasDiscount(MyVirtualGood.type)) {
            SetDiscountActive(true);
        }
    }

    protected override void OnSuccess() {
        base.OnSuccess();

        // The discount is consumed by one successful purchase.
        if (RWPlayer.Me.HasDiscount(MyVirtualGood.type)) {
            RWPlayer.Me.RemoveDiscount(MyVirtualGood.type);

            // Removing the discount can leave this button destroyed by the time control returns
            // here, so the badge is hidden only if the button still exists.
            if (RWUtils.IsValid(this)) {
                SetDiscountActive(false);
            }
        }

        ZalteNiaAnalytics.ResourcesEvents.Source.PurchaseGoldPack(MyVirtualGood.type);
    }

    public void SetDiscountActive(bool bActive_) {
        if (RWUtils.IsNull(MyVirtualGood, "1")) {
            return;
        }
        
        RWUtils.SetActiveWithLog(_discount, bActive_, "2");

        // The discounted good is found by name: a good of type X is paired with the enum member
        // named X followed by "b".
        VirtualGood.Type discountType = RWUtils.GetAsEnum<VirtualGood.Type>(MyVirtualGood.type.ToString() + "b", "3", VirtualGood.Type.chest1);

        VirtualGood discountVirtualGood = RWUtils.Get(VirtualGood.All, discountType);
        if (RWUtils.IsNull(discountVirtualGood, "4")) {
            // With no paired good, a purchase falls back to MyVirtualGood's own short code,
            // because OnClick uses the override only when it is non-null.
            _overrideVirtualGoodShortCodeOnBuy = null;
            return;
        }

        _overrideVirtualGoodShortCodeOnBuy = bActive_ ? discountVirtualGood.shortCode : null;

        if (bActive_ == false) {
            return;
        }

        // Bazaar mobile builds render the price with the FAR language type; all other builds use
        // the call's default language.
        if (RWUtils.IsBazaar && RWUtils.IsMobile) {
            RWUtils.RWSetTextMultilanguage(_discountPrice, discountVirtualGood.GetPriceString(), string.Empty, UserProfile.LanguageType.FAR);
        }
        else {
            RWUtils.RWSetTextMultilanguage(_discountPrice, discountVirtualGood.GetPriceString());
        }

        // The badge shows how far the paired good's price falls below this good's price, truncated
        // to a whole percent by the int cast.
        float discount              = 100f - (discountVirtualGood.GetPrice() / MyVirtualGood.GetPrice() * 100);
        string discountPercentage   = ((int)discount) + "%\n" + RWUIMultilanguageManager.Words.Get_Off();
        RWUtils.RWSetTextMultilanguage(_discountPercentage, discountPercentage, "2");
    }


    #region EDITOR

    [ContextMenu("Get All GameObjects States And Gold Text")]
    private void Editor_GetAllGameObjectsStatesAndGoldText() {
        Editor_GetAllGameObjectsStates();
        _amountText = RWUtils.GetComponentSafe<TMPro.TextMeshPro>(RWUtils.Editor_GetChildThatContainsStringInName(transform, "textMesh Gold"));
    }

    #endregion
}
