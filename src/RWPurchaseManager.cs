using System;
using BazaarPlugin;
using GameSparks.Api.Responses;
using GameSparks.Core;
using Shop;

/// <summary>
/// Buying virtual goods. Gold purchases go to the server (ZalteNiaSparksManager.BuyVirtualGoodWithGold)
/// and take the gold it consumed. Real-money purchases go through the pay option chosen in the shop
/// (CurrentBuyType): PayPal and credit card through the server, the mobile stores through Purchaser,
/// Steam, Ario and Bazaar through their clients. A purchase that is paid gives the good locally and
/// finishes the waiting message as a success; any other answer finishes it as a failure.
/// </summary>
public static class RWPurchaseManager
{
    #region Properties

    static Constants.VirtualGoodBuyType? _currentBuyType;

    /// <summary>
    /// The pay option of real-money purchases: the one chosen in the shop, else the platform's own
    /// store (Steam, Bazaar, Google Play, App Store), else PayPal.
    /// </summary>
    public static Constants.VirtualGoodBuyType CurrentBuyType
    {
        get
        {
            if (_currentBuyType.HasValue)
            {
                return _currentBuyType.Value;
            }
            if (RWUtils.IsSteam) return Constants.VirtualGoodBuyType.steam;
            if (RWUtils.IsBazaar) return RWUtils.IsDesktop ? Constants.VirtualGoodBuyType.ario : Constants.VirtualGoodBuyType.bazaar;
            if (RWUtils.IsAndroid) return Constants.VirtualGoodBuyType.google;
            if (RWUtils.IsIOS) return Constants.VirtualGoodBuyType.apple;
            return Constants.VirtualGoodBuyType.paypal;
        }
        set
        {
            _currentBuyType = value;
        }
    }

    #endregion


    #region Gold

    /// <summary>
    /// Buys one of the good with gold on the server; on success the gold the server consumed is
    /// taken from the player and the good is given locally before onSuccess_ runs.
    /// </summary>
    public static void BuyVirtualGoodWithGold(string shortCode_, Action<BuyVirtualGoodResponse> onSuccess_, Action<string> onFailed_)
    {
        ZalteNiaAnalytics.LastUsedBuyType = Constants.VirtualGoodBuyType.gold;
        ZalteNiaAnalytics.SendTryingToBuy(shortCode_, Constants.VirtualGoodBuyType.gold, 1);

        ZalteNiaSparksManager.BuyVirtualGoodWithGold(shortCode_, 1, (response_) =>
        {
            long consumed_ = response_ == null ? 0 : RWUtils.ToLong(response_.CurrencyConsumed);
            if (consumed_ > 0 && RWPlayer.Me != null)
            {
                RWPlayer.Me.AddGold(-consumed_, true);
            }
            VirtualGood virtualGood_ = GetVirtualGood(shortCode_);
            if (virtualGood_ != null)
            {
                virtualGood_.GiveLocally();
                virtualGood_.RefreshVirtualGoodsView();
            }
            RWUtils.Run(onSuccess_, response_);
        },
        (error_) =>
        {
            ZalteNiaAnalytics.SendFailedToBuy(GetVirtualGood(shortCode_));
            RWUtils.Run(onFailed_, error_);
        });
    }

    #endregion


    #region Real money

    public static void BuyVirtualGoodRealMoney(string shortCode_, Action onSuccess_, Action onFailed_)
    {
        Constants.VirtualGoodBuyType buyType_ = CurrentBuyType;
        VirtualGood virtualGood_ = GetVirtualGood(shortCode_);

        ZalteNiaAnalytics.LastUsedBuyType = buyType_;
        ZalteNiaAnalytics.SendTryingToBuy(shortCode_, buyType_, 1);

        Action<string, string> onPaid_ = (receipt_, signature_) => OnPaid(virtualGood_, receipt_, signature_, onSuccess_);
        Action<string> onNotPaid_ = (error_) => OnNotPaid(virtualGood_, error_, onFailed_);

        switch (buyType_)
        {
            case Constants.VirtualGoodBuyType.gold:
                // The gold purchase already gives the good locally.
                BuyVirtualGoodWithGold(shortCode_, x =>
                {
                    ZalteNiaAnalytics.SendSuccessToBuy(virtualGood_, null, null);
                    RWUtils.Run(onSuccess_);
                }, onNotPaid_);
                break;

            case Constants.VirtualGoodBuyType.paypal:
                // The server opens the PayPal order; its result comes later as a script message
                // (BuyVirtualGoodPaypalResponse), which finishes the waiting message.
                ZalteNiaSparksManager.InitiateBuyVirtualGoodPaypal(shortCode_, 1, x =>
                {
                    RWDebug.Log("RWPurchaseManager: PayPal order opened for " + shortCode_ + ", waiting for its result");
                }, onNotPaid_);
                break;

            case Constants.VirtualGoodBuyType.credit_card:
                // The card typed in the purchase menu is sent only with every field filled; otherwise the
                // menu's error label asks for the rest.
                if (!CreditCardInputField.GetAreAllFieldsFilled())
                {
                    CreditCardInputField.BShouldShowErrorMessages = true;
                    CreditCardInputField.RefreshVisuals();
                    onNotPaid_("Not all fields are filled!");
                    break;
                }
                ZalteNiaSparksManager.BuyVirtualGoodCreditCard(shortCode_, 1, PurchaseMenu.GetCreditCardData(),
                    x => GetPaidFromServerAnswer(x, onPaid_, onNotPaid_), onNotPaid_);
                break;

            case Constants.VirtualGoodBuyType.google:
            case Constants.VirtualGoodBuyType.amazon:
                Purchaser.BuyProductID(shortCode_, info_ =>
                {
                    RWGooglePlayManager.BuyVirtualGoodGoogle(info_, (response_, x) => onPaid_(info_.signedData, info_.signature), onNotPaid_);
                }, onNotPaid_);
                break;

            case Constants.VirtualGoodBuyType.apple:
                Purchaser.BuyProductID(shortCode_, info_ =>
                {
                    ZalteNiaSparksManager.BuyVirtualGoodIOS(info_, RWDebug.IsDebug, (response_, x) => onPaid_(info_.GetReceipt(), null), onNotPaid_);
                }, onNotPaid_);
                break;

            case Constants.VirtualGoodBuyType.steam:
                // Steam asks the player in its overlay; RWSteamManager finishes the purchase (and
                // gives the good) when Steam answers.
                RWSteamManager.AddOnPurchaseFinishedAction(bPaid_ =>
                {
                    if (bPaid_) RWUtils.Run(onSuccess_);
                    else OnNotPaid(virtualGood_, "Steam", onFailed_);
                });
                RWSteamManager.InitiateSteamBuyVirtualGood(shortCode_, null, null);
                break;

            case Constants.VirtualGoodBuyType.bazaar:
                BuyWithBazaar(shortCode_, onPaid_, onNotPaid_);
                break;

            case Constants.VirtualGoodBuyType.ario:
                RWArioManager.LaunchPurchaseFlow(shortCode_, bPaid_ =>
                {
                    if (bPaid_) onPaid_(null, null);
                    else onNotPaid_("Ario");
                });
                break;

            default:
                onNotPaid_("No store for " + buyType_ + " on this platform");
                break;
        }
    }

    /// <summary>
    /// The Bazaar store takes the payment; the server then checks the store's purchase and gives the
    /// good.
    /// </summary>
    static void BuyWithBazaar(string shortCode_, Action<string, string> onPaid_, Action<string> onNotPaid_)
    {
        Action<BazaarPurchase> succeeded_ = null;
        Action<string> failed_ = null;
        Action stopListening_ = () =>
        {
            IABEventManager.purchaseSucceededEvent -= succeeded_;
            IABEventManager.purchaseFailedEvent -= failed_;
        };
        succeeded_ = purchase_ =>
        {
            stopListening_();
            GSRequestData data_ = new GSRequestData().AddString("productId", purchase_.ProductId)
                .AddString("orderId", purchase_.OrderId).AddString("purchaseToken", purchase_.PurchaseToken);
            ZalteNiaSparksManager.BuyVirtualGoodsBazaar(shortCode_, 1, data_, (bSuccess_, response_) =>
            {
                if (bSuccess_) onPaid_(purchase_.OriginalJson, purchase_.Signature);
                else onNotPaid_("Bazaar");
            });
        };
        failed_ = error_ =>
        {
            stopListening_();
            onNotPaid_(error_);
        };
        IABEventManager.purchaseSucceededEvent += succeeded_;
        IABEventManager.purchaseFailedEvent += failed_;
        BazaarIAB.purchaseProduct(shortCode_);
    }

    /// <summary>
    /// The server's answer to a payment it made: "bSuccess" (or no such key) means paid.
    /// </summary>
    static void GetPaidFromServerAnswer(GSData data_, Action<string, string> onPaid_, Action<string> onNotPaid_)
    {
        bool? bSuccess_ = data_ == null ? null : data_.GetBoolean("bSuccess");
        if (bSuccess_ == false)
        {
            onNotPaid_(data_.GetString("error") ?? "PaymentDeclined");
        }
        else
        {
            onPaid_(null, null);
        }
    }

    static void OnPaid(VirtualGood virtualGood_, string receipt_, string signature_, Action onSuccess_)
    {
        if (virtualGood_ != null)
        {
            virtualGood_.GiveLocally();
            virtualGood_.RefreshVirtualGoodsView();
        }
        else
        {
            WaitingForPurchaseToFinishMessage.SetFinished(true, string.Empty);
        }

        ZalteNiaAnalytics.SendSuccessToBuy(virtualGood_, receipt_, signature_);
        RWUtils.Run(onSuccess_);
    }

    static void OnNotPaid(VirtualGood virtualGood_, string error_, Action onFailed_)
    {
        RWDebug.LogWarning("RWPurchaseManager: purchase of " + (virtualGood_ == null ? "?" : virtualGood_.shortCode) + " not paid: " + error_);

        WaitingForPurchaseToFinishMessage.SetFinished(false, error_ ?? string.Empty);
        ZalteNiaAnalytics.SendFailedToBuy(virtualGood_);
        RWUtils.Run(onFailed_);
    }

    static VirtualGood GetVirtualGood(string shortCode_)
    {
        VirtualGood.Type type_ = RWUtils.GetAsEnum(shortCode_, string.Empty, VirtualGood.Type.None);
        VirtualGood virtualGood_;
        if (VirtualGood.All != null && VirtualGood.All.TryGetValue(type_, out virtualGood_))
        {
            return virtualGood_;
        }
        return null;
    }

    #endregion
}
