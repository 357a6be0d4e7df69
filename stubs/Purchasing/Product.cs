// Stand-in for Unity IAP's Product (the billing SDK is not available here): one product the store sells.
namespace UnityEngine.Purchasing
{
    public class Product
    {
        internal Product(ProductDefinition definition, ProductMetadata metadata)
        {
            this.definition = definition;
            this.metadata = metadata;
            availableToPurchase = true;
        }

        public bool availableToPurchase { get; set; }
        public ProductDefinition definition { get; set; }
        public ProductMetadata metadata { get; set; }
    }
}
