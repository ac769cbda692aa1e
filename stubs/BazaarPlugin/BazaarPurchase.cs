// Stand-in for the Cafe Bazaar billing plugin: BazaarPurchase, a purchase as the store reports it.
namespace BazaarPlugin
{
    public class BazaarPurchase
    {
        public string ProductId { get; set; }

        public string OrderId { get; set; }

        public string PurchaseToken { get; set; }

        public string OriginalJson { get; set; }

        public string Signature { get; set; }
    }
}
