/*
 * Runs in-app purchases through Unity Purchasing. Start begins store initialization only once,
 * because the controller is static and shared by every instance, and starts a coroutine that waits
 * for it and writes localized prices into the product labels. The Buy methods send a product ID to
 * the store, and the store's answer comes back through the IStoreListener callbacks, where
 * ProcessPurchase grants the matching reward through moneyShop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;


namespace CompleteProject
{
    // Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
    public class Purchaser : MonoBehaviour, IStoreListener
    {
        /// <summary>
        /// The first three consumable IDs map to coin-pack grants in ProcessPurchase and to price
        /// labels 0 to 2.
        /// </summary>
        public static string kProductIDConsumable1 = "com.ralriza.projectfit.consumable1";
        public static string kProductIDConsumable2 = "com.ralriza.projectfit.consumable2";
        public static string kProductIDConsumable3 = "com.ralriza.projectfit.consumable3";
        public static string kProductIDConsumable4 = "com.ralriza.projectfit.consumable4";

        /// <summary>
        /// Non-consumable IDs, owned permanently once bought; their prices fill labels 3 and 4.
        /// </summary>
        public static string kProductIDNonConsumableStage = "com.ralriza.projectfit.4x4gamestage";
        public static string kProductIDNonConsumableSlot = "com.ralriza.projectfit.itemslot";

        /// <summary>
        /// Store-independent subscription ID; InitializePurchasing maps it to a separate product
        /// name for each store.
        /// </summary>
        public static string kProductIDSubscription = "subscription";
        private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
        private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

        /// <summary>
        /// Static, so the controller outlives this component and scene reloads; a later instance
        /// finds it set and skips initialization.
        /// </summary>
        private static IStoreController m_StoreController;          // The Unity Purchasing system.
        private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

        moneyShop money;
        public GameObject moneyObj;
        public Text[] product;

        void Start()
        {
            money = moneyObj.GetComponent<moneyShop>();

            if (m_StoreController == null)
            {
                InitializePurchasing();
            }

            // Runs even when initialization was skipped, so a reopened shop fills its price labels
            // right away.
            StartCoroutine(FindShopCanvasToSetUpLocalPrice());
        }

        public void InitializePurchasing()
        {
            // Products are not registered again after success; UnityPurchasing.Initialize is
            // asynchronous and reports back through OnInitialized or OnInitializeFailed.
            if (IsInitialized())
            {
                return;
            }

            // StandardPurchasingModule selects the store for the current platform.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            builder.AddProduct(kProductIDConsumable1, ProductType.Consumable);
            builder.AddProduct(kProductIDConsumable2, ProductType.Consumable);
            builder.AddProduct(kProductIDConsumable3, ProductType.Consumable);
            builder.AddProduct(kProductIDConsumable4, ProductType.Consumable); //For Debugging ONLY

            builder.AddProduct(kProductIDNonConsumableStage, ProductType.NonConsumable);
            builder.AddProduct(kProductIDNonConsumableSlot, ProductType.NonConsumable);

            builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs()
            {
                { kProductNameAppleSubscription, AppleAppStore.Name },
                { kProductNameGooglePlaySubscription, GooglePlay.Name },
            });

            UnityPurchasing.Initialize(this, builder);
        }


        private bool IsInitialized()
        {
            // Both references are set together in OnInitialized, so either being null means
            // initialization has not finished.
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }


        /// <summary>
        /// Each Buy method only requests the purchase; the reward is granted later in
        /// ProcessPurchase once the store confirms it.
        /// </summary>
        public void Buy1000Coins()
        {
            BuyProductID(kProductIDConsumable1);
        }
        public void Buy5500Coins()
        {
            BuyProductID(kProductIDConsumable2);
        }
        public void Buy22000Coins()
        {
            BuyProductID(kProductIDConsumable3);
        }

        public void Buy4X4Stage()
        {
            BuyProductID(kProductIDNonConsumableStage);
        }
        public void BuyItemSlot()
        {
            BuyProductID(kProductIDNonConsumableSlot);
        }

        void BuyProductID(string productId)
        {
            if (IsInitialized())
            {
                // A missing or unavailable product is only logged, and nothing is shown to the
                // player.
                Product product = m_StoreController.products.WithID(productId);
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    // The purchase completes asynchronously, ending in ProcessPurchase on success
                    // or OnPurchaseFailed otherwise.
                    m_StoreController.InitiatePurchase(product);
                }
                else
                {
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            else
            {
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }
        }

        // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
        // Apple currently requires explicit purchase restoration for IAP, conditionally displaying  a password prompt.
        public void RestorePurchases()
        {
            if (!IsInitialized())
            {
                Debug.Log("RestorePurchases FAIL. Not initialized.");
                return;
            }

            // Restore runs only on iOS and macOS players; the callback receives only a success
            // flag, and any restored products are delivered through ProcessPurchase.
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                Debug.Log("RestorePurchases started ...");
                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
                apple.RestoreTransactions((result) =>
                {
                    Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                });
            }
            else
            {
                Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            }
        }

        //  
        // --- IStoreListener
        //

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            Debug.Log("OnInitialized: PASS");

            // Setting both references makes IsInitialized true, which releases the waiting price
            // coroutine.
            m_StoreController = controller;
            m_StoreExtensionProvider = extensions;
        }


        IEnumerator FindShopCanvasToSetUpLocalPrice()
        {
            // Polls once per frame; if initialization fails, the loop keeps waiting and the labels
            // keep their current text.
            while (IsInitialized() == false)
                                yield return null;
            // Each label shows the ISO currency code, a space and the localized price; product
            // needs at least five Text entries in this order: three coin packs, stage, slot.
            product[0].text = m_StoreController.products.WithID(kProductIDConsumable1).metadata.isoCurrencyCode + " " +
                    m_StoreController.products.WithID(kProductIDConsumable1).metadata.localizedPrice.ToString();
            product[1].text = m_StoreController.products.WithID(kProductIDConsumable2).metadata.isoCurrencyCode + " " +
                    m_StoreController.products.WithID(kProductIDConsumable2).metadata.localizedPrice.ToString();
            product[2].text = m_StoreController.products.WithID(kProductIDConsumable3).metadata.isoCurrencyCode + " " +
                    m_StoreController.products.WithID(kProductIDConsumable3).metadata.localizedPrice.ToString();

            product[3].text = m_StoreController.products.WithID(kProductIDNonConsumableStage).metadata.isoCurrencyCode + " " +
                    m_StoreController.products.WithID(kProductIDNonConsumableStage).metadata.localizedPrice.ToString();
            product[4].text = m_StoreController.products.WithID(kProductIDNonConsumableSlot).metadata.isoCurrencyCode + " " +
                    m_StoreController.products.WithID(kProductIDNonConsumableSlot).metadata.localizedPrice.ToString();
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            // The failure is only logged, and the price coroutine keeps waiting.
            Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        }


        /// <summary>
        /// Matches the delivered ID by ordinal comparison and calls the moneyShop grant for it; the
        /// subscription branch and unknown IDs only log. Complete is returned for every ID,
        /// recognized or not, so the store treats each transaction as finished.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable1, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                money.S1000();
            }
            else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable2, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                money.S5500();
            }
            else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable3, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                money.S22000();
            }
            else if (String.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumableStage, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                money.X4stage();
            }
            else if (String.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumableSlot, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                money.itemSlot();
            }
            else if (String.Equals(args.purchasedProduct.definition.id, kProductIDSubscription, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            }
            else
            {
                Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
            }

            // 回傳PurchaseProcessingResult.Complete 當確定交易可以更新存檔的時候
            // 回傳PurchaseProcessingResult.Pendeing稍後在去驗證

            return PurchaseProcessingResult.Complete;
        }


        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            // Logs the store-specific ID and the reason; no state changes on failure.
            Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
                product.definition.storeSpecificId, failureReason));
        }
    }
}
