/*
 * Serializes one equipment entry into a 56-byte message with type id 20: the character id, an item
 * count, the item id and its slot, plus a transmission identifier. The four ints sit at offsets 4
 * to 16 in declaration order, and ParseDataStream reads them in the same order.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    public class CharacterEquipmentResponse : IMessage
    {
        public const int TypeId = 20;
        public int CharacterId;
        public int ItemCount;

        public int ItemId;
        public int Slot;

        public Guid TransmissionId;

        public Byte[] GetDataStream()
        {
            List<Byte> AuxList = new List<Byte>();

            AuxList.AddRange(BitConverter.GetBytes(TypeId));
            AuxList.AddRange(BitConverter.GetBytes(CharacterId));
            AuxList.AddRange(BitConverter.GetBytes(ItemCount));
            AuxList.AddRange(BitConverter.GetBytes(ItemId));
            AuxList.AddRange(BitConverter.GetBytes(Slot));
            AuxList.AddRange(Encoding.UTF8.GetBytes(TransmissionId.ToString()));

            return AuxList.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(Byte[] dataStream)
        {
            CharacterId = BitConverter.ToInt32(dataStream, 4);
            ItemCount = BitConverter.ToInt32(dataStream, 8);
            ItemId = BitConverter.ToInt32(dataStream, 12);
            Slot = BitConverter.ToInt32(dataStream, 16);

            // The identifier is read as the 36 bytes starting at offset 20, the length
            // Guid.ToString() produces. An array shorter than 56 bytes makes GetChars throw.
            TransmissionId = new Guid(new string(Encoding.UTF8.GetChars(dataStream, 20, 36)));
        }
    }
}
