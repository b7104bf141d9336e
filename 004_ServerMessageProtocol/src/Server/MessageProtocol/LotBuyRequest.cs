/*
 * Request with type id 57 holding one lot id: GetDataStream writes the type id and LotId as four
 * bytes each, 8 bytes in all, and ParseDataStream reads LotId from offset 4, throwing on a shorter
 * stream.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class LotBuyRequest : IMessage
    {
        public const int TypeId = 57;

        public int LotId;
        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(LotId));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(Byte[] dataStream)
        {
            LotId = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
