using UnityEngine;
using Inventory;

namespace Merchant
{
    public class MerchantController : MonoBehaviour
    {
        public Currency Currency;
    }
}
