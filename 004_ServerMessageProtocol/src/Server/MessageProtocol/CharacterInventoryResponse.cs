/*
 * Serializes one inventory entry into an 81-byte message with type id 22. The entry holds its item
 * id, prices, rarity, quantity, item and equipment slots, CharacterInventoryId and a stackable
 * flag, plus the character id, an item count and a transmission identifier. GetDataStream and
 * ParseDataStream share one fixed layout, so field order and widths must match in both.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    public class CharacterInventoryResponse : IMessage
    {
        public const int TypeId = 22;
        public int CharacterId;
        public int ItemCount;
        public int ItemId;
        public int ItemPrice;
        public int ItemRubyPrice;
        public int ItemRarity;
        public int ItemQuantity;

        public int ItemSlot;
        public int EquipmentSlot;

        public int CharacterInventoryId;

        public bool ItemStackable;

        public Guid TransmissionId;

        public Byte[] GetDataStream()
        {
            List<Byte> AuxList = new List<Byte>();

            AuxList.AddRange(BitConverter.GetBytes(TypeId));
            AuxList.AddRange(BitConverter.GetBytes(CharacterId));
            AuxList.AddRange(BitConverter.GetBytes(ItemCount));
            AuxList.AddRange(BitConverter.GetBytes(ItemId));
            AuxList.AddRange(BitConverter.GetBytes(ItemPrice));
            AuxList.AddRange(BitConverter.GetBytes(ItemRubyPrice));
            AuxList.AddRange(BitConverter.GetBytes(ItemRarity));
            AuxList.AddRange(BitConverter.GetBytes(ItemQuantity));
            AuxList.AddRange(BitConverter.GetBytes(ItemSlot));
            AuxList.AddRange(BitConverter.GetBytes(EquipmentSlot));
            AuxList.AddRange(BitConverter.GetBytes(CharacterInventoryId));
            // The stackable flag takes a single byte at offset 44, which shifts the identifier
            // text to the odd offset 45.
            AuxList.AddRange(BitConverter.GetBytes(ItemStackable));
            AuxList.AddRange(Encoding.UTF8.GetBytes(TransmissionId.ToString()));

            return AuxList.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            CharacterId = BitConverter.ToInt32(dataStream, 4);
            ItemCount = BitConverter.ToInt32(dataStream, 8);
            ItemId = BitConverter.ToInt32(dataStream, 12);
            ItemPrice = BitConverter.ToInt32(dataStream, 16);
            ItemRubyPrice = BitConverter.ToInt32(dataStream, 20);
            ItemRarity = BitConverter.ToInt32(dataStream, 24);
            ItemQuantity = BitConverter.ToInt32(dataStream, 28);
            ItemSlot = BitConverter.ToInt32(dataStream, 32);
            EquipmentSlot = BitConverter.ToInt32(dataStream, 36);
            CharacterInventoryId = BitConverter.ToInt32(dataStream, 40);
            ItemStackable = BitConverter.ToBoolean(dataStream, 44);

            // Reads the 36 characters in bytes 45 to 80, the length of the default Guid.ToString()
            // form. A stream shorter than 81 bytes makes GetChars throw before any Guid is built.
            TransmissionId = new Guid(new string(Encoding.UTF8.GetChars(dataStream, 45, 36)));
        }
    }
}
