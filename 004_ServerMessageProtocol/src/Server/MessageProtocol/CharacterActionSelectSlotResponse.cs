/*
 * Echoes a selected slot in an 8-byte message, type id 56 followed by CharacterActionSlot: the
 * same layout as the request under a different type id.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class CharacterActionSelectSlotResponse : IMessage
    {
        public const int TypeId = 56;
        public int CharacterActionSlot = 0;
        
        public byte[] GetDataStream()
        {
            List<byte> bytes = new List<byte>();

            bytes.AddRange(BitConverter.GetBytes(TypeId));
            bytes.AddRange(BitConverter.GetBytes(this.CharacterActionSlot));

            return bytes.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            // Reads only the slot; the type id in the first four bytes is not checked.
            this.CharacterActionSlot = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
