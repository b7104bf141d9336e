/*
 * Answers a character selection with a character id and a success flag. They are serialized as the
 * type id, the 4-byte id and a single byte for the flag, 9 bytes in all.
 */
using MessageProtocolInterface;

using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class CharacterSelectResponse : IMessage
    {
        public const int TypeId = 11;

        public bool Success;
        public int CharacterId;

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            // The id is written before Success even though Success is declared first;
            // ParseDataStream's offsets 4 and 8 rely on this order.
            dataStream.AddRange(BitConverter.GetBytes(CharacterId));
            dataStream.AddRange(BitConverter.GetBytes(Success));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            CharacterId = BitConverter.ToInt32(dataStream, 4);
            Success = BitConverter.ToBoolean(dataStream, 8);
        }
    }
}
