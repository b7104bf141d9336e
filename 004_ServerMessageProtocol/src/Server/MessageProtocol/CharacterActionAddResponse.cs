/*
 * Reports the outcome as a 9-byte message: the type id, a one-byte Success flag and an Int32
 * ErrorCode.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class CharacterActionAddResponse : IMessage
    {
        public const int TypeId = 72;
        public bool Success = false;
        public int ErrorCode = 0;

        public void ParseDataStream(byte[] dataStream)
        {
            this.Success = BitConverter.ToBoolean(dataStream, 4);
            // Offset 5, not 8, because GetBytes writes the bool as one byte, so ErrorCode is
            // unaligned at bytes 5 to 8.
            this.ErrorCode = BitConverter.ToInt32(dataStream, 5);
        }

        public byte[] GetDataStream()
        {
            List<byte> bytes = new List<byte>();

            bytes.AddRange(BitConverter.GetBytes(TypeId));
            bytes.AddRange(BitConverter.GetBytes(this.Success));
            bytes.AddRange(BitConverter.GetBytes(this.ErrorCode));

            return bytes.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
