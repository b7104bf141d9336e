/*
 * Serializes a loot result as 9 bytes: the type id, LootObjectId as an Int32 and Success as one
 * byte, and parses them back in that order.
 */
namespace Server.MessageProtocol
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MessageProtocolInterface;

    /// <summary>
    /// This message lets the server inform the client that looting was either successful or not.
    /// </summary>
    public class LootResponse : IMessage
    {
        public const int TypeId = 123;
        public int LootObjectId = 0;
        public bool Success = false;

        public void ParseDataStream(byte[] dataStream)
        {
            this.LootObjectId = BitConverter.ToInt32(dataStream, 4);
            // Success is the single byte at offset 8, since GetBytes on a bool writes one byte;
            // any nonzero value reads as true.
            this.Success = BitConverter.ToBoolean(dataStream, 8);
        }

        public byte[] GetDataStream()
        {
            List<byte> bytes = new List<byte>();

            bytes.AddRange(BitConverter.GetBytes(TypeId));
            bytes.AddRange(BitConverter.GetBytes(this.LootObjectId));
            bytes.AddRange(BitConverter.GetBytes(this.Success));
            
            return bytes.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
