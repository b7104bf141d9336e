/*
 * Encodes a login reply as the type id 5, the error code and the user id, each a 32-bit integer in
 * machine byte order, followed by the session id as UTF-8 text. Parsing reads the same fixed
 * offsets back, so both layouts must change together.
 */
using Authentication.AuthenticationMessageProtocol.Error;
using System;
using System.Collections.Generic;
using System.Text;

namespace Authentication.AuthenticationMessageProtocol
{
    public class UserLoginResponse : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 5;

        public UserLoginResponseError ErrorCode;
        public int UserId;
        public Guid SessionId;
        
        public void ParseDataStream(byte[] dataStream)
        {
            ErrorCode = (UserLoginResponseError)BitConverter.ToInt32(dataStream, 4);
            UserId = BitConverter.ToInt32(dataStream, 8);
            // Guid.ToString() gives the 36-character hyphenated form, one UTF-8 byte per
            // character, so bytes 12-47 hold it.
            SessionId = new Guid(new string(Encoding.UTF8.GetChars(dataStream, 12, 36)));
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes((int)ErrorCode));
            dataStream.AddRange(BitConverter.GetBytes(UserId));
            dataStream.AddRange(Encoding.UTF8.GetBytes(SessionId.ToString()));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
