/*
 * Request with type id 45 holding one warp id, written after the type id as an 8-byte stream and
 * read back from offset 4; a stream under 8 bytes makes BitConverter throw.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class WarpDataRequest : IMessage
    {
        public const int TypeId = 45;

        public int WarpId;
        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(WarpId));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(Byte[] dataStream)
        {
            WarpId = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
