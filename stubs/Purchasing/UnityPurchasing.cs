// Stand-in for Unity IAP's UnityPurchasing (the billing SDK is not available here): initialises at once, with one product per id added, priced 0.99, 1.99, … in the order added.
using System.Globalization;

namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Product[] products = new Product[builder.productIds.Count];
            for (int i = 0; i < products.Length; i++)
            {
                decimal price = i + 0.99m;
                string priceString = "$" + price.ToString("0.00", CultureInfo.InvariantCulture);
                products[i] = new Product(new ProductDefinition(builder.productIds[i]), new ProductMetadata(price, priceString));
            }
            Debug.Log("Billing stand-in: initialised with " + products.Length + " products.");
            listener.OnInitialized(new StandInStoreController(listener, new ProductCollection(products)), new StandInExtensionProvider());
        }
    }
}
