/*
 * Answers a removal request with the X and Y position, an error code and a success flag. These are
 * packed as the type id, three 4-byte integers and a one-byte bool, 17 bytes in total. This is the
 * same layout as HouseItemPlaceResponse, under type id 66.
 */
using MessageProtocolInterface;

using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class HouseItemRemoveResponse : IMessage
    {
        public const int TypeId = 66;

        public int HouseItemX;
        public int HouseItemY;

        public int ErrorCode;

        public bool Success;

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));

            dataStream.AddRange(BitConverter.GetBytes(HouseItemX));
            dataStream.AddRange(BitConverter.GetBytes(HouseItemY));

            dataStream.AddRange(BitConverter.GetBytes(ErrorCode));
            dataStream.AddRange(BitConverter.GetBytes(Success));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            HouseItemX = BitConverter.ToInt32(dataStream, 4);
            HouseItemY = BitConverter.ToInt32(dataStream, 8);

            ErrorCode = BitConverter.ToInt32(dataStream, 12);
            // The flag is the last byte, at 4 + 3 × 4 = 16.
            Success = BitConverter.ToBoolean(dataStream, 16);
        }
    }
}
