/*
 * Static map from merchant id to that merchant's scene GameObject; Merchant.OnDestroy removes its
 * entry.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Merchant
{
    public static class MerchantManager
    {
        public static Dictionary<int, GameObject> Merchants = new Dictionary<int, GameObject>();
    }
}
