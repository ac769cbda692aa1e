// Stand-in for the Ario SDK: Ario.Lock, the licence check of a paid game. It always refuses (no order id).
using System;

public static partial class Ario
{
    public enum LockResultCode
    {
        Ok = 0,
        NotPurchased = 1,
        ServiceUnavailable = 2
    }

    public static class Lock
    {
        public static LockResultCode ValidatePurchaseSync(string packageName, out string orderId)
        {
            orderId = string.Empty;
            return LockResultCode.NotPurchased;
        }

        /// <summary>Refuses: the callback gets the payload back, no order id and NotPurchased.</summary>
        public static LockResultCode ValidatePurchaseAsync(string packageName, int developerPayload, Action<int, string, LockResultCode> callback)
        {
            if (callback != null)
            {
                callback(developerPayload, string.Empty, LockResultCode.NotPurchased);
            }
            return LockResultCode.NotPurchased;
        }
    }
}
