/*
 * Sends a LotId after the type id as an 8-byte frame of two 4-byte integers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class HouseBuildRequest : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 47;

        public int LotId;

        public byte[] GetDataStream()
        {
            var dataStream = new List<byte>();
            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(LotId));
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            // Reads bytes 4..7, and shorter input makes ToInt32 throw.
            LotId = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
