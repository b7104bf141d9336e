/*
 * Asks for a single house item by id. It is sent as type id 63 followed by the 4-byte HouseItemId,
 * which ParseDataStream reads from offset 4.
 */
using MessageProtocolInterface;

using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class HouseItemDataRequest : IMessage
    {
        public const int TypeId = 63;

        public int HouseItemId;

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(HouseItemId));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            // The type id in bytes 0 to 3 is not read back here.
            HouseItemId = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
