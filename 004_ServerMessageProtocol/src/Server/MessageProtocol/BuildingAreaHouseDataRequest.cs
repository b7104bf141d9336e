/*
 * Encodes a house-data request for one building area as an 8-byte frame: the 4-byte type id
 * followed by the 4-byte BuildingAreaId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class BuildingAreaHouseDataRequest : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 39;
        public int BuildingAreaId;

        public byte[] GetDataStream()
        {
            var dataStream = new List<byte>();
            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(BuildingAreaId));
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            // Parsing starts at offset 4 because the first four bytes are the type id, and fewer
            // than 8 bytes makes ToInt32 throw.
            BuildingAreaId = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
