/*
 * Requests that an item be placed in an equipment slot, using a 12-byte message: type id 18,
 * ItemId at offset 4 and ItemSlot at offset 8. ParseDataStream reads both values in the same order
 * GetDataStream writes them.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    public class CharacterEquipmentAddItemRequest : IMessage
    {
        public const int TypeId = 18;
        public int ItemId;
        public int ItemSlot;

        public void ParseDataStream(byte[] dataStream)
        {
            ItemId = BitConverter.ToInt32(dataStream, 4);
            ItemSlot = BitConverter.ToInt32(dataStream, 8);
        }

        public Byte[] GetDataStream()
        {
            List<Byte> AuxList = new List<Byte>();

            AuxList.AddRange(BitConverter.GetBytes(TypeId));
            AuxList.AddRange(BitConverter.GetBytes(ItemId));
            AuxList.AddRange(BitConverter.GetBytes(ItemSlot));

            return AuxList.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
