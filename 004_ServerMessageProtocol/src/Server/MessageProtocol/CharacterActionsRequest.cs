/*
 * Builds a 4-byte message that holds only type id 29. There are no other fields, so
 * ParseDataStream has nothing to read and leaves the instance unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    public class CharacterActionsRequest : IMessage
    {
        public const int TypeId = 29;

        public Byte[] GetDataStream()
        {
            List<byte> AuxList = new List<byte>();

            AuxList.AddRange(BitConverter.GetBytes(TypeId));

            return AuxList.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
        }
    }
}
