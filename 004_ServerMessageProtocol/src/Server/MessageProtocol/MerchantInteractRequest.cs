/*
 * Request with type id 85 naming a merchant: the type id and MerchantId, four bytes each in the
 * machine's byte order, make an 8-byte stream, and ParseDataStream reads MerchantId from offset 4.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class MerchantInteractRequest : IMessage
    {
        public const int TypeId = 85;

        public int MerchantId;

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(MerchantId));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(Byte[] dataStream)
        {
            MerchantId = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
