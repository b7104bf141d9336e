/*
 * Carries a single channel id as an 8-byte message: the 4-byte type id 8 and then ChannelId.
 * ParseDataStream reads the id back from offset 4 and ignores the leading type id.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    public class ChannelDataRequest : IMessage
    {
        public const int TypeId = 8;
        public int ChannelId;

        public Byte[] GetDataStream()
        {
            List<Byte> AuxList = new List<Byte>();

            AuxList.AddRange(BitConverter.GetBytes(TypeId));
            AuxList.AddRange(BitConverter.GetBytes(ChannelId));

            return AuxList.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(Byte[] dataStream)
        {
            ChannelId = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
