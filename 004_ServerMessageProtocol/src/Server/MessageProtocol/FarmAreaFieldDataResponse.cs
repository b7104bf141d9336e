/*
 * Reply with type id 28 carrying one farm field's lot id, field X and Y, plant id, plant type and
 * a crop flag. The five ints follow the type id in four-byte steps, the flag comes last, and
 * ParseDataStream reads them back at the matching offsets.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class FarmAreaFieldDataResponse : IMessage
    {
        public const int TypeId = 28;

        public int LotId;
        public int FarmAreaFieldX;
        public int FarmAreaFieldY;
        public int PlantId;
        public int PlantType;
        public bool Crop;

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(LotId));
            dataStream.AddRange(BitConverter.GetBytes(FarmAreaFieldX));
            dataStream.AddRange(BitConverter.GetBytes(FarmAreaFieldY));
            dataStream.AddRange(BitConverter.GetBytes(PlantId));
            dataStream.AddRange(BitConverter.GetBytes(PlantType));
            // BitConverter writes a bool as one byte, so the flag sits at offset 24 and the whole
            // stream is 25 bytes.
            dataStream.AddRange(BitConverter.GetBytes(Crop));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(Byte[] dataStream)
        {
            LotId = BitConverter.ToInt32(dataStream, 4);
            FarmAreaFieldX = BitConverter.ToInt32(dataStream, 8);
            FarmAreaFieldY = BitConverter.ToInt32(dataStream, 12);
            PlantId = BitConverter.ToInt32(dataStream, 16);
            PlantType = BitConverter.ToInt32(dataStream, 20);
            // ToBoolean treats any nonzero byte as true; fewer than 25 bytes throws.
            Crop = BitConverter.ToBoolean(dataStream, 24);
        }
    }
}
