/*
 * Request with type id 95 holding a merchant id and an item id, laid out like
 * MerchantItemBuyRequest: type id, MerchantId, ItemId, four bytes each, 12 bytes total.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class MerchantItemPriceRequest : IMessage
    {
        public const int TypeId = 95;

        public int MerchantId;
        public int ItemId;

        /// <summary>
        /// Reads MerchantId at 4 and ItemId at 8; the type id at 0 is left to the caller.
        /// </summary>
        public void ParseDataStream(byte[] dataStream)
        {
            MerchantId = BitConverter.ToInt32(dataStream, 4);
            ItemId = BitConverter.ToInt32(dataStream, 8);
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(MerchantId));
            dataStream.AddRange(BitConverter.GetBytes(ItemId));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
