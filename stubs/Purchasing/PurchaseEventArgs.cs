// Stand-in for Unity IAP's PurchaseEventArgs (the billing SDK is not available here): the product of a paid purchase.
namespace UnityEngine.Purchasing
{
    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs()
        {
        }

        public Product purchasedProduct { get; set; }
    }
}
