/*
 * Packs a loot object's data into 25 bytes: the type id, five Int32 values (LootObjectId,
 * ChannelId, X, Y, LootTypeId) and a one-byte IsLootable flag. The parser reads them in the same
 * order at offsets 4 through 24, so both methods must change together.
 */
namespace Server.MessageProtocol
{
    using MessageProtocolInterface;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The response of the LootObjectDataRequest. Contained is the loot objects data based on the received LootObjectId.
    /// </summary>
    public class LootObjectDataResponse : IMessage
    {
        public const int TypeId = 125;
        public int LootObjectId = 0;
        public int ChannelId = 0;
        public int LootObjectX = 0;
        public int LootObjectY = 0;
        public int LootTypeId = 0;
        /// <summary>
        /// GetBytes writes this as a single byte, so it is the last byte of the message, at offset
        /// 24.
        /// </summary>
        public bool IsLootable = false;

        public byte[] GetDataStream()
        {
            List<byte> bytes = new List<byte>();

            bytes.AddRange(BitConverter.GetBytes(TypeId));
            bytes.AddRange(BitConverter.GetBytes(this.LootObjectId));
            bytes.AddRange(BitConverter.GetBytes(this.ChannelId));
            bytes.AddRange(BitConverter.GetBytes(this.LootObjectX));
            bytes.AddRange(BitConverter.GetBytes(this.LootObjectY));
            bytes.AddRange(BitConverter.GetBytes(this.LootTypeId));
            bytes.AddRange(BitConverter.GetBytes(this.IsLootable));

            return bytes.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            this.LootObjectId = BitConverter.ToInt32(dataStream, 4);
            this.ChannelId = BitConverter.ToInt32(dataStream, 8);
            this.LootObjectX = BitConverter.ToInt32(dataStream, 12);
            this.LootObjectY = BitConverter.ToInt32(dataStream, 16);
            this.LootTypeId = BitConverter.ToInt32(dataStream, 20);
            // ToBoolean treats any nonzero byte as true; a message shorter than 25 bytes makes it
            // throw.
            this.IsLootable = BitConverter.ToBoolean(dataStream, 24);
        }
    }
}
