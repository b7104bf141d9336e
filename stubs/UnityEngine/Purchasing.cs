// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service: it answers unpaid.
// Purchasing is unavailable here, so initialization fails and nothing can be bought.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }

    public enum InitializationFailureReason { PurchasingUnavailable }

    public enum PurchaseFailureReason { PurchasingUnavailable }

    public enum PurchaseProcessingResult { Complete, Pending }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        ProductCollection products { get; }

        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);

        void OnInitialized(IStoreController controller, IExtensionProvider extensions);

        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
    }

    public class ProductDefinition
    {
        public string id { get; }
    }

    public class ProductMetadata
    {
        public decimal localizedPrice { get; }
        public string localizedPriceString { get; }
        public string localizedTitle { get; }
    }

    public class Product
    {
        public bool availableToPurchase { get; }
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        public string receipt { get; }
        public string transactionID { get; }
    }

    public class ProductCollection
    {
        public Product[] all { get; } = new Product[0];

        public Product WithID(string id)
        {
            return all.FirstOrDefault(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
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
        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        /// <summary>
        /// Ignores both arguments, whereas Unity IAP records each product so that the store can be
        /// asked about it.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
        }
    }

    // Decodes JSON into dictionaries, lists, strings, numbers and booleans.
    public static class MiniJson
    {
        public static object JsonDecode(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                return Convert(document.RootElement);
            }
        }

        private static object Convert(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    return element.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JsonValueKind.Array:
                    return element.EnumerateArray().Select(Convert).ToList();
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    // Every number comes back as a double, whereas the MiniJSON parser returns
                    // whole numbers as long.
                    return element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
