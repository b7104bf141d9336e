/*
 * Holds the merchant's currency, which Merchant.Trade passes to the buy window.
 */
using UnityEngine;
using Inventory;
using Server.MessageProtocol.Data;

namespace Merchant
{
    public class MerchantController : MonoBehaviour
    {
        public Currency Currency;
    }
}
