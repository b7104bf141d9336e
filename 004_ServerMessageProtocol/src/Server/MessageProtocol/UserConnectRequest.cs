/*
 * Sends a UserId, a SessionId and an ExtendSessionLifetime flag in a 45-byte frame: the type id
 * and UserId as 4-byte integers, the Guid as 36 UTF-8 text bytes, then one flag byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class UserConnectRequest : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 112;
        public int UserId;
        public Guid SessionId;
        public bool ExtendSessionLifetime;

        public void ParseDataStream(byte[] dataStream)
        {
            UserId = BitConverter.ToInt32(dataStream, 4);
            // The Guid text spans bytes 8..43, so the flag is read at offset 44, and an invalid
            // Guid string makes the constructor throw FormatException.
            SessionId = new Guid(new string(Encoding.UTF8.GetChars(dataStream, 8, 36)));
            ExtendSessionLifetime = BitConverter.ToBoolean(dataStream, 44);
        }

        public byte[] GetDataStream()
        {
            var dataStream = new List<byte>();
            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(UserId));
            dataStream.AddRange(Encoding.UTF8.GetBytes(SessionId.ToString()));
            dataStream.AddRange(BitConverter.GetBytes(ExtendSessionLifetime));
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
