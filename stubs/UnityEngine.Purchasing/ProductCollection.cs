// Stand-in for Unity IAP's ProductCollection (the store is not available here).
namespace UnityEngine.Purchasing
{
    public class ProductCollection
    {
        public Product[] all { get; internal set; }

        public Product WithID(string id) { return System.Array.Find(all, p => p.definition.id == id); }
    }
}
