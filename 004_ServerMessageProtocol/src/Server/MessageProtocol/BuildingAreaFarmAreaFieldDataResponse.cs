/*
 * Packs one field's position and plant data, a count and a TransmissionId into a 64-byte frame:
 * seven 4-byte integers including the type id, then the Guid as 36 bytes of text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class BuildingAreaFarmAreaFieldDataResponse : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 36;
        public int FarmAreaFieldCount;
        public int LotId;
        public int FarmAreaFieldX;
        public int FarmAreaFieldY;
        public int PlantId;
        public int PlantType;
        public Guid TransmissionId;

        public byte[] GetDataStream()
        {
            var dataStream = new List<byte>();
            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(FarmAreaFieldCount));
            dataStream.AddRange(BitConverter.GetBytes(LotId));
            dataStream.AddRange(BitConverter.GetBytes(FarmAreaFieldX));
            dataStream.AddRange(BitConverter.GetBytes(FarmAreaFieldY));
            dataStream.AddRange(BitConverter.GetBytes(PlantId));
            dataStream.AddRange(BitConverter.GetBytes(PlantType));
            // Guid.ToString() uses the 36-character hyphenated form, all ASCII, so UTF-8 yields
            // exactly 36 bytes, which ParseDataStream relies on when it reads 36 bytes from offset
            // 28.
            dataStream.AddRange(Encoding.UTF8.GetBytes(TransmissionId.ToString()));
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            FarmAreaFieldCount = BitConverter.ToInt32(dataStream, 4);
            LotId = BitConverter.ToInt32(dataStream, 8);
            FarmAreaFieldX = BitConverter.ToInt32(dataStream, 12);
            FarmAreaFieldY = BitConverter.ToInt32(dataStream, 16);
            PlantId = BitConverter.ToInt32(dataStream, 20);
            PlantType = BitConverter.ToInt32(dataStream, 24);
            // new Guid(string) throws FormatException if these 36 characters are not a valid Guid,
            // and GetChars throws if the array is shorter than 64 bytes.
            TransmissionId = new Guid(new string(Encoding.UTF8.GetChars(dataStream, 28, 36)));
        }
    }
}
