/*
 * Encodes a slot-removal request as 8 bytes, type id 69 then Slot, and reads Slot back from offset
 * 4 of such a message.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class CharacterActionRemoveRequest : IMessage
    {
        public const int TypeId = 69;
        public int Slot = 0;

        public byte[] GetDataStream()
        {
            List<byte> bytes = new List<byte>();

            bytes.AddRange(BitConverter.GetBytes(TypeId));
            bytes.AddRange(BitConverter.GetBytes(this.Slot));

            return bytes.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            // The leading type id is skipped and not compared with 69.
            this.Slot = BitConverter.ToInt32(dataStream, 4);
        }
    }
}
