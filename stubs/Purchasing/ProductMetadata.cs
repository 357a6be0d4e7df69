// Stand-in for Unity IAP's ProductMetadata (the billing SDK is not available here): the price the store shows for a product.
namespace UnityEngine.Purchasing
{
    public class ProductMetadata
    {
        internal ProductMetadata(decimal localizedPrice, string localizedPriceString)
        {
            this.localizedPrice = localizedPrice;
            this.localizedPriceString = localizedPriceString;
        }

        public decimal localizedPrice { get; set; }
        public string localizedPriceString { get; set; }
    }
}
