// Stand-in for Unity IAP's ProductMetadata (the store is not available here).
namespace UnityEngine.Purchasing
{
    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
    }
}
