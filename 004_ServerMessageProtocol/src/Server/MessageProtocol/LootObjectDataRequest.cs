/*
 * Encodes a request for one loot object's data as 8 bytes, type id 124 then LootObjectId, and
 * decodes LootObjectId from offset 4.
 */
namespace Server.MessageProtocol
{
    using MessageProtocolInterface;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Requests the loot objects data. The server should respond with a LootObjectDataResponse.
    /// </summary>
    public class LootObjectDataRequest : IMessage
    {
        public const int TypeId = 124;
        public int LootObjectId = 0;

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

        public void ParseDataStream(byte[] dataStream)
        {
            // Skips the type id without verifying it; an array shorter than 8 bytes makes
            // BitConverter throw.
            this.LootObjectId = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
