/*
 * Announces a character by id with an 8-byte message: type id 16 followed by CharacterId.
 * ParseDataStream reads the id from offset 4, mirroring the order GetDataStream writes the two
 * ints.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class CharacterLeaves : IMessage
    {
        public const int TypeId = 16;
        public int CharacterId;

        public void ParseDataStream(byte[] dataStream)
        {
            CharacterId = BitConverter.ToInt32(dataStream, 4);
        }

        public Byte[] GetDataStream()
        {
            List<Byte> AuxList = new List<Byte>();

            AuxList.AddRange(BitConverter.GetBytes(TypeId));
            AuxList.AddRange(BitConverter.GetBytes(CharacterId));

            return AuxList.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
