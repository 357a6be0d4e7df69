// Stand-in for Unity IAP's IStoreController (the billing SDK is not available here): the products and the call that starts a purchase.
namespace UnityEngine.Purchasing
{
    public interface IStoreController
    {
        ProductCollection products { get; }

        void InitiatePurchase(Product product);
    }
}
