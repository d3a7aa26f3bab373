// Stand-in for Unity IAP's UnityPurchasing (the store is not available here): answers OnInitialized with one
// available product per AddProduct, priced as the host set.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var all = new List<Product>();
            foreach (var definition in builder.products)
            {
                Host.prices.TryGetValue(definition.id, out var price);
                all.Add(new Product { definition = definition, availableToPurchase = true, metadata = new ProductMetadata { localizedPriceString = price ?? "" } });
            }
            var store = new StoreController(listener, new ProductCollection { all = all.ToArray() });
            listener.OnInitialized(store, store);
        }
    }
}
