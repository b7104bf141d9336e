/*
 * Message with type id 14 and no payload: GetDataStream writes only the four id bytes and
 * ParseDataStream reads nothing, so every Ping object looks the same.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class Ping : IMessage
    {
        public const int TypeId = 14;
        public void ParseDataStream(byte[] dataStream)
        {
            //TypeID already parsed
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();
            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
