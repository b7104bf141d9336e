/*
 * Pairs a PortalId with a PortalEnterResponseError code in a 12-byte frame of three 4-byte
 * integers.
 */
using Server.MessageProtocol.Error;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class PortalEnterResponse : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 133;

        public int PortalId;
        public PortalEnterResponseError ErrorCode;

        public byte[] GetDataStream()
        {
            var dataStream = new List<byte>();
            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(PortalId));
            // The enum is written as an int, so it fills four bytes; ParseDataStream casts the int
            // back without a range check, so undefined codes pass through as enum values.
            dataStream.AddRange(BitConverter.GetBytes((int)ErrorCode));
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            PortalId = BitConverter.ToInt32(dataStream, 4);
            ErrorCode = (PortalEnterResponseError)BitConverter.ToInt32(dataStream, 8);
        }
    }
}
