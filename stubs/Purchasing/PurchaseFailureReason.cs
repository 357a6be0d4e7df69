// Stand-in for Unity IAP's PurchaseFailureReason (the billing SDK is not available here): the stand-in store declines every purchase it does not answer paid.
namespace UnityEngine.Purchasing
{
    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }
}
