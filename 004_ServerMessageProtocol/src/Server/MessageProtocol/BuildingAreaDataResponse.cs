/*
 * Carries an area id and four open flags in a 12-byte frame that GetDataStream writes and
 * ParseDataStream reads back at fixed offsets, so the field order in both methods must stay
 * identical.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class BuildingAreaDataResponse : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 32;
        public int BuildingAreaId;
        public bool NorthOpen;
        public bool EastOpen;
        public bool SouthOpen;
        public bool WestOpen;

        public byte[] GetDataStream()
        {
            var dataStream = new List<byte>();
            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(BuildingAreaId));
            // Each bool takes one byte, so the four flags sit at offsets 8 through 11, after the
            // 4-byte type id and the 4-byte area id.
            dataStream.AddRange(BitConverter.GetBytes(NorthOpen));
            dataStream.AddRange(BitConverter.GetBytes(EastOpen));
            dataStream.AddRange(BitConverter.GetBytes(SouthOpen));
            dataStream.AddRange(BitConverter.GetBytes(WestOpen));
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            BuildingAreaId = BitConverter.ToInt32(dataStream, 4);
            // ToBoolean treats any nonzero byte as true, and the array needs at least 12 bytes.
            NorthOpen = BitConverter.ToBoolean(dataStream, 8);
            EastOpen = BitConverter.ToBoolean(dataStream, 9);
            SouthOpen = BitConverter.ToBoolean(dataStream, 10);
            WestOpen = BitConverter.ToBoolean(dataStream, 11);
        }
    }
}
