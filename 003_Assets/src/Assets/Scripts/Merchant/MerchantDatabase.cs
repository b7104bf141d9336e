/*
 * Loads merchant entries from the Resources text asset Merchant/MerchantData into a static
 * dictionary keyed by id and serves lookups by id. A single instance persists across scenes; a
 * duplicate destroys its GameObject in Awake. GetIsReady reports whether loading has run.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Merchant
{
    public class MerchantDatabase : MonoBehaviour
    {
        private static MerchantDatabase merchantDatabase;

        private static Dictionary<int, SerializableMerchant> merchantData;

        private static bool isReady;

        void Awake()
        {
            DontDestroyOnLoad(this);

            if (merchantDatabase == null)
            {
                merchantDatabase = this;
            }
            else
            {
                Destroy(this.gameObject);
            }
        }

        public static void LoadMerchantDatabase()
        {
            // Each call makes a new dictionary, so a reload drops old entries; if the asset is
            // missing, the dictionary stays empty but isReady is still set.
            merchantData = new Dictionary<int, SerializableMerchant>();

            TextAsset databaseJSON = Resources.Load<TextAsset>("Merchant/MerchantData");
            if (databaseJSON != null)
            {
                SerializableMerchantData data = JsonUtility.FromJson<SerializableMerchantData>(databaseJSON.text);
                foreach (SerializableMerchant item in data.items)
                {
                    // Dictionary.Add throws on a repeated id, which stops the load partway.
                    merchantData.Add(item.id, item);
                }
            }

            isReady = true;
        }

        public static SerializableMerchant GetMerchantData(int merchantId)
        {
            SerializableMerchant data;
            // LoadMerchantDatabase must have run first; an unknown id yields a new default entry
            // with id 0 and a null name instead of null.
            if (!merchantData.TryGetValue(merchantId, out data))
            {
                data = new SerializableMerchant();
            }

            return data;
        }

        public static bool GetIsReady()
        {
            return isReady;
        }
    }
}
