/*
 * Builds an 8-byte NPC request for one channel, type id 83 then ChannelId, both Int32, and parses
 * ChannelId back out.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class ChannelNpcRequest : IMessage
    {
        public const int TypeId = 83;
        public int ChannelId = 0;

        public void ParseDataStream(byte[] dataStream)
        {
            // Starts at offset 4 because the first four bytes hold the type id, which this method
            // ignores.
            ChannelId = BitConverter.ToInt32(dataStream, 4);
        }

        public byte[] GetDataStream()
        {
            List<byte> bytes = new List<byte>();

            bytes.AddRange(BitConverter.GetBytes(TypeId));
            bytes.AddRange(BitConverter.GetBytes(ChannelId));

            return bytes.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
