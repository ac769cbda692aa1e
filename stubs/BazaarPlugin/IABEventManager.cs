// Stand-in for the Cafe Bazaar billing plugin: IABEventManager, the store's answers to a purchase as events.
using System;

namespace BazaarPlugin
{
    public static class IABEventManager
    {
        /// <summary>A purchase the store made (never raised here: nothing is bought).</summary>
        public static event Action<BazaarPurchase> purchaseSucceededEvent;

        /// <summary>A purchase the store refused, with its error.</summary>
        public static event Action<string> purchaseFailedEvent;

        internal static void RaisePurchaseFailed(string error)
        {
            Action<string> handler = purchaseFailedEvent;
            if (handler != null)
            {
                handler(error);
            }
        }
    }
}
