// Stand-in for the store behind Unity IAP (no store is available here): every purchase is answered unpaid
// (PaymentDeclined) unless a test made the next one pay; Apple restores find nothing.
using System;

namespace UnityEngine.Purchasing
{
    class StoreController : IStoreController, IExtensionProvider, IAppleExtensions
    {
        readonly IStoreListener listener;

        public StoreController(IStoreListener listener, ProductCollection products)
        {
            this.listener = listener;
            this.products = products;
        }

        public ProductCollection products { get; private set; }

        public void InitiatePurchase(Product product)
        {
            if (!Host.nextPurchasePays)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            Host.nextPurchasePays = false;
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        }

        public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

        public void RestoreTransactions(Action<bool> callback) { callback(false); }
    }
}
