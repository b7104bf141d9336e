/*
 * Returns the lot, the field coordinates, a Success flag and an ErrorCode in a 21-byte frame whose
 * write order in GetDataStream matches the read offsets in ParseDataStream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class FarmAreaFieldSowResponse : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 78;

        public int LotId;
        public int FarmAreaX;
        public int FarmAreaY;
        public bool Success;
        public int ErrorCode;

        public void ParseDataStream(byte[] dataStream)
        {
            LotId = BitConverter.ToInt32(dataStream, 4);
            FarmAreaX = BitConverter.ToInt32(dataStream, 8);
            FarmAreaY = BitConverter.ToInt32(dataStream, 12);
            Success = BitConverter.ToBoolean(dataStream, 16);
            // Because Success takes the single byte at offset 16, ErrorCode starts at the
            // unaligned offset 17 and spans bytes 17..20; ToInt32 accepts any start index, so no
            // padding is needed.
            ErrorCode = BitConverter.ToInt32(dataStream, 17);
        }

        public byte[] GetDataStream()
        {
            var dataStream = new List<byte>();
            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(LotId));
            dataStream.AddRange(BitConverter.GetBytes(FarmAreaX));
            dataStream.AddRange(BitConverter.GetBytes(FarmAreaY));
            // Success is written before ErrorCode here, the reverse of the crop and water
            // responses.
            dataStream.AddRange(BitConverter.GetBytes(Success));
            dataStream.AddRange(BitConverter.GetBytes(ErrorCode));
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
