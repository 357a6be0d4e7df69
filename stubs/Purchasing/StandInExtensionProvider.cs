// Stand-in for the extension provider Unity IAP hands to the listener (the billing SDK is not available here); it offers nothing.
namespace UnityEngine.Purchasing
{
    internal class StandInExtensionProvider : IExtensionProvider
    {
    }
}
