/*
 * Packs one loot object's data into a fixed 65-byte message and unpacks it again. The type id is
 * followed by six Int32 fields, then a one-byte bool, then TransmissionId as its 36-character text
 * in UTF-8. The parser uses fixed offsets, so GetDataStream and ParseDataStream must keep the same
 * field order.
 */
namespace Server.MessageProtocol
{
    using MessageProtocolInterface;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// This response returns all loot objects in the channels LootObjectTable.
    /// </summary>
    public class ChannelLootObjectsResponse : IMessage
    {
        public const int TypeId = 121;
        public int Count = 0; // The count of all loot objects in the channels LootObjectTable
        public int LootObjectId = 0;
        public int ChannelId = 0;
        public int LootObjectX = 0;
        public int LootObjectY = 0;
        public int LootTypeId = 0;
        public bool IsLootable = false;
        /// <summary>
        /// Sent as text rather than as 16 raw bytes, so it takes 36 bytes on the wire.
        /// </summary>
        public Guid TransmissionId = Guid.Empty;

        public byte[] GetDataStream()
        {
            List<byte> Bytes = new List<byte>();

            Bytes.AddRange(BitConverter.GetBytes(TypeId));
            Bytes.AddRange(BitConverter.GetBytes(this.Count));
            Bytes.AddRange(BitConverter.GetBytes(this.LootObjectId));
            Bytes.AddRange(BitConverter.GetBytes(this.ChannelId));
            Bytes.AddRange(BitConverter.GetBytes(this.LootObjectX));
            Bytes.AddRange(BitConverter.GetBytes(this.LootObjectY));
            Bytes.AddRange(BitConverter.GetBytes(this.LootTypeId));
            // GetBytes on a bool yields one byte, so the Guid text that follows starts at offset
            // 29 and, at 36 UTF-8 characters, ends at offset 64.
            Bytes.AddRange(BitConverter.GetBytes(this.IsLootable));
            Bytes.AddRange(Encoding.UTF8.GetBytes(this.TransmissionId.ToString()));
            
            return Bytes.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            this.Count = BitConverter.ToInt32(dataStream, 4);
            this.LootObjectId = BitConverter.ToInt32(dataStream, 8);
            this.ChannelId = BitConverter.ToInt32(dataStream, 12);
            this.LootObjectX = BitConverter.ToInt32(dataStream, 16);
            this.LootObjectY = BitConverter.ToInt32(dataStream, 20);
            this.LootTypeId = BitConverter.ToInt32(dataStream, 24);
            this.IsLootable = BitConverter.ToBoolean(dataStream, 28);
            // Expects the default hyphenated Guid text; fewer than 65 bytes, or text in another
            // format, makes this throw.
            this.TransmissionId = new Guid(new string(Encoding.UTF8.GetChars(dataStream, 29, 36)));
        }
    }
}
