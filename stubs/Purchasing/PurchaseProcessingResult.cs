// Stand-in for Unity IAP's PurchaseProcessingResult (the billing SDK is not available here).
namespace UnityEngine.Purchasing
{
    public enum PurchaseProcessingResult
    {
        Complete
    }
}
