// Stand-in for Unity IAP's StandardPurchasingModule (the store is not available here).
namespace UnityEngine.Purchasing
{
    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }
}
