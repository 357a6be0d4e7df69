// Stand-in for Unity IAP's InitializationFailureReason (the billing SDK is not available here); the stand-in store never fails to initialise, so no reason is ever given.
namespace UnityEngine.Purchasing
{
    public enum InitializationFailureReason
    {
    }
}
