/*
 * Asks to move an inventory entry into a slot. The 12-byte message holds the type id, the
 * CharacterInventoryId and the Slot as 4-byte integers.
 */
using MessageProtocolInterface;

using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class InventoryItemMoveRequest : IMessage
    {
        public const int TypeId = 73;

        public int CharacterInventoryId;
        public int Slot;

        public void ParseDataStream(byte[] dataStream)
        {
            // CharacterInventoryId is read at offset 4 and Slot at offset 8, in the same order
            // GetDataStream writes them.
            CharacterInventoryId = BitConverter.ToInt32(dataStream, 4);
            Slot = BitConverter.ToInt32(dataStream, 8);
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(CharacterInventoryId));
            dataStream.AddRange(BitConverter.GetBytes(Slot));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
