/*
 * Carries a PortalId after the type id in an 8-byte frame of two 4-byte integers in machine byte
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class PortalEnterRequest : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 132;

        public int PortalId;

        public byte[] GetDataStream()
        {
            var dataStream = new List<byte>();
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
            // Offset 4 skips the type id, which is not checked, and fewer than 8 bytes makes
            // ToInt32 throw.
            PortalId = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
