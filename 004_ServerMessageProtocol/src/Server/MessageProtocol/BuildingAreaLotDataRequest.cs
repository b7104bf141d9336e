/*
 * Request with type id 33 that carries one building area id. GetDataStream writes the type id and
 * then BuildingAreaId as four bytes each in the machine's byte order, 8 bytes in all, and
 * ParseDataStream skips the id and reads BuildingAreaId at offset 4.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class BuildingAreaLotDataRequest : IMessage
    {
        public const int TypeId = 33;

        public int BuildingAreaId;
        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(BuildingAreaId));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(Byte[] dataStream)
        {
            BuildingAreaId = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
