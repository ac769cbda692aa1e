using System;
using System.Collections.Generic;
using UnityEngine.Purchasing;

/// <summary>
/// The game's side of the mobile stores (Google Play, App Store, Amazon): the real-money products
/// (VirtualGood.RealMoneyProducts), their store prices, and buying one. A store that answers fills
/// the products' metadata and marks purchasing initialised; a bought product comes back as an
/// IAPInfo that the server then validates. While no store has answered, purchasing stays
/// uninitialised, prices fall back to the game's own and every purchase fails unpaid.
/// </summary>
public static class Purchaser
{
    #region Types

    /// <summary>
    /// A store purchase as the server validates it: the Google signed data and signature, or the
    /// Apple receipt, with the store's transaction id.
    /// </summary>
    public class IAPInfo
    {
        public string productId = string.Empty;
        public string transactionId = string.Empty;
        public string receipt = string.Empty;
        public string signedData = string.Empty;
        public string signature = string.Empty;

        public string GetReceipt()
        {
            return receipt;
        }
    }

    #endregion


    #region Properties

    static bool _bInitialized;
    static Dictionary<string, ProductMetadata> _productsMetadata = new Dictionary<string, ProductMetadata>();

    /// <summary>
    /// The product of the last purchase started.
    /// </summary>
    public static string LastProductId { get; private set; }

    #endregion


    #region Initialisation

    public static bool IsInitialized()
    {
        return _bInitialized;
    }

    public static void RWInitiate()
    {
        InitializePurchasing_static();
    }

    /// <summary>
    /// Asks the platform's store for the real-money products. Purchasing is initialised only when
    /// a store answers with them (OnStoreInitialized); on a platform without a store it stays off.
    /// </summary>
    public static void InitializePurchasing_static()
    {
        if (_bInitialized)
        {
            return;
        }

        List<string> productIds_ = new List<string>();
        foreach (VirtualGood.Type type_ in VirtualGood.RealMoneyProducts)
        {
            productIds_.Add(type_.ToString());
        }

        if (RWDebug.IsDebug)
        {
            RWDebug.Log("Purchaser.InitializePurchasing: asking the store for " + productIds_.Count + " products");
        }

        RWDebug.LogWarning("Purchaser.InitializePurchasing: no store is available on this platform; purchasing stays uninitialised.");
    }

    /// <summary>
    /// The store's answer: the metadata of each product it sells.
    /// </summary>
    public static void OnStoreInitialized(Dictionary<string, ProductMetadata> productsMetadata_)
    {
        _productsMetadata = productsMetadata_ ?? new Dictionary<string, ProductMetadata>();
        _bInitialized = true;
    }

    #endregion


    #region Products

    public static ProductMetadata GetProductMetadata(string productId_)
    {
        ProductMetadata metadata_;
        if (productId_ != null && _productsMetadata.TryGetValue(productId_, out metadata_))
        {
            return metadata_;
        }
        return null;
    }

    /// <summary>
    /// The store's price text; empty when the store has not given one.
    /// </summary>
    public static string GetProductPriceString(string productId_)
    {
        ProductMetadata metadata_ = GetProductMetadata(productId_);
        return metadata_ == null ? string.Empty : metadata_.localizedPriceString;
    }

    /// <summary>
    /// The store's currency, or USD (the game's default prices) without one.
    /// </summary>
    public static string GetProductPriceCurrencyCode(string productId_)
    {
        ProductMetadata metadata_ = GetProductMetadata(productId_);
        return metadata_ == null || string.IsNullOrEmpty(metadata_.isoCurrencyCode) ? "USD" : metadata_.isoCurrencyCode;
    }

    /// <summary>
    /// The store's price, or the game's default USD price without one.
    /// </summary>
    public static decimal GetProductPriceDecimal(string productId_)
    {
        ProductMetadata metadata_ = GetProductMetadata(productId_);
        if (metadata_ != null)
        {
            return metadata_.localizedPrice;
        }

        VirtualGood.Type type_ = RWUtils.GetAsEnum(productId_, string.Empty, VirtualGood.Type.None);
        VirtualGood virtualGood_;
        if (VirtualGood.All != null && VirtualGood.All.TryGetValue(type_, out virtualGood_) && virtualGood_ != null)
        {
            return (decimal)virtualGood_.defaultPriceInUSD;
        }
        return 0m;
    }

    #endregion


    #region Buying

    /// <summary>
    /// Starts a store purchase. Without an initialised store (or a product it sells) the purchase
    /// fails at once, unpaid.
    /// </summary>
    public static void BuyProductID(string productId_, Action<IAPInfo> onPurchased_, Action<string> onFailed_)
    {
        LastProductId = productId_;

        if (!IsInitialized())
        {
            RWDebug.LogWarning("Purchaser.BuyProductID " + productId_ + ": purchasing is not initialised.");
            RWUtils.Run(onFailed_, "PurchasingUnavailable");
            return;
        }

        if (GetProductMetadata(productId_) == null)
        {
            RWDebug.LogError("Purchaser.BuyProductID " + productId_ + ": the store does not sell this product.");
            RWUtils.Run(onFailed_, "ProductUnavailable");
            return;
        }

        _pendingPurchase = new PendingPurchase { productId = productId_, onPurchased = onPurchased_, onFailed = onFailed_ };
    }

    class PendingPurchase
    {
        public string productId;
        public Action<IAPInfo> onPurchased;
        public Action<string> onFailed;
    }

    static PendingPurchase _pendingPurchase;

    /// <summary>
    /// The store's answer to the pending purchase: the bought product, or null when the player did
    /// not pay (with the store's reason).
    /// </summary>
    public static void OnPurchaseFinished(IAPInfo info_, string failureReason_ = "")
    {
        PendingPurchase pending_ = _pendingPurchase;
        _pendingPurchase = null;
        if (pending_ == null)
        {
            return;
        }

        if (info_ != null && info_.productId == pending_.productId)
        {
            RWUtils.Run(pending_.onPurchased, info_);
        }
        else
        {
            RWUtils.Run(pending_.onFailed, string.IsNullOrEmpty(failureReason_) ? "PaymentDeclined" : failureReason_);
        }
    }

    #endregion
}
