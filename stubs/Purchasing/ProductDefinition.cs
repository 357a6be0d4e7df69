// Stand-in for Unity IAP's ProductDefinition (the billing SDK is not available here): the product's id.
namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        internal ProductDefinition(string id)
        {
            this.id = id;
        }

        public string id { get; set; }
    }
}
