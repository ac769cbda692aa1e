// Stand-in for Unity IAP: ProductMetadata, a store product's price as the store gave it. No store runs here,
// so none comes from a store (the game falls back to its own prices).
namespace UnityEngine.Purchasing
{
    public class ProductMetadata
    {
        public ProductMetadata(string priceString, string currencyCode, decimal localizedPrice)
        {
            localizedPriceString = priceString;
            isoCurrencyCode = currencyCode;
            this.localizedPrice = localizedPrice;
        }

        public string localizedPriceString { get; internal set; }

        public string isoCurrencyCode { get; internal set; }

        public decimal localizedPrice { get; internal set; }
    }
}
