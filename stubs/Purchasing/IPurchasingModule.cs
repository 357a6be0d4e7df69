// Stand-in for Unity IAP's IPurchasingModule (the billing SDK is not available here): the store module handed to ConfigurationBuilder.Instance.
namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule
    {
    }
}
