/*
 * Tells which skin a character now has in one equipment slot, as a 16-byte message: type id 42
 * followed by CharacterId, CharacterEquipmentSlot and CharacterEquipmentSkin. ParseDataStream
 * reads these from offsets 4, 8 and 12, matching the order GetDataStream appends them, so both
 * methods must change together.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    public class CharacterEquipmentChangeResponse : IMessage
    {
        public const int TypeId = 42;
        public int CharacterId;
        public int CharacterEquipmentSlot;
        public int CharacterEquipmentSkin;

        public void ParseDataStream(byte[] dataStream)
        {
            CharacterId = BitConverter.ToInt32(dataStream, 4);
            CharacterEquipmentSlot = BitConverter.ToInt32(dataStream, 8);
            CharacterEquipmentSkin = BitConverter.ToInt32(dataStream, 12);
        }

        public Byte[] GetDataStream()
        {
            List<Byte> AuxList = new List<Byte>();

            AuxList.AddRange(BitConverter.GetBytes(TypeId));
            AuxList.AddRange(BitConverter.GetBytes(CharacterId));
            AuxList.AddRange(BitConverter.GetBytes(CharacterEquipmentSlot));
            AuxList.AddRange(BitConverter.GetBytes(CharacterEquipmentSkin));

            return AuxList.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
