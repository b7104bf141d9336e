/*
 * Carries an ItemId plus a lot and field coordinates in a 20-byte frame of five 4-byte integers,
 * with the type id first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class FarmAreaFieldSowRequest : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 77;

        public int ItemId;
        public int LotId;
        public int FarmAreaX;
        public int FarmAreaY;

        public void ParseDataStream(byte[] dataStream)
        {
            // ItemId comes before LotId here, unlike the crop and water requests where LotId sits
            // at offset 4, so the later offsets are shifted by four bytes compared with those
            // messages.
            ItemId = BitConverter.ToInt32(dataStream, 4);
            LotId = BitConverter.ToInt32(dataStream, 8);
            FarmAreaX = BitConverter.ToInt32(dataStream, 12);
            FarmAreaY = BitConverter.ToInt32(dataStream, 16);
        }

        public byte[] GetDataStream()
        {
            var dataStream = new List<byte>();
            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(ItemId));
            dataStream.AddRange(BitConverter.GetBytes(LotId));
            dataStream.AddRange(BitConverter.GetBytes(FarmAreaX));
            dataStream.AddRange(BitConverter.GetBytes(FarmAreaY));
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
