/*
 * Converts a session-validation reply to and from bytes: a 4-byte type id, 4-byte user id, 4-byte
 * error code, then the session GUID as 36 UTF-8 characters. ParseDataStream starts at offset 4 to
 * skip the type id that GetDataStream writes first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MessageProtocolInterface;

namespace Authentication.AuthenticationMessageProtocol
{
    public enum UserSessionValidateResponseError
    {
        NO_ERROR = 0,
        /// <summary>
        /// Values count up from zero and go on the wire as raw ints, so reordering members changes
        /// what a received code means.
        /// </summary>
        SERVER_FULL,
        INVALID_LOGIN,      // invalid user-id or password
        SESSION_EXPIRED,
        INVALID_SESSION,    // invalid session-id
        ALREADY_LOGGED_IN,
        WRONG_VERSION,
        TERMS_AND_CONDITIONS_OUTSTANDING,
        USER_NOT_EXISTS
    }

    public class UserSessionValidateResponse : IMessage
    {
        public const int TypeId = 0x73; // 115
        public int UserId;
        public UserSessionValidateResponseError ErrorCode;
        public Guid SessionId;

        public void ParseDataStream(byte[] dataStream)
        {
            UserId = BitConverter.ToInt32(dataStream, 4);
            ErrorCode = (UserSessionValidateResponseError)BitConverter.ToInt32(dataStream, 8);
            // The default GUID string is 36 hyphenated characters, so offset 12 plus 36 ends the
            // 48-byte message.
            SessionId = new Guid(new string(Encoding.UTF8.GetChars(dataStream, 12, 36)));
        }

        public byte[] GetDataStream()
        {
            List<byte> byteList = new List<byte>();
            byteList.AddRange(BitConverter.GetBytes(TypeId));
            byteList.AddRange(BitConverter.GetBytes(UserId));
            byteList.AddRange(BitConverter.GetBytes((int)ErrorCode));
            byteList.AddRange(Encoding.UTF8.GetBytes(SessionId.ToString()));

            return byteList.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
