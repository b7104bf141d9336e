/*
 * Stores purchases keyed by order id; IAPManager adds each processed purchase here.
 */
using System.Collections.Generic;

namespace Game
{
    public class IAPPurchaseManager
    {
        public Dictionary<string, IAPPurchase> Purchases = new Dictionary<string, IAPPurchase>();
    }
}
