// Stand-in for Unity IAP's store controller (the billing SDK is not available here): answers every purchase unpaid unless a test has asked for paid answers.
using System.Collections;

namespace UnityEngine.Purchasing
{
    internal class StandInStoreController : IStoreController
    {
        private readonly IStoreListener listener;
        private readonly ProductCollection productCollection;

        internal StandInStoreController(IStoreListener listener, ProductCollection productCollection)
        {
            this.listener = listener;
            this.productCollection = productCollection;
        }

        public ProductCollection products
        {
            get { return productCollection; }
        }

        // The answer comes on a later frame, after the store's purchase dialog, as the billing SDK's does.
        public void InitiatePurchase(Product product)
        {
            ((MonoBehaviour)listener).StartCoroutine(Answer(product));
        }

        private IEnumerator Answer(Product product)
        {
            yield return null;
            string id = product.definition.id;
            if (StandInBilling.answersPaid)
            {
                Debug.Log("Billing stand-in: purchase of " + id + " answered paid (set by a test).");
                PurchaseEventArgs args = new PurchaseEventArgs();
                args.purchasedProduct = product;
                listener.ProcessPurchase(args);
            }
            else
            {
                Debug.Log("Billing stand-in: purchase of " + id + " answered unpaid (PaymentDeclined).");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
