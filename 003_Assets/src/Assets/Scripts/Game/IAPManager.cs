/*
 * Sets up Unity IAP with three consumable ruby products. As the store listener, it feeds
 * purchasable products into the store UI and forwards completed purchases to the server.
 * OnInitialized stores the controller and extension provider in static fields and builds
 * IAPProduct entries for StoreContent. For known product ids, ProcessPurchase pulls the signature
 * and JSON out of the receipt, records the purchase under its transaction id in
 * GameManager.IAPPurchaseManager, and sends the payload over UDP.
 */
using System.Collections.Generic;
using System.Linq;
using Authentication.AuthenticationMessageProtocol;
using MessageProtocolInterface;
using UI.WindowContent;
using UnityEngine;
using UnityEngine.Purchasing;
using NetworkManagement;

namespace Game
{
    public class IAPManager : MonoBehaviour, IStoreListener
    {
        public static string PRODUCT_ID_1200_RUBIES = "1200_rubies";
        public static string PRODUCT_ID_500_RUBIES = "500_rubies";
        public static string PRODUCT_ID_80_RUBIES = "80_rubies";

        /// <summary>
        /// These are static so they outlive this component, and IsInitialized requires both of
        /// them.
        /// </summary>
        private static IStoreController storeController;        
        private static IExtensionProvider storeExtensionProvider; 

        private string[] Products = new string[] { PRODUCT_ID_1200_RUBIES, PRODUCT_ID_500_RUBIES, PRODUCT_ID_80_RUBIES };

        public StoreContent StoreContent;

        void Start()
        {
            InitializePurchasing();
        }
        
        public void InitializePurchasing()
        {
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            builder.AddProduct(PRODUCT_ID_1200_RUBIES, ProductType.Consumable);
            builder.AddProduct(PRODUCT_ID_500_RUBIES, ProductType.Consumable);
            builder.AddProduct(PRODUCT_ID_80_RUBIES, ProductType.Consumable);

            // Initialization is asynchronous; the result arrives through OnInitialized or
            // OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }


        private bool IsInitialized()
        {
            return storeController != null && storeExtensionProvider != null;
        }


        /// <summary>
        /// Nothing happens when the store is not initialized, the id is unknown, or the product
        /// cannot be purchased.
        /// </summary>
        public void BuyProductID(string productId)
        {
            if (IsInitialized())
            {
                Product product = storeController.products.WithID(productId);

                if (product != null && product.availableToPurchase)
                {
                    storeController.InitiatePurchase(product);
                }
            }
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            storeController = controller;
            storeExtensionProvider = extensions;
            List<IAPProduct> products = new List<IAPProduct>();

            foreach (var product in storeController.products.all)
            {
                // Only products the store marks as purchasable reach the UI. The price is kept
                // both as a display string and as a decimal.
                if (product.availableToPurchase)
                {
                    products.Add( new IAPProduct() {
                        Identifier = product.definition.id,
                        Name = product.metadata.localizedTitle,
                        PriceWithCurrency = product.metadata.localizedPriceString,
                        Price = product.metadata.localizedPrice});
                }
            }

            // StoreContent must be assigned in the inspector, because the product list is written
            // into it and the UI is rebuilt from it.
            StoreContent.StoreContentData.Products = products;
            StoreContent.InitProducts();
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
        }


        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            // Unknown product ids skip straight to the Complete result below.
            if (Products.Contains(args.purchasedProduct.definition.id))
            {
               
                // Payload and Key start empty, so a receipt without a Payload entry still produces
                // a request with an empty payload.
                IAPPurchase purchase = new IAPPurchase()
                {
                    Payload = string.Empty,
                    Key = string.Empty,
                    OrderId = args.purchasedProduct.transactionID
                };

                Debug.Log("########################PURCHASE START########################");
                Debug.Log(string.Format("CASTE: {0}", args.purchasedProduct.receipt));

                object payloadObject;
                // The receipt is JSON whose Payload field is itself a JSON string. Its "json"
                // entry becomes the payload and its "signature" entry becomes the key.
                Dictionary<string, object> receiptJsonDict = MiniJson.JsonDecode(args.purchasedProduct.receipt) as Dictionary<string, object>;

                if(receiptJsonDict.TryGetValue("Payload", out payloadObject))
                {
                    Dictionary<string, object> payloadJsonDict = MiniJson.JsonDecode(payloadObject.ToString()) as Dictionary<string, object>;

                    foreach(KeyValuePair<string, object> item in payloadJsonDict)
                    {
                        Debug.Log(string.Format("{0} = {1}", item.Key, item.Value));
                        if(item.Key == "signature")
                            purchase.Key = (string) item.Value;

                        if(item.Key == "json")
                            purchase.Payload = (string) item.Value;
                    }

                }

                GooglePlayPurchasePayloadRequest googlePlayPurchasePayloadRequest = new GooglePlayPurchasePayloadRequest()
                {
                    Payload = purchase.Payload
                };

                // Dictionary.Add throws if a purchase with the same OrderId is already recorded.
                GameManager.IAPPurchaseManager.Purchases.Add(purchase.OrderId, purchase);

                Debug.Log(string.Format("CASTE: Sending payload: {0}", googlePlayPurchasePayloadRequest.Payload));
                // Only the payload goes into the request; the signature stays in the locally
                // stored purchase.
                NetworkManagement.NetworkManagement.UdpSocket.Send(googlePlayPurchasePayloadRequest);
                
                Debug.Log(args.purchasedProduct.receipt);
                Debug.Log("########################PURCHASE END########################");
            }

            // Every call returns Complete, so Unity IAP treats the transaction as finished without
            // waiting for the server.
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
        }
    }
}
