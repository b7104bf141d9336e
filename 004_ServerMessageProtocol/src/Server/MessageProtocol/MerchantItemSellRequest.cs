/*
 * Request with type id 97 carrying a merchant id, a character inventory id and a quantity.
 * GetDataStream appends the type id and these three ints in that order, four bytes each in the
 * machine's byte order, giving 16 bytes.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class MerchantItemSellRequest : IMessage
    {
        public const int TypeId = 97;

        public int MerchantId;
        public int CharacterInventoryId;
        public int Quantity;

        /// <summary>
        /// Reads the ints back at offsets 4, 8 and 12, matching GetDataStream's append order.
        /// </summary>
        public void ParseDataStream(byte[] dataStream)
        {
            MerchantId = BitConverter.ToInt32(dataStream, 4);
            CharacterInventoryId = BitConverter.ToInt32(dataStream, 8);
            Quantity = BitConverter.ToInt32(dataStream, 12);
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(MerchantId));
            dataStream.AddRange(BitConverter.GetBytes(CharacterInventoryId));
            dataStream.AddRange(BitConverter.GetBytes(Quantity));
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
