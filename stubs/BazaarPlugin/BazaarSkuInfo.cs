// Stand-in for the Cafe Bazaar billing plugin: BazaarSkuInfo, a product as the store lists it (id, price text).
namespace BazaarPlugin
{
    public class BazaarSkuInfo
    {
        public BazaarSkuInfo(string productId, string price)
        {
            ProductId = productId;
            Price = price;
        }

        public string ProductId { get; private set; }

        public string Price { get; private set; }
    }
}
