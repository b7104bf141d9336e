/*
 * Asks for one character's data with a 9-byte message: type id 6, CharacterId at offset 4, and the
 * IsDataLive flag as one byte at offset 8. ParseDataStream reads both back in the order
 * GetDataStream wrote them.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    public class CharacterDataRequest : IMessage
    {
        public const int TypeId = 6;
        public int CharacterId;
        public bool IsDataLive;

        public Byte[] GetDataStream()
        {
            List<Byte> AuxList = new List<Byte>();

            AuxList.AddRange(BitConverter.GetBytes(TypeId));
            AuxList.AddRange(BitConverter.GetBytes(CharacterId));
            AuxList.AddRange(BitConverter.GetBytes(IsDataLive));

            return AuxList.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(Byte[] dataStream)
        {
            CharacterId = BitConverter.ToInt32(dataStream, 4);
            IsDataLive = BitConverter.ToBoolean(dataStream, 8);
        }
    }
}
