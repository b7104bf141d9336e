/*
 * Reply with type id 96 returning an int Amount together with ErrorCode and a Success flag. Amount
 * and ErrorCode sit at offsets 4 and 8, four bytes each in the machine's byte order, and the flag
 * is a single byte at 12.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class MerchantItemPriceResponse : IMessage
    {
        public const int TypeId = 96;

        public int Amount;
        public int ErrorCode;
        public bool Success;

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(Amount));
            dataStream.AddRange(BitConverter.GetBytes(ErrorCode));
            dataStream.AddRange(BitConverter.GetBytes(Success));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(Byte[] dataStream)
        {
            Amount = BitConverter.ToInt32(dataStream, 4);
            ErrorCode = BitConverter.ToInt32(dataStream, 8);
            // Needs 13 bytes; any nonzero flag byte is true.
            Success = BitConverter.ToBoolean(dataStream, 12);
        }
    }
}
