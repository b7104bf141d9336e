/*
 * Encodes a request naming one lot as 8 bytes, type id 134 then LotId, and reads LotId back from
 * offset 4.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class LotSetHomeRequest : IMessage
    {
        public const int TypeId = 134;
        public int LotId = 0;

        public byte[] GetDataStream()
        {
            List<byte> bytes = new List<byte>();

            bytes.AddRange(BitConverter.GetBytes(TypeId));
            bytes.AddRange(BitConverter.GetBytes(LotId));

            return bytes.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            // The type id in bytes 0 to 3 is not read or checked.
            LotId = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
