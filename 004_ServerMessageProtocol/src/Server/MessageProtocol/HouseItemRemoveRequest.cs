/*
 * Asks to remove the house item at an X and Y position. The 12-byte message is the type id 65
 * followed by the two coordinates as 4-byte integers.
 */
using MessageProtocolInterface;

using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class HouseItemRemoveRequest : IMessage
    {
        public const int TypeId = 65;

        public int HouseItemX;
        public int HouseItemY;

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));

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
            // X is at offset 4 and Y at offset 8, just after the type id.
            HouseItemX = BitConverter.ToInt32(dataStream, 4);
            HouseItemY = BitConverter.ToInt32(dataStream, 8);
        }
    }
}
