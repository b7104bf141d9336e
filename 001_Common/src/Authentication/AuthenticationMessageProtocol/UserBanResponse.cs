/*
 * Reports a success flag in a 5-byte frame made of the 4-byte type id and one flag byte at offset
 * 4.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Authentication.AuthenticationMessageProtocol
{
    public class UserBanResponse : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 151;

        public bool Success;

        public void ParseDataStream(byte[] dataStream)
        {
            // Any nonzero byte reads as true, and BitConverter writes true as the single byte 1.
            Success = BitConverter.ToBoolean(dataStream, 4);
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(Success));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
