/*
 * JsonUtility-shaped records read by MerchantDatabase: a wrapper array of merchants, each with an
 * id, a name and skin part numbers.
 */
namespace Merchant
{
    [System.Serializable]
    public class SerializableMerchantData
    {
        public SerializableMerchant[] items;
    }

    [System.Serializable]
    public class SerializableMerchant
    {
        public int id;
        public string name;
        public int skin_eyes;
        public int skin_head;
        public int skin_hair;
        public int skin_body;
        public int skin_torso;
        public int skin_legs;
        public int skin_feet;
    }
}
