/*
 * Encodes a loot request as 8 bytes, type id 122 followed by LootObjectId, and reads LootObjectId
 * back from offset 4.
 */
namespace Server.MessageProtocol
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MessageProtocolInterface;

    /// <summary>
    /// Requests loot. The server should respond with a LootResponse message.
    /// </summary>
    public class LootRequest : IMessage
    {
        public const int TypeId = 122;
        public int LootObjectId = 0;

        public void ParseDataStream(byte[] dataStream)
        {
            // The first four bytes hold the type id and are not read; fewer than 8 bytes makes
            // BitConverter throw.
            this.LootObjectId = BitConverter.ToInt32(dataStream, 4);
        }

        public byte[] GetDataStream()
        {
            List<byte> bytes = new List<byte>();

            bytes.AddRange(BitConverter.GetBytes(TypeId));
            bytes.AddRange(BitConverter.GetBytes(this.LootObjectId));
            
            return bytes.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
