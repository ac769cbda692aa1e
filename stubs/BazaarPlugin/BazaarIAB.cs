// Stand-in for the Cafe Bazaar billing plugin: BazaarIAB, the calls into the store. The store does not run here:
// a purchase is answered at once, through IABEventManager.purchaseFailedEvent, and nothing is ever bought.
namespace BazaarPlugin
{
    public static class BazaarIAB
    {
        /// <summary>Asks the store to sell the product; here the store answers that it is not available.</summary>
        public static void purchaseProduct(string productId, string developerPayload = "")
        {
            IABEventManager.RaisePurchaseFailed("Bazaar billing is not available: " + productId);
        }
    }
}
