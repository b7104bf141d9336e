/*
 * Returns a channel's id, type id and reference id as a 16-byte message that starts with type id
 * 9. GetDataStream appends the three ints after the type id in order, and ParseDataStream reads
 * them from offsets 4, 8 and 12, so the field order in both methods must stay matched.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    public class ChannelDataResponse : IMessage
    {
        public const int TypeId = 9;
        public int ChannelId;
        public int ChannelTypeId;
        public int ChannelReferenceId;

        public Byte[] GetDataStream()
        {
            List<Byte> AuxList = new List<Byte>();

            AuxList.AddRange(BitConverter.GetBytes(TypeId));
            AuxList.AddRange(BitConverter.GetBytes(ChannelId));
            AuxList.AddRange(BitConverter.GetBytes(ChannelTypeId));
            AuxList.AddRange(BitConverter.GetBytes(ChannelReferenceId));

            return AuxList.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(Byte[] dataStream)
        {
            ChannelId = BitConverter.ToInt32(dataStream, 4);
            ChannelTypeId = BitConverter.ToInt32(dataStream, 8);
            ChannelReferenceId = BitConverter.ToInt32(dataStream, 12);
        }
    }
}
