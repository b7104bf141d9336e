/*
 * Returns only a UserConnectResponseError, written after the type id as a 4-byte integer to make
 * an 8-byte frame.
 */
using Server.MessageProtocol.Error;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class UserConnectResponse : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 113;
        public UserConnectResponseError ErrorCode;

        public void ParseDataStream(byte[] dataStream)
        {
            // The cast accepts any int without checking the enum's defined values, and fewer than
            // 8 bytes makes ToInt32 throw.
            ErrorCode = (UserConnectResponseError)BitConverter.ToInt32(dataStream, 4);
        }

        public byte[] GetDataStream()
        {
            var dataStream = new List<byte>();
            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes((int) ErrorCode));
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
