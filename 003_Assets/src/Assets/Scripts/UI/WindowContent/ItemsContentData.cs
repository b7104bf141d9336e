using System.Collections.Generic;

namespace UI.WindowContent
{
    public class ItemsContentData : AbstractContentData
    {
        public List<Inventory.Item> Items;
        public ItemsContentDataMode Mode;
        public int MerchantId;
        public bool DisplayQuantity = true;
        public Inventory.Currency Currency = Inventory.Currency.GOLD;
    }
}
