// Stand-in for Unity IAP (UnityEngine.Purchasing), the billing service: no store is reached. Initialize
// hands the listener a controller holding the products the builder added. A purchase answers unpaid
// (OnPurchaseFailed) unless a test's own call to StandInStore.PayNextPurchase has made the store pay the
// next one in the same run; then it calls ProcessPurchase. Prices are what a test sets with StandInStore.SetPrice.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum PurchaseProcessingResult { Complete, Pending }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }
    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IPurchasingModule { }
    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    public class IDs : IEnumerable
    {
        Dictionary<string, string> ids = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (string store in stores) ids[store] = id; }
        public IEnumerator GetEnumerator() { return ids.GetEnumerator(); }
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
        public ProductType type;
    }

    public class ProductMetadata
    {
        public string isoCurrencyCode = "";
        public decimal localizedPrice;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
        public bool availableToPurchase = true;
    }

    public class ProductCollection
    {
        internal List<Product> all = new List<Product>();
        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class ConfigurationBuilder
    {
        internal List<ProductDefinition> definitions = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type) { return AddProduct(id, type, null); }
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // The store-specific IDs are ignored here and storeSpecificId is always the plain id,
            // whereas Unity IAP maps each store's own ID.
            definitions.Add(new ProductDefinition { id = id, storeSpecificId = id, type = type });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StandInStore store = new StandInStore(listener);
            foreach (ProductDefinition d in builder.definitions)
            {
                StandInStore.prices.TryGetValue(d.id, out ProductMetadata metadata);
                store.products.all.Add(new Product { definition = d, metadata = metadata ?? new ProductMetadata() });
            }
            // The listener is answered synchronously inside Initialize, whereas Unity IAP reports
            // initialization later, once the store replies.
            listener.OnInitialized(store, store);
        }
    }

    // The stand-in store: the controller and extension provider that Initialize hands over.
    public class StandInStore : IStoreController, IExtensionProvider
    {
        internal static Dictionary<string, ProductMetadata> prices = new Dictionary<string, ProductMetadata>();
        internal static bool payNext;
        IStoreListener listener;
        ProductCollection collection = new ProductCollection();

        internal StandInStore(IStoreListener listener) { this.listener = listener; }

        // Test only: the store pays the next purchase instead of declining it.
        public static void PayNextPurchase() { payNext = true; }
        // Test only: the price the store reports for a product initialized after this call.
        public static void SetPrice(string id, string currency, decimal price)
        {
            prices[id] = new ProductMetadata { isoCurrencyCode = currency, localizedPrice = price };
        }

        public ProductCollection products { get { return collection; } }

        public void InitiatePurchase(Product product)
        {
            if (!payNext)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            payNext = false;
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        }

        /// <summary>
        /// Gives null for every extension here, whereas Unity IAP returns the store's extension
        /// object, such as the Apple one used for RestoreTransactions.
        /// </summary>
        public T GetExtension<T>() where T : IStoreExtension { return default(T); }
    }
}
