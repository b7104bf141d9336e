/*
 * Serializes one NPC's entry as 28 bytes: the type id and six Int32 values in the order NpcCount,
 * NpcId, NpcX, NpcY, ChannelId, ViewDirection. ParseDataStream reads them back at offsets 4 to 24
 * in that same order.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class ChannelNpcResponse : IMessage
    {
        public const int TypeId = 84;
        /// <summary>
        /// Travels in every message at offset 4, next to a single NPC's fields.
        /// </summary>
        public int NpcCount = 0;
        public int NpcId = 0;
        public int NpcX = 0;
        public int NpcY = 0;
        public int ChannelId = 0;
        public int ViewDirection = 0;

        public byte[] GetDataStream()
        {
            List<byte> streamBytes = new List<byte>();

            streamBytes.AddRange(BitConverter.GetBytes(TypeId));
            streamBytes.AddRange(BitConverter.GetBytes(NpcCount));
            streamBytes.AddRange(BitConverter.GetBytes(NpcId));
            streamBytes.AddRange(BitConverter.GetBytes(NpcX));
            streamBytes.AddRange(BitConverter.GetBytes(NpcY));
            streamBytes.AddRange(BitConverter.GetBytes(ChannelId));
            streamBytes.AddRange(BitConverter.GetBytes(ViewDirection));

            return streamBytes.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            NpcCount = BitConverter.ToInt32(dataStream, 4);
            NpcId = BitConverter.ToInt32(dataStream, 8);
            NpcX = BitConverter.ToInt32(dataStream, 12);
            NpcY = BitConverter.ToInt32(dataStream, 16);
            ChannelId = BitConverter.ToInt32(dataStream, 20);
            // The last field sits at offset 24; an array shorter than 28 bytes makes BitConverter
            // throw.
            ViewDirection = BitConverter.ToInt32(dataStream, 24);
        }
    }
}
