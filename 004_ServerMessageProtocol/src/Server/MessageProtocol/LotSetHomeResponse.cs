/*
 * Answers a lot request with 12 bytes: type id 135, the LotId and the error enum as an Int32, read
 * back at offsets 4 and 8.
 */
using Server.MessageProtocol.Error;
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class LotSetHomeResponse : IMessage
    {
        public const int TypeId = 135;
        public int LotId = 0;
        public LotSetHomeResponseError ErrorCode;

        public byte[] GetDataStream()
        {
            List<byte> bytes = new List<byte>();

            bytes.AddRange(BitConverter.GetBytes(TypeId));
            bytes.AddRange(BitConverter.GetBytes(LotId));
            bytes.AddRange(BitConverter.GetBytes((int)ErrorCode));

            return bytes.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            LotId = BitConverter.ToInt32(dataStream, 4);
            // The enum cast accepts any integer, so a value with no named LotSetHomeResponseError
            // member passes through unchanged.
            ErrorCode = (LotSetHomeResponseError)BitConverter.ToInt32(dataStream, 8);
        }
    }
}
