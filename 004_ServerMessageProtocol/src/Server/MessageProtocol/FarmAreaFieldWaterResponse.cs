/*
 * Encodes the lot, field coordinates, ErrorCode and Success in a 21-byte frame with the same
 * layout as FarmAreaFieldCropResponse, differing only in TypeId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class FarmAreaFieldWaterResponse : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 80;
        public int LotId;
        public int FarmAreaX;
        public int FarmAreaY;
        public int ErrorCode;
        public bool Success;

        public void ParseDataStream(byte[] dataStream)
        {
            LotId = BitConverter.ToInt32(dataStream, 4);
            FarmAreaX = BitConverter.ToInt32(dataStream, 8);
            FarmAreaY = BitConverter.ToInt32(dataStream, 12);
            // ErrorCode is read from bytes 16..19 and Success from byte 20, matching the write
            // order below; changing one method without the other shifts every later field.
            ErrorCode = BitConverter.ToInt32(dataStream, 16);
            Success = BitConverter.ToBoolean(dataStream, 20);
        }

        public byte[] GetDataStream()
        {
            var dataStream = new List<byte>();
            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(LotId));
            dataStream.AddRange(BitConverter.GetBytes(FarmAreaX));
            dataStream.AddRange(BitConverter.GetBytes(FarmAreaY));
            dataStream.AddRange(BitConverter.GetBytes(ErrorCode));
            // One byte for Success closes the frame, so its total length is 4 × 5 + 1 = 21 bytes.
            dataStream.AddRange(BitConverter.GetBytes(Success));
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
