/*
 * Asks for a warp's removal by id. GetDataStream writes TypeId 53, then WarpId, giving 8 bytes in
 * machine byte order.
 */
using MessageProtocolInterface;
using System.Collections.Generic;
using System;

namespace Server.MessageProtocol
{
    public class WarpRemoveRequest : IMessage
    {
        public const int TypeId = 53;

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

        public void ParseDataStream(byte[] dataStream)
        {
            // Skips the leading type id without checking it; a stream under 8 bytes makes
            // BitConverter throw.
            WarpId = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
