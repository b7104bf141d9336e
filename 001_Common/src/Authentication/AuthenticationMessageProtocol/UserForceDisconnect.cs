/*
 * Names one user id in an 8-byte frame: the 4-byte type id followed by the id. GetDataStream
 * writes these two ints in that order and ParseDataStream reads the id from offset 4.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Authentication.AuthenticationMessageProtocol
{
    public class UserForceDisconnect : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 152;

        public int UserId;

        public void ParseDataStream(byte[] dataStream)
        {
            UserId = BitConverter.ToInt32(dataStream, 4);
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(UserId));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
