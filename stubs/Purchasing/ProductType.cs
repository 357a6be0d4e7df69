// Stand-in for Unity IAP's ProductType (the billing SDK is not available here).
namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable
    }
}
