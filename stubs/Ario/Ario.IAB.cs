// Stand-in for the Ario SDK: Ario.IAB, in-app billing. Nothing is bought: a purchase flow and a consume answer
// ServiceUnavailable with no token, and the inventory is empty.
using System;

public static partial class Ario
{
    /// <summary>The answer to a purchase flow.</summary>
    [Serializable]
    public class Invoice
    {
        public Result result = Result.ServiceUnavailable;
        public string developerPayload = string.Empty;
        public string sku = string.Empty;
        public string purchaseToken = string.Empty;
        public string orderId = string.Empty;
        public int purchaseState;
        public long purchaseTime;
        public string packageName = string.Empty;
    }

    /// <summary>One owned purchase in an inventory.</summary>
    [Serializable]
    public class Purchase
    {
        public string title = string.Empty;
        public string developerPayload = string.Empty;
        public string sku = string.Empty;
        public string purchaseToken = string.Empty;
        public string orderId = string.Empty;
        public int purchaseState;
        public long purchaseTime;
        public string packageName = string.Empty;
    }

    /// <summary>The answer to a consume.</summary>
    [Serializable]
    public class ConsumeResult
    {
        public Result result = Result.ServiceUnavailable;
        public string sku = string.Empty;
        public string price = string.Empty;
    }

    /// <summary>The answer to an inventory request.</summary>
    [Serializable]
    public class Inventory
    {
        public Result result = Result.ServiceUnavailable;
        public int result_number;
        public Purchase[] purchases = new Purchase[0];
    }

    public static class IAB
    {
        public static void LaunchPurchaseFlow(string sku, SkuType type, string developerPayload, Action<Invoice> callback)
        {
            Invoice invoice = new Invoice();
            invoice.sku = sku ?? string.Empty;
            invoice.developerPayload = developerPayload ?? string.Empty;
            if (callback != null)
            {
                callback(invoice);
            }
        }

        public static void Consume(string purchaseToken, Action<ConsumeResult> callback)
        {
            if (callback != null)
            {
                callback(new ConsumeResult());
            }
        }

        public static void GetInventory(SkuType type, Action<Inventory> callback)
        {
            if (callback != null)
            {
                callback(new Inventory());
            }
        }
    }
}
