/*
 * Carries one character id in an 8-byte message: the 4-byte type id 10 followed by the id, which
 * ParseDataStream reads back from offset 4.
 */
using MessageProtocolInterface;

using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class CharacterSelectRequest : IMessage
    {
        public const int TypeId = 10;

        public int CharacterId;

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(CharacterId));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            // Bytes 0 to 3 hold the type id, so the id starts at 4.
            CharacterId = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
