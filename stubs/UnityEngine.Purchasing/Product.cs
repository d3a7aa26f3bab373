// Stand-in for Unity IAP's Product (the store is not available here).
namespace UnityEngine.Purchasing
{
    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
        public bool availableToPurchase { get; internal set; }
    }
}
