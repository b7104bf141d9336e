/*
 * Encodes an item-to-slot request as 12 bytes, type id 71 then ItemId and Slot, each an Int32;
 * ParseDataStream reads ItemId and Slot back at offsets 4 and 8.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class CharacterActionAddRequest : IMessage
    {
        public const int TypeId = 71;
        public int ItemId = 0;
        public int Slot = 0;

        public void ParseDataStream(byte[] dataStream)
        {
            this.ItemId = BitConverter.ToInt32(dataStream, 4);
            // Needs at least 12 bytes; the type id at offset 0 is not checked.
            this.Slot = BitConverter.ToInt32(dataStream, 8);
        }

        public byte[] GetDataStream()
        {
            List<byte> bytes = new List<byte>();

            bytes.AddRange(BitConverter.GetBytes(TypeId));
            bytes.AddRange(BitConverter.GetBytes(this.ItemId));
            bytes.AddRange(BitConverter.GetBytes(this.Slot));

            return bytes.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
