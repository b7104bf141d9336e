/*
 * Reply with type id 98 holding just ErrorCode and Success: a 9-byte stream of the type id, the
 * int at offset 4 and a one-byte flag at offset 8.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class MerchantItemSellResponse : IMessage
    {
        public const int TypeId = 98;

        public int ErrorCode;
        public bool Success;

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();
            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(ErrorCode));
            dataStream.AddRange(BitConverter.GetBytes(Success));
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            ErrorCode = BitConverter.ToInt32(dataStream, 4);
            // A stream under 9 bytes throws; any nonzero byte at 8 reads as true.
            Success = BitConverter.ToBoolean(dataStream, 8);
        }
    }
}
