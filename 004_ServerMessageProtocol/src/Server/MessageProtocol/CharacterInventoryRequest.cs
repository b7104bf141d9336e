/*
 * Builds a 4-byte message that holds only type id 21. ParseDataStream has no fields to read, so it
 * leaves the instance unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    public class CharacterInventoryRequest : IMessage
    {
        public const int TypeId = 21;

        public Byte[] GetDataStream()
        {
            List<Byte> AuxList = new List<Byte>();

            AuxList.AddRange(BitConverter.GetBytes(TypeId));

            return AuxList.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(Byte[] dataStream)
        {
            
        }
    }
}
