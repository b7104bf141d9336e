/*
 * Asks to remove one inventory entry. It is sent as type id 93 followed by the 4-byte
 * CharacterInventoryId, 8 bytes in all.
 */
using MessageProtocolInterface;

using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class InventoryItemRemoveRequest : IMessage
    {
        public const int TypeId = 93;

        public int CharacterInventoryId;

        public void ParseDataStream(byte[] dataStream)
        {
            // The id follows the 4-byte type id written by GetDataStream, hence offset 4.
            CharacterInventoryId = BitConverter.ToInt32(dataStream, 4);
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(CharacterInventoryId));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
