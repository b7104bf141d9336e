/*
 * Returns two values for a character, CharacterBalance and CharacterRubies, as a 12-byte message
 * starting with type id 13. GetDataStream writes them in that order after the type id, and
 * ParseDataStream reads them from offsets 4 and 8, so the two methods must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    public class CharacterBalanceResponse : IMessage
    {
        public const int TypeId = 13;
        public int CharacterBalance;
        public int CharacterRubies;

        public Byte[] GetDataStream()
        {
            List<Byte> AuxList = new List<Byte>();

            AuxList.AddRange(BitConverter.GetBytes(TypeId));
            AuxList.AddRange(BitConverter.GetBytes(CharacterBalance));
            AuxList.AddRange(BitConverter.GetBytes(CharacterRubies));

            return AuxList.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(Byte[] dataStream)
        {
            CharacterBalance = BitConverter.ToInt32(dataStream, 4);
            CharacterRubies = BitConverter.ToInt32(dataStream, 8);
        }
    }
}
