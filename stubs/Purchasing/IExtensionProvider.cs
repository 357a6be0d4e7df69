// Stand-in for Unity IAP's IExtensionProvider (the billing SDK is not available here): handed to the listener on initialisation; offers nothing.
namespace UnityEngine.Purchasing
{
    public interface IExtensionProvider
    {
    }
}
