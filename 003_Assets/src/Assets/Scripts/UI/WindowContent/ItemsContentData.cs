/*
 * Settings for an item list window: the items, a display mode, merchant id, whether to show
 * quantities, and the currency, which defaults to gold.
 */
using System.Collections.Generic;

namespace UI.WindowContent
{
    public class ItemsContentData : AbstractContentData
    {
        public List<Inventory.Item> Items;
        public ItemsContentDataMode Mode;
        public int MerchantId;
        public bool DisplayQuantity = true;
        public Server.MessageProtocol.Data.Currency Currency = Server.MessageProtocol.Data.Currency.GOLD;
    }
}
