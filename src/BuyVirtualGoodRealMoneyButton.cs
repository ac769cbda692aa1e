/*
 * A buy button for goods paid with real money. Enabling it runs Initiate, which writes the price:
 * on mobile through a coroutine that may first initialize the store purchaser, on desktop from the
 * store price string for Bazaar or otherwise from the default USD price. A click checks Bazaar
 * desktop login and any PayPal payment in progress, shows the waiting message, and buys the
 * override short code if one is set or the good's own code otherwise. The static
 * _bTryingToInitiate flag lets one instance drive purchaser initialization while the others wait
 * for it.
 */
using System.Collections;
using UnityEngine;


public class BuyVirtualGoodRealMoneyButton : BuyVirtualGoodButtonBase
{
    //####################################################################################################################################
    // PRIVATE

    #region PRIVATE

    [SerializeField]
    private TMPro.TextMeshPro _priceText;
    /// <summary>
    /// Shared by all instances: while true, one coroutine is already retrying purchaser
    /// initialization.
    /// </summary>
    private static bool _bTryingToInitiate = false;

    private void OnDestroy() {
        // A destroyed button's coroutine stops with it, so the flag is cleared here to keep it
        // from staying set.
        _bTryingToInitiate = false;
    }

    protected virtual void OnClick() {
        if (RWUtils.IsNull(MyVirtualGood, "1")) {
            return;
        }

        // On Bazaar desktop, a logged-out user must get a successful Ario init before buying; on
        // failure a message is shown and nothing is bought.
        if (RWUtils.IsBazaar && RWUtils.IsDesktop && Ario.User.isLoggedOn == false) {
            if (RWArioManager.Init() != ArioManager.InitStatus.STATUS_SUCCESS) {
                string message = RWArioManager.GetPleaseRunTheHameViaArioMessage();
                GenericTextMessage.Show(message, false);
                return;
            }
        }

        // On desktop, a new purchase is refused while a PayPal payment is still in progress.
        if (RWUtils.IsDesktop && ZalteNiaSparksManager.BPayPalInProgress) {
            NotificationManager.Show("PayPal", "In Progress");
            return;
        }

        // Subclasses such as the gold pack button set the override to buy a discounted good in
        // place of this one.
        string shortCode = _overrideVirtualGoodShortCodeOnBuy ?? MyVirtualGood.shortCode;

        // The waiting message is shown before the request, so it is visible while the purchase
        // runs.
        WaitingForPurchaseToFinishMessage.Show(WaitingForPurchaseToFinishMessage.LoadingSoundState.Off);
        RWPurchaseManager.BuyVirtualGoodRealMoney(shortCode, OnSuccess, OnFailed);
    }

    protected virtual void OnSuccess() { }
    protected virtual void OnFailed() { }

    private void OnEnable() {
        Initiate();
    }

    protected virtual void Initiate() {
        // Only mobile goes through the coroutine, because it may have to wait for the purchaser to
        // initialize.
        if (RWUtils.IsMobile) {
            StartCoroutine(InitiateMobilePrices());
        }
        else {
            if (RWUtils.IsNull(MyVirtualGood, "1")) {
                return;
            }

            if (RWUtils.IsBazaar) {
                string price = MyVirtualGood.GetPriceString();
                SetPriceText(price);
            }
            else {
                InitiateDefaultPrices();
            }
        }
    }

    private IEnumerator InitiateMobilePrices() {
        if (RWUtils.IsNull(MyVirtualGood, "1")) {
            yield break;
        }

        if (RWUtils.IsBazaar) {
            string price = MyVirtualGood.GetPriceString();
            SetPriceText(price);
        }
        else {
            if (Purchaser.IsInitialized() == false) {
                RWDebug.Log("false == Purchaser.IsInitialized()");

                // Another instance is already initializing, so this one only waits until the
                // purchaser reports initialized.
                if (_bTryingToInitiate) {
                    RWDebug.Log("Waiting for Purchaser.IsInitialized()");
                    yield return RWUtils.WaitWhile(3, "BVGRMB67", () => Purchaser.IsInitialized() == false);
                }
                else {
                    RWDebug.Log("Trying to Purchaser.IsInitialized()");
                    _bTryingToInitiate = true;
                    // Up to three attempts: each requests initialization and then waits; it stops
                    // early once the purchaser is ready.
                    for (int i = 0; i < 3; i++) {
                        if (Purchaser.IsInitialized()) {
                            break;
                        }
                        Purchaser.InitializePurchasing_static();
                        yield return RWUtils.WaitWhile(1, "BVGRMB81_i" + i, () => Purchaser.IsInitialized() == false);
                    }
                    _bTryingToInitiate = false;
                }
            }

            // The price is written after the wait even if initialization never succeeded.
            string price = MyVirtualGood.GetPriceString();
            SetPriceText(price);
        }
    }

    protected void SetPriceText(string price_) {
        string pricePrefix = GetPricePrefix();
        // A non-empty prefix is joined with a space: prefix "P" and price "1.99$" give "P 1.99$".
        // The base prefix is empty, so the price is left unchanged.
        if (pricePrefix != string.Empty) {
            price_ = pricePrefix + " " + price_;
        }

        UserProfile.LanguageType language = UserProfile.CurrentLanguage;
        
        if (RWUtils.IsBazaar) {
            RWUtils.RWSetTextMultilanguage(_priceText, price_, "1", UserProfile.LanguageType.FAR);
        }
        else {
            RWUtils.RWSetTextMultilanguage(_priceText, price_, "2");
        }
    }

    protected virtual string GetPricePrefix() {
        return string.Empty;
    }

    private void InitiateDefaultPrices() {
        if (RWUtils.IsNull(MyVirtualGood, "1")) {
            return;
        }

        // The default price is the USD number followed by "$", e.g. 1.99 becomes "1.99$".
        string price = MyVirtualGood.defaultPriceInUSD + "$";

        if (RWUtils.GetIsNullOrEmpty(price, "3")) {
            return;
        }

        SetPriceText(price);
    }

    #endregion
}
