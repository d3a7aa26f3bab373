// Stand-in for Unity IAP's PurchaseEventArgs (the store is not available here).
namespace UnityEngine.Purchasing
{
    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }
}
