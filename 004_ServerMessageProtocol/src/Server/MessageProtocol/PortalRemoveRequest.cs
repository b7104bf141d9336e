/*
 * Carries one portal id as an IMessage. GetDataStream writes TypeId 130, then PortalId, as an
 * 8-byte stream.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;

namespace Server.MessageProtocol
{
    public class PortalRemoveRequest : IMessage
    {
        public const int TypeId = 130;

        public int PortalId;

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(PortalId));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            // Reads from offset 4 to skip the type id, which is never checked; fewer than 8 bytes
            // makes BitConverter throw.
            PortalId = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
