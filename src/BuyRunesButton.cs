/*
 * A gold-priced button for a runes pack. When its good is assigned, it shows the currency2Cost of
 * the bundle's first item as the rune amount. After a successful purchase, it reports that item's
 * type to analytics.
 */
using UnityEngine;


public class BuyRunesButton : BuyVirtualGoodGoldButton
{
    [SerializeField]
    private TMPro.TextMeshPro _amountText;


    /// <summary>
    /// This runs from the base InitiatePrice during Awake, after the gold price text has already
    /// been written.
    /// </summary>
    protected override void OnVirtualGoodAssigned(VirtualGood virtualGood_) {
        base.OnVirtualGoodAssigned(virtualGood_);

        RWUtils.Do(virtualGood_.GetFirstBundleItem(), "1", x => {
            int amount = x.currency2Cost;
            RWUtils.RWSetText(_amountText, amount, "2");
        });
    }

    protected override void OnSuccess() {
        base.OnSuccess();

        RWUtils.Do(MyVirtualGood.GetFirstBundleItem(), "1", x => 
            ZalteNiaAnalytics.ResourcesEvents.Source.PurchaseRunesPack(x.type)
        );
    }

    #region EDITOR

    [ContextMenu("Get All Game Objects States And Runs Text")]
    private void Editor_GetAllGameObjectsStatesAndRunesText() {
        Editor_GetAllGameObjectsStatesAndGoldText();
        _amountText = RWUtils.GetComponentSafe<TMPro.TextMeshPro>(RWUtils.Editor_GetChildThatContainsStringInName(transform, "textMesh Runes"));
    }

    #endregion
}
