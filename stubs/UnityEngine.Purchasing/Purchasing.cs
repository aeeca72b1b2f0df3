// Stand-in for Unity IAP (UnityEngine.Purchasing): the members Purchaser20 uses. The store is
// FakeStore; it answers unpaid (purchases declined, nothing to restore) unless a test sets
// FakeStore.Pays.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }

    public enum PurchaseProcessingResult { Complete, Pending }

    public enum PurchaseFailureReason { PaymentDeclined }

    public class ProductDefinition
    {
        public string id { get; }
        public ProductType type { get; }

        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; }

        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
        }
    }

    public class ProductCollection
    {
        readonly List<Product> all = new List<Product>();

        internal ProductCollection(List<ProductDefinition> definitions)
        {
            foreach (var definition in definitions) all.Add(new Product(definition));
        }

        public Product WithID(string id)
        {
            return all.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }

        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        // Answers at once: the listener gets OnInitialized before Initialize returns.
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new FakeStore(listener, new ProductCollection(builder.products));
            listener.OnInitialized(store, store);
        }
    }

    public class FakeStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        // Test switch: the store takes payment. Off by default.
        public static bool Pays;
        // Ids of the non-consumables paid for, replayed by a restore.
        static readonly HashSet<string> owned = new HashSet<string>();

        public static void Reset()
        {
            Pays = false;
            owned.Clear();
        }

        readonly IStoreListener listener;

        public ProductCollection products { get; }

        internal FakeStore(IStoreListener listener, ProductCollection products)
        {
            this.listener = listener;
            this.products = products;
        }

        public void InitiatePurchase(Product product)
        {
            // This stub calls the listener before InitiatePurchase returns. In Unity IAP,
            // ProcessPurchase or OnPurchaseFailed arrives later, from the store.
            if (!Pays)
            {
                Console.WriteLine("Store: purchase of " + product.definition.id + " declined");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            Console.WriteLine("Store: " + product.definition.id + " paid");
            if (product.definition.type == ProductType.NonConsumable) owned.Add(product.definition.id);
            // The returned PurchaseProcessingResult is ignored in this stub. In Unity IAP, a
            // Pending result keeps the transaction open and is delivered again until
            // ConfirmPendingPurchase.
            listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        public T GetExtension<T>()
        {
            return this is T extension ? extension : default;
        }

        public void RestoreTransactions(Action<bool> callback)
        {
            Console.WriteLine("Store: restoring " + owned.Count + " purchase(s)");
            foreach (string id in owned)
            {
                Product product = products.WithID(id);
                if (product != null) listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
            callback(true);
        }
    }
}
