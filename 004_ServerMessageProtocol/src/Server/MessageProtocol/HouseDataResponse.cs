/*
 * Returns a house's id, lot, position, inner size, a character id and a success flag.
 * GetDataStream writes seven 4-byte integers after the type id, then Success as one byte, making
 * 33 bytes. ParseDataStream reads them back at offsets 4 through 32.
 */
using MessageProtocolInterface;

using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class HouseDataResponse : IMessage
    {
        public const int TypeId = 108;

        public int HouseId;

        public int LotId;

        public int HouseX;
        public int HouseY;

        public int HouseInnerWidth;
        public int HouseInnerHeight;

        public int CharacterId;

        public bool Success;

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));

            dataStream.AddRange(BitConverter.GetBytes(HouseId));

            dataStream.AddRange(BitConverter.GetBytes(LotId));

            dataStream.AddRange(BitConverter.GetBytes(HouseX));
            dataStream.AddRange(BitConverter.GetBytes(HouseY));

            dataStream.AddRange(BitConverter.GetBytes(HouseInnerWidth));
            dataStream.AddRange(BitConverter.GetBytes(HouseInnerHeight));

            dataStream.AddRange(BitConverter.GetBytes(CharacterId));

            dataStream.AddRange(BitConverter.GetBytes(Success));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            HouseId = BitConverter.ToInt32(dataStream, 4);

            LotId = BitConverter.ToInt32(dataStream, 8);

            // Position and inner size occupy offsets 12, 16, 20 and 24, with the character id at
            // 28.
            HouseX = BitConverter.ToInt32(dataStream, 12);
            HouseY = BitConverter.ToInt32(dataStream, 16);

            HouseInnerWidth = BitConverter.ToInt32(dataStream, 20);
            HouseInnerHeight = BitConverter.ToInt32(dataStream, 24);

            CharacterId = BitConverter.ToInt32(dataStream, 28);

            // Success is the only one-byte field and comes last, so it sits at 32 = 4 + 7 × 4.
            Success = BitConverter.ToBoolean(dataStream, 32);
        }
    }
}
