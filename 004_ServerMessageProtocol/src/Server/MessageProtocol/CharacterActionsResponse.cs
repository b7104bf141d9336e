/*
 * Serializes one character action entry into a 56-byte message with type id 30: its count, action
 * id, slot and item id, followed by a transmission identifier. ParseDataStream mirrors the order
 * GetDataStream writes, reading ints at offsets 4 to 16.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    public class CharacterActionsResponse : IMessage
    {
        public const int TypeId = 30;
        public int CharacterActionCount;
        public int CharacterActionId;
        public int CharacterActionSlot;
        public int ItemId;

        public Guid TransmissionId;

        public Byte[] GetDataStream()
        {
            List<byte> AuxList = new List<byte>();

            AuxList.AddRange(BitConverter.GetBytes(TypeId));
            AuxList.AddRange(BitConverter.GetBytes(CharacterActionCount));
            AuxList.AddRange(BitConverter.GetBytes(CharacterActionId));
            AuxList.AddRange(BitConverter.GetBytes(CharacterActionSlot));
            AuxList.AddRange(BitConverter.GetBytes(ItemId));
            AuxList.AddRange(Encoding.UTF8.GetBytes(TransmissionId.ToString()));

            return AuxList.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            CharacterActionCount = BitConverter.ToInt32(dataStream, 4);
            CharacterActionId = BitConverter.ToInt32(dataStream, 8);
            CharacterActionSlot = BitConverter.ToInt32(dataStream, 12);
            ItemId = BitConverter.ToInt32(dataStream, 16);

            // The identifier text begins after the five 4-byte ints at offset 20. It spans 36
            // bytes, the length of Guid.ToString()'s default format.
            TransmissionId = new Guid(new string(Encoding.UTF8.GetChars(dataStream, 20, 36)));
        }
    }
}
