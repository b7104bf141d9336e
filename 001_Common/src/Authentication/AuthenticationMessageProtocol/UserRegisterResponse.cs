/*
 * Carries a registration result as 8 bytes: the type id 139, then the error code, both 32-bit
 * integers in machine byte order.
 */
using Authentication.AuthenticationMessageProtocol.Error;
using System;
using System.Collections.Generic;
using System.Text;

namespace Authentication.AuthenticationMessageProtocol
{
    public class UserRegisterResponse : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 139;

        public UserRegisterResponseError ErrorCode;

        public void ParseDataStream(byte[] dataStream)
        {
            // Bytes 0-3 hold the type id and are skipped; the cast keeps unnamed values without
            // checking them.
            ErrorCode = (UserRegisterResponseError)BitConverter.ToInt32(dataStream, 4);
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes((int)ErrorCode));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
