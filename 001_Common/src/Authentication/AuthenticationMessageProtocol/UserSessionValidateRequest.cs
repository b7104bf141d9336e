/*
 * Carries a user id, a session GUID and an extend-lifetime flag in a 45-byte frame. The frame
 * holds the type id, the user id at 4, the GUID as 36 characters at 8 and the flag byte at 44.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Authentication.AuthenticationMessageProtocol
{
    public class UserSessionValidateRequest : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 114;

        public Guid SessionId;
        public int UserId;
        public bool ExtendLifetime;

        public void ParseDataStream(byte[] dataStream)
        {
            UserId = BitConverter.ToInt32(dataStream, 4);
            SessionId = new Guid(new string(Encoding.UTF8.GetChars(dataStream, 8, 36)));
            // The flag is at 8 + 36 = 44, right after the GUID text, and any nonzero byte reads as
            // true.
            ExtendLifetime = BitConverter.ToBoolean(dataStream, 8 + 36);
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(UserId));
            // Default Guid formatting gives exactly the 36 characters that ParseDataStream reads.
            dataStream.AddRange(Encoding.UTF8.GetBytes(SessionId.ToString()));
            dataStream.AddRange(BitConverter.GetBytes(ExtendLifetime));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
