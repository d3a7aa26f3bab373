// Stand-in for Unity IAP's ProductDefinition (the store is not available here).
namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public string id { get; internal set; }
        public string storeSpecificId { get { return id; } }
        public ProductType type { get; internal set; }
    }
}
