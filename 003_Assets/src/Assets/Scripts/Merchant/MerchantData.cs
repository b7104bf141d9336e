/*
 * Merchant record that adds id, name, X and Y position, channel, view direction, currency and a
 * default buy price percent to the inherited skin data.
 */
using Character;

namespace Merchant
{
    public class MerchantData : Character.SkinData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int ChannelId { get; set; }
        public ViewDirection ViewDirection { get; set; }
        public Server.MessageProtocol.Data.Currency Currency { get; set; }
        public int DefaultBuyPricePercent { get; set; }
    }
}
