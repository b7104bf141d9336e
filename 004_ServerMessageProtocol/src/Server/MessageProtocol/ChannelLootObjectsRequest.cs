/*
 * Encodes a loot-object request for one channel as 8 bytes, type id 120 then ChannelId, each an
 * Int32, and decodes ChannelId from the same layout.
 */
namespace Server.MessageProtocol
{
    using MessageProtocolInterface;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Requests the loot objects of a channel. The server should respond with a ChannelLootObjectsResponse.
    /// </summary>
    public class ChannelLootObjectsRequest : IMessage
    {
        public const int TypeId = 120;
        public int ChannelId = 0;

        public byte[] GetDataStream()
        {
            List<byte> bytes = new List<byte>();

            bytes.AddRange(BitConverter.GetBytes(TypeId));
            bytes.AddRange(BitConverter.GetBytes(this.ChannelId));

            return bytes.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            // Reads bytes 4 to 7; the leading type id is neither read nor compared with 120, and
            // an array shorter than 8 bytes makes BitConverter throw.
            this.ChannelId = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
