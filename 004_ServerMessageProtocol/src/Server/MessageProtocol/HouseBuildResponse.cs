/*
 * Returns HouseId with LotId and the position (HouseX, HouseY) in a 20-byte frame of five 4-byte
 * integers, with the type id first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class HouseBuildResponse : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 48;
        public int HouseId;
        public int LotId;
        public int HouseX;
        public int HouseY;

        public byte[] GetDataStream()
        {
            var dataStream = new List<byte>();
            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(HouseId));
            dataStream.AddRange(BitConverter.GetBytes(LotId));
            dataStream.AddRange(BitConverter.GetBytes(HouseX));
            dataStream.AddRange(BitConverter.GetBytes(HouseY));
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            // HouseId is at offset 4 and LotId at 8, the reverse of the messages that lead with
            // LotId, so offsets cannot be copied from those classes.
            HouseId = BitConverter.ToInt32(dataStream, 4);
            LotId = BitConverter.ToInt32(dataStream, 8);
            HouseX = BitConverter.ToInt32(dataStream, 12);
            HouseY = BitConverter.ToInt32(dataStream, 16);
        }
    }
}
