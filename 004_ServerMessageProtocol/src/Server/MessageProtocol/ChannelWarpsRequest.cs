/*
 * Asks for the warps of one channel with an 8-byte message. Type id 43 sits at offset 0 and
 * ChannelId at offset 4, and ChannelId is the only value ParseDataStream reads back.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    public class ChannelWarpsRequest : IMessage
    {
        public const int TypeId = 43;
        public int ChannelId;

        public Byte[] GetDataStream()
        {
            List<byte> AuxList = new List<byte>();

            AuxList.AddRange(BitConverter.GetBytes(TypeId));
            AuxList.AddRange(BitConverter.GetBytes(ChannelId));

            return AuxList.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            ChannelId = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
