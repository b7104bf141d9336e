/*
 * Reports the outcome of a character creation as a 9-byte message: type id 24, a 4-byte ErrorCode
 * at offset 4, and Success as the single byte at offset 8, since BitConverter encodes a bool in
 * one byte.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    public class CharacterCreateResponse : IMessage
    {
        public const int TypeId = 24;
        public int ErrorCode;
        public bool Success;

        public void ParseDataStream(byte[] dataStream)
        {
            ErrorCode = BitConverter.ToInt32(dataStream, 4);
            Success = BitConverter.ToBoolean(dataStream, 8);
        }

        public Byte[] GetDataStream()
        {
            List<byte> AuxList = new List<byte>();

            AuxList.AddRange(BitConverter.GetBytes(TypeId));
            AuxList.AddRange(BitConverter.GetBytes(ErrorCode));
            AuxList.AddRange(BitConverter.GetBytes(Success));

            return AuxList.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
