/*
 * Asks for a character's balance with an 8-byte message: type id 12 followed by CharacterId.
 * ParseDataStream skips the type id and reads CharacterId back from offset 4.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    public class CharacterBalanceRequest : IMessage
    {
        public const int TypeId = 12;
        public int CharacterId;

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

        public void ParseDataStream(Byte[] dataStream)
        {
            CharacterId = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
