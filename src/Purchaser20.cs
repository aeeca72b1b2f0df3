/*
 * Sells eight gem packs and one ad removal through Unity IAP. Start registers the products and
 * begins initialization, and the store later hands back its controller and extensions through
 * OnInitialized. Until then every buy or restore only logs. The button methods all route through
 * BuyProductID. The store answers through ProcessPurchase, which credits gems or stores the ad
 * flag and logs a Firebase event, or through OnPurchaseFailed, which only logs.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Firebase.Analytics;

namespace CompleteProject
{
    /// <summary>
    /// Shop script on the object tagged "ScriptShop": eight gem packs and the ad removal, sold
    /// through Unity IAP. A gem pack product id is "gem" followed by its number of gems.
    /// </summary>
    public class Purchaser20 : MonoBehaviour, IStoreListener
    {
        public string NameShop;//имя магазина для аналитики, ставит AnalyticsShop
        public GameObject BuyNoADSWindow;//окно покупки без рекламы, передает BuyNoADS
        public ScrollToButton Scroll;//карусель магазина, убираем кнопку покупки без рекламы

        /// <summary>
        /// Null until OnInitialized runs. BuyProductID and RestorePurchases use this as their ready
        /// check.
        /// </summary>
        private IStoreController m_StoreController;
        /// <summary>
        /// Set in the same OnInitialized call as m_StoreController. The null check on the
        /// controller therefore covers this field too.
        /// </summary>
        private IExtensionProvider m_StoreExtensionProvider;

        /// <summary>
        /// The only registered id that does not start with "gem". ProcessPurchase relies on that to
        /// tell the two kinds apart.
        /// </summary>
        private const string NoADS = "noads";

        void Start()
        {
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            builder.AddProduct("gem100", ProductType.Consumable);
            builder.AddProduct("gem200", ProductType.Consumable);
            builder.AddProduct("gem500", ProductType.Consumable);
            builder.AddProduct("gem1000", ProductType.Consumable);
            builder.AddProduct("gem2500", ProductType.Consumable);
            builder.AddProduct("gem5000", ProductType.Consumable);
            builder.AddProduct("gem15000", ProductType.Consumable);
            builder.AddProduct("gem350000", ProductType.Consumable);
            builder.AddProduct(NoADS, ProductType.NonConsumable);
            UnityPurchasing.Initialize(this, builder);
        }

        public void BuyConsumable100() { BuyProductID("gem100"); }
        public void BuyConsumable200() { BuyProductID("gem200"); }
        public void BuyConsumable500() { BuyProductID("gem500"); }
        public void BuyConsumable1000() { BuyProductID("gem1000"); }
        public void BuyConsumable2500() { BuyProductID("gem2500"); }
        public void BuyConsumable5000() { BuyProductID("gem5000"); }
        public void BuyConsumable15000() { BuyProductID("gem15000"); }
        public void BuyConsumable350000() { BuyProductID("gem350000"); }

        public void BuyNonConsumable()
        {
            BuyProductID(NoADS);
        }

        void BuyProductID(string productId)
        {
            if (m_StoreController == null)
            {
                Debug.Log("BuyProductID: store not initialized");
                return;
            }
            Product product = m_StoreController.products.WithID(productId);
            if (product != null)
            {
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: no product " + productId);
            }
        }

        /// <summary>
        /// Owned ad removal comes back through ProcessPurchase.
        /// </summary>
        public void RestorePurchases()
        {
            if (m_StoreController == null)
            {
                Debug.Log("RestorePurchases: store not initialized");
                return;
            }
            // The result callback only logs. Restored items arrive separately through
            // ProcessPurchase.
            m_StoreExtensionProvider.GetExtension<IAppleExtensions>().RestoreTransactions(result => Debug.Log("RestorePurchases: " + result));
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            m_StoreController = controller;
            m_StoreExtensionProvider = extensions;
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            string id = args.purchasedProduct.definition.id;
            if (id == NoADS)
            {
                // Stored in PlayerPrefs, so it persists. The window and the carousel are optional,
                // and each is touched only when assigned.
                PlayerPrefs.SetInt("NoADS", 1);
                if (BuyNoADSWindow != null)
                {
                    BuyNoADSWindow.SetActive(false);
                }
                if (Scroll != null)
                {
                    Scroll.UbrButBuyADS();
                }
            }
            else
            {
                // Substring(3) drops the "gem" prefix, so "gem2500" adds 2500 to the "Gem" pref.
                // Any id other than NoADS must be "gem" followed by digits.
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") + int.Parse(id.Substring(3)));
            }
            // Runs for every completed purchase, restored ones included. NameShop is sent as the
            // parameter name, with the value 1.
            FirebaseAnalytics.LogEvent("EnterShop", NameShop, 1);
            // Complete tells the store the purchase is finished. A Pending result would leave the
            // transaction open.
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            Debug.Log("OnPurchaseFailed: " + product.definition.id + ", " + failureReason);
        }
    }
}
