/*
 * Asks for one house's data by id. The message is the type id 107 followed by the 4-byte HouseId.
 */
using MessageProtocolInterface;

using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class HouseDataRequest : IMessage
    {
        public const int TypeId = 107;

        public int HouseId;

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));

            dataStream.AddRange(BitConverter.GetBytes(HouseId));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            // The id follows the 4-byte type id, hence offset 4.
            HouseId = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
