/*
 * A buy button that pays with in-game gold and keeps a static registry of its live instances.
 * Awake shows or hides the discount badge according to the player's discounts, writes the original
 * gold price, and then calls OnVirtualGoodAssigned so subclasses can fill in their own texts. A
 * click buys the good when the player's gold covers the price; otherwise it opens the gold
 * purchase menu, hiding any current menu panel first. A successful buy consumes the discount and,
 * on the next frame, refreshes the glow that marks every affordable button.
 */
using System.Collections.Generic;
using UnityEngine;


public class BuyVirtualGoodGoldButton : BuyVirtualGoodButtonBase, IRWAutoTester
{
    //####################################################################################################################################
    // PUBLIC INTERFACE

    #region PUBLIC INTERFACE

    public static List<BuyVirtualGoodGoldButton> All {
        get {
            return _list;
        }
    }

    #endregion


    //####################################################################################################################################
    // PRIVATE

    #region PRIVATE

    [SerializeField]
    private GameObject _glow;

    /// <summary>
    /// Shows the original gold price; a discounted price goes to _discountPrice instead.
    /// </summary>
    [SerializeField]
    private TMPro.TextMeshPro _priceText;

    [SerializeField]
    private GameObject _discount;

    [SerializeField]
    private TMPro.TextMeshPro _discountPercentage;

    [SerializeField]
    private TMPro.TextMeshPro _discountPrice;

    /// <summary>
    /// Blocks repeat clicks while a purchase is pending. It is set on click and restored on
    /// success, on failure, or once the gold purchase menu is shown.
    /// </summary>
    private bool _bClickable = true;


    protected override void Awake() {
        base.Awake();

        // The discount badge is set before the price, so OnVirtualGoodAssigned in subclasses runs
        // with the badge already decided.
        InitiateDiscount();
        InitiatePrice();

        _list.Add(this);
    }

    private void InitiateDiscount() {
        if (MyVirtualGood == null) {
            return;
        }

        if (RWPlayer.Me.HasDiscount(MyVirtualGood.type)) {
            ShowDiscount(true);
            // The badge texts are only filled while a discount is held; otherwise the badge object
            // is simply deactivated.
            AssignDiscountValuesToTexts(_discountPrice, _discountPercentage, MyVirtualGood);
        }
        else {
            ShowDiscount(false);
        }
    }

    public static void AssignDiscountValuesToTexts(TMPro.TextMeshPro tmPro_discountPrice_, TMPro.TextMeshPro tmPro_percentage_, VirtualGood MyVirtualGood) {
        int priceWithDiscount = VirtualGood.GetDiscountPrice(MyVirtualGood.type);
        RWUtils.RWSetText(tmPro_discountPrice_, priceWithDiscount, "1");

        float originalPrice         = MyVirtualGood.GetOriginalGoldPrice();
        // priceWithDiscount is an int divided by a float, so this is float division. For example,
        // 80 against an original 100 gives 100 - 80 = 20 and shows "20%"; 2 against 3 gives 33.33,
        // truncated to "33%".
        float discount              = 100f - (priceWithDiscount / originalPrice * 100);
        string discountPercentage   = ((int)discount) + "%\n" + RWUIMultilanguageManager.Words.Get_Off();
        RWUtils.RWSetTextMultilanguage(tmPro_percentage_, discountPercentage, "2");
    }

    protected bool BUserCanBuy {
        get {
            if (RWUtils.IsNull(MyVirtualGood, "1")) {
                return false;
            }
            // Affordability compares gold with GetGoldPrice, not with the original price shown on
            // the button.
            return RWPlayer.Me.Gold >= MyVirtualGood.GetGoldPrice();
        }
    }

    private void ShowDiscount(bool bShow_) {
        RWUtils.SetActiveSafe(_discount, bShow_);
    }

    protected virtual void OnClick() {
        // The guards run in order: disabled state, missing good, then a purchase already pending.
        if (CurrentState == State.Disabled) {
            return;
        }
        
        if (RWUtils.IsNull(MyVirtualGood, "1")) {
            return;
        }

        if (_bClickable == false) {
            return;
        }

        // Cleared before the purchase request, so a second click cannot start another request
        // before the callbacks run.
        _bClickable = false;

        if (BUserCanBuy) {
            RWPurchaseManager.BuyVirtualGoodWithGold(MyVirtualGood.shortCode, (x) => OnSuccess(), (x) => OnFailed());
        }
        else if (MenuPanel.Current) {
            MenuPanel.Current.ShowAnimate(false, () => {
                PurchaseGoldMenu.Show();
                _bClickable = true;
            });
        }
        else {
            PurchaseGoldMenu.Show();
            _bClickable = true;
        }
    }

    protected virtual void OnSuccess() {
        // Every gold button and every purchase-menu button recomputes its glow on the next frame
        // instead of immediately.
        this.ExecuteNextFrame(() => {
            OpenVirtualGoodPurchaseMenuPanelButton.RefreshAllGlows();
            RefreshAllButtonsGlow();
        });

        if (RWPlayer.Me.HasDiscount(MyVirtualGood.type)) {
            RWPlayer.Me.RemoveDiscount(MyVirtualGood.type);

            // the 'remove' above made us 'IsNull' at the end... in return to the end of the OnSuccess function of BuyVirtualGoodGoldButton which calls OnSuccess
            if (RWUtils.IsValid(this)) {
                // Removing the discount can destroy this button, so the badge is hidden only if it
                // still exists.
                ShowDiscount(false);
            }

            // see all LookFor_Note_DiscountAndAvailableCurrentChest
            RWUtils.Do(OpenVirtualGoodPurchaseMenuPanelButton.Get(MyVirtualGood.type), x => x.ShowDiscount(false));
        }

        // Clicks are re-allowed whether or not a discount was consumed.
        _bClickable = true;
    }

    protected virtual void OnFailed() {
        _bClickable = true;
    }

    protected void SetPriceText(float price_) {
        // The price is written as a float value, not as a formatted string.
        RWUtils.RWSetText(_priceText, price_, "1");
    }

    private void OnDestroy() {
        // Keeps the registry from holding destroyed buttons.
        _list.Remove(this);
    }

    private void OnEnable() {
        // Each enable re-checks affordability, since the gold balance may have changed while the
        // button was inactive.
        RefreshGlow();
    }

    private static void RefreshAllButtonsGlow() {
        if (_list.Count == 0) {
            return;
        }

        foreach (var button in _list) {
            // Entries that report null are skipped rather than removed.
            if (RWUtils.IsNull(button, "1")) {
                continue;
            }
            button.RefreshGlow();
        }
    }

    private void RefreshGlow() {
        // The glow is on exactly when the player can afford the good.
        RWUtils.SetActiveSafe(_glow, BUserCanBuy);
    }

    private void InitiatePrice() {
        if (RWUtils.IsNull(MyVirtualGood, "1")) {
            return;
        }
        // The original gold price is shown here even when a discount applies.
        SetPriceText(MyVirtualGood.GetOriginalGoldPrice());
        
        OnVirtualGoodAssigned(MyVirtualGood);
    }

    protected virtual void OnVirtualGoodAssigned(VirtualGood virtualGood_) {
    }

    /// <summary>
    /// Registry of every button between its Awake and its OnDestroy. It is shared by all instances
    /// and read by RefreshAllButtonsGlow.
    /// </summary>
    private static List<BuyVirtualGoodGoldButton> _list = new List<BuyVirtualGoodGoldButton>();
    #endregion


    #region EDITOR

    [ContextMenu("Get All GameObjects States And Gold Text")]
    protected void Editor_GetAllGameObjectsStatesAndGoldText() {
        Editor_GetAllGameObjectsStates();
        // Editor helper that finds the price text in a child whose name contains
        // "TextMesh_Purchase".
        _priceText = RWUtils.GetComponentSafe<TMPro.TextMeshPro>(RWUtils.Editor_GetChildThatContainsStringInName(transform, "TextMesh_Purchase"));
    }

    [ContextMenu("Get All Discount GameObjects")]
    protected void Editor_GetAllDiscountGameObjects() {
        _discount = RWUtils.GetGameObjectSafe(RWUtils.Editor_GetChildThatContainsStringInName(transform, "Discount"));
        // Both discount texts are looked up under the discount object, so that object must be
        // found first.
        _discountPercentage = RWUtils.Editor_GetChildThatContainsStringInName(_discount, "textMesh DiscountTag").GetComponent<TMPro.TextMeshPro>();
        _discountPrice = RWUtils.Editor_GetChildThatContainsStringInName(_discount, "textMesh NewPrice").GetComponent<TMPro.TextMeshPro>();
    }
    #endregion
}
