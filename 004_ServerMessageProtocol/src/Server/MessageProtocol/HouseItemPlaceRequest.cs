/*
 * Asks to place an item in a house at a given X and Y. It is serialized as the type id followed by
 * HouseId, ItemId, X and Y, each 4 bytes, for 20 bytes in all.
 */
using MessageProtocolInterface;

using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class HouseItemPlaceRequest : IMessage
    {
        public const int TypeId = 61;

        public int HouseId;

        public int ItemId;

        public int HouseItemX;
        public int HouseItemY;

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));

            dataStream.AddRange(BitConverter.GetBytes(HouseId));

            dataStream.AddRange(BitConverter.GetBytes(ItemId));

            dataStream.AddRange(BitConverter.GetBytes(HouseItemX));
            dataStream.AddRange(BitConverter.GetBytes(HouseItemY));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            // Offsets 4, 8, 12 and 16 follow the write order in GetDataStream; changing the order
            // on one side misreads every later field.
            HouseId = BitConverter.ToInt32(dataStream, 4);

            ItemId = BitConverter.ToInt32(dataStream, 8);

            HouseItemX = BitConverter.ToInt32(dataStream, 12);
            HouseItemY = BitConverter.ToInt32(dataStream, 16);
        }
    }
}
