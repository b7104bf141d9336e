/*
 * Message with type id 41 and no fields; it serialises to the four id bytes alone, and its empty
 * ParseDataStream leaves the object unchanged whatever bytes arrive.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class UserDisconnect : IMessage
    {
        public const int TypeId = 41;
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

        public void ParseDataStream(byte[] dataStream)
        {

        }
    }
}
