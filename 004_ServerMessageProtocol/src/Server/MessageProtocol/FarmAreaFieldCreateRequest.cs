/*
 * Request with type id 25 carrying a lot id and a farm area X and Y. GetDataStream appends the
 * type id and the three ints in that order, four bytes each in the machine's byte order, for a
 * 16-byte stream.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class FarmAreaFieldCreateRequest : IMessage
    {
        public const int TypeId = 25;

        public int LotId;
        public int FarmAreaX;
        public int FarmAreaY;
        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(LotId));
            dataStream.AddRange(BitConverter.GetBytes(FarmAreaX));
            dataStream.AddRange(BitConverter.GetBytes(FarmAreaY));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        /// <summary>
        /// Offset 0 holds the type id and is skipped; the fields sit at 4, 8 and 12, so a stream
        /// under 16 bytes makes BitConverter throw.
        /// </summary>
        public void ParseDataStream(Byte[] dataStream)
        {
            LotId = BitConverter.ToInt32(dataStream, 4);
            FarmAreaX = BitConverter.ToInt32(dataStream, 8);
            FarmAreaY = BitConverter.ToInt32(dataStream, 12);
        }
    }
}
