/*
 * Reply with type id 88 carrying one set of item fields for a merchant: merchant id, an item
 * count, the item's id, two prices, rarity, quantity, two slots, a stackable flag and a
 * transmission GUID. Nine ints fill offsets 4 to 36 after the type id, the one-byte flag sits at
 * 40 and the GUID follows as text, so the stream is 77 bytes.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class MerchantDataResponse : IMessage
    {
        public const int TypeId = 88;

        public int MerchantId;
        public int ItemCount;
        public int ItemId;
        public int ItemPrice;
        public int ItemRubyPrice;
        public int ItemRarity;
        public int ItemQuantity;
        public int ItemSlot;
        public int EquipmentSlot;
        public bool ItemStackable;
        public Guid TransmissionId;

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(MerchantId));
            dataStream.AddRange(BitConverter.GetBytes(ItemCount));
            dataStream.AddRange(BitConverter.GetBytes(ItemId));
            dataStream.AddRange(BitConverter.GetBytes(ItemPrice));
            dataStream.AddRange(BitConverter.GetBytes(ItemRubyPrice));
            dataStream.AddRange(BitConverter.GetBytes(ItemRarity));
            dataStream.AddRange(BitConverter.GetBytes(ItemQuantity));
            dataStream.AddRange(BitConverter.GetBytes(ItemSlot));
            dataStream.AddRange(BitConverter.GetBytes(EquipmentSlot));
            dataStream.AddRange(BitConverter.GetBytes(ItemStackable));
            // Guid.ToString() with no format gives the 36-character hyphenated form, all ASCII, so
            // this appends exactly 36 UTF-8 bytes starting at offset 41.
            dataStream.AddRange(Encoding.UTF8.GetBytes(TransmissionId.ToString()));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(Byte[] dataStream)
        {
            MerchantId = BitConverter.ToInt32(dataStream, 4);
            ItemCount = BitConverter.ToInt32(dataStream, 8);
            ItemId = BitConverter.ToInt32(dataStream, 12);
            ItemPrice = BitConverter.ToInt32(dataStream, 16);
            ItemRubyPrice = BitConverter.ToInt32(dataStream, 20);
            ItemRarity = BitConverter.ToInt32(dataStream, 24);
            ItemQuantity = BitConverter.ToInt32(dataStream, 28);
            ItemSlot = BitConverter.ToInt32(dataStream, 32);
            EquipmentSlot = BitConverter.ToInt32(dataStream, 36);
            ItemStackable = BitConverter.ToBoolean(dataStream, 40);
            // Turns bytes 41 to 76 back into text and parses it as a GUID; a stream shorter than
            // 77 bytes throws, as does text that is not a valid GUID.
            TransmissionId = new Guid(new string(Encoding.UTF8.GetChars(dataStream, 41, 36)));
        }
    }
}
