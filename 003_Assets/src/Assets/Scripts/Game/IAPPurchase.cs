/*
 * Holds one purchase: the transaction id, the receipt JSON and its signature.
 */
namespace Game
{
    public class IAPPurchase
    {
        public string OrderId;
        public string Payload;
        public string Key;
    }
}
